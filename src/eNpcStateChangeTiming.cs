namespace JiangHu
{
    /// <summary>
    /// npc变身时机(模板表 npc 的 partTiming)
    /// </summary>
    public enum eNpcStateChangeTiming
    {
        /// <summary>
        /// Only partTiming 1 has a member; other values have no name.
        /// </summary>
        HpLess50 = 1
    }
}
