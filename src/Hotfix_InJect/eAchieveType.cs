namespace JiangHu
{
    /// <summary>
    /// 成就类型
    /// </summary>
    public enum eAchieveType
    {
        // from 1: AchieveUICtr starts from the default and shows the Hero tab when it opens (ShowItemInfo skips the current type)
        Hero = 1,
        Card,
        Dreamland,
        Weapon,
        TongJi
    }
}
