/*
 * Sub-factions 1 to 8, with None 0. The names eCardSubType gives 11 to 14 and 21 to 24 sit here at
 * 1 to 4 and 5 to 8.
 */
namespace JiangHu
{
    /// <summary>
    /// 武侠子阵营
    /// </summary>
    public enum eHeroSubFaction
    {
        None = 0,
        DaoJian = 1,
        QuanZang = 2,
        GunBang = 3,
        AnQi = 4,
        ZhenQi = 5,
        Bing = 6,
        Huo = 7,
        Du = 8
    }
}
