namespace JiangHu
{
    /// <summary>
    /// 地图词条类型
    /// </summary>
    public enum eMapAffixType
    {
        /// <summary>
        /// Only affix type 2 has a member; other table types have no name.
        /// </summary>
        CardNumDele = 2
    }
}
