namespace JiangHu
{
    /// <summary>
    /// 牌堆
    /// </summary>
    public enum eCardPoolType
    {
        /// <summary>
        /// Pool is 0, so a default value refers to the draw pile.
        /// </summary>
        Pool,
        Giveup,
        WillRemove
    }
}
