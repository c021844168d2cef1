/*
 * Card subtypes fall in two bands: Null 10 heads DaoJian to AnQi at 11 to 14, and All 20 heads
 * ZhenQi to Du at 21 to 24.
 */
namespace JiangHu
{
    /// <summary>
    /// 卡牌子类型: 兵器 11-14, 内力 21-24 (QTool.TranFaction)
    /// </summary>
    public enum eCardSubType
    {
        None = 0,
        Null = 10,
        DaoJian = 11,
        QuangZhang = 12,
        GunBang = 13,
        AnQi = 14,
        All = 20,
        ZhenQi = 21,
        Bing = 22,
        Huo = 23,
        Du = 24
    }
}
