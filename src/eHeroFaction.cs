/*
 * Hero factions are 1 to 4, plus All 5. Adding 100 to 1 to 4 gives the matching eCardFaction
 * value.
 */
namespace JiangHu
{
    /// <summary>
    /// 武侠阵营
    /// </summary>
    public enum eHeroFaction
    {
        None = 0,
        HaoXia = 1,
        CiKe = 2,
        YouXia = 3,
        QiZong = 4,
        All = 5
    }
}
