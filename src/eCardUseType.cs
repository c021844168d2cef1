namespace JiangHu
{
    /// <summary>
    /// 卡牌消耗类型
    /// </summary>
    public enum eCardUseType
    {
        /// <summary>
        /// Ap is 0, so a cost type that was never set reads as Ap.
        /// </summary>
        Ap,
        Mp
    }
}
