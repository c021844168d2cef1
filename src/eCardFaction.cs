/*
 * Card factions sit 100 above the hero factions: hero HaoXia 1 plus 100 gives card HaoXia 101.
 */
namespace JiangHu
{
    /// <summary>
    /// 卡牌阵营: eHeroFaction + 100
    /// </summary>
    public enum eCardFaction
    {
        None = 0,
        ZhongLi = 100,
        HaoXia = 101,
        CiKe = 102,
        YouXia = 103,
        QiZong = 104
    }
}
