namespace JiangHu
{
    /// <summary>
    /// 成就类型
    /// </summary>
    public enum eAchieveType
    {
        // 从 1 开始: AchieveUICtr 初始为默认值, 打开时才显示 Hero 页签(ShowItemInfo 跳过当前类型)
        Hero = 1,
        /// <summary>
        /// Each value follows on from Hero: Card is 2, through to TongJi at 5.
        /// </summary>
        Card,
        Dreamland,
        Weapon,
        TongJi
    }
}
