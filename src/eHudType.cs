namespace JiangHu
{
    /// <summary>
    /// 飘字类型
    /// </summary>
    public enum eHudType
    {
        /// <summary>
        /// MoveBig is 0, the default floating-text style.
        /// </summary>
        MoveBig,
        MoveSmall,
        Fade
    }
}
