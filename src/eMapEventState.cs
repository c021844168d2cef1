namespace JiangHu
{
    /// <summary>
    /// 地图事件状态
    /// </summary>
    public enum eMapEventState
    {
        /// <summary>
        /// NoOpen is 0, so a state that was never set reads as not opened.
        /// </summary>
        NoOpen,
        OpenHalf,
        Opened,
        FinshSusCanClick,
        FinshSusNoClick
    }
}
