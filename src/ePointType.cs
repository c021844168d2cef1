namespace JiangHu
{
    /// <summary>
    /// 梦境中的站位类型
    /// </summary>
    public enum ePointType
    {
        /// <summary>
        /// People is 0, the default position type.
        /// </summary>
        People,
        BB
    }
}
