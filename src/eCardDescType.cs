namespace JiangHu
{
    /// <summary>
    /// 效果描述的位置
    /// </summary>
    public enum eCardDescType
    {
        /// <summary>
        /// Normal is 0, the default position when none is set.
        /// </summary>
        Normal,
        Front,
        Detail
    }
}
