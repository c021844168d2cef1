namespace JiangHu
{
    /// <summary>
    /// 装备升级结果(服务器 Result)
    /// </summary>
    public enum eEquipLevelUpgradeRes
    {
        /// <summary>
        /// Compared with the server's Result code; other codes have no member.
        /// </summary>
        Successed = 1
    }
}
