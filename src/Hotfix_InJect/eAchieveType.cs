namespace JiangHu
{
    /// <summary>
    /// 成就类型
    /// </summary>
    public enum eAchieveType
    {
        Hero,
        Card,
        Dreamland,
        Weapon,
        TongJi
    }
}
