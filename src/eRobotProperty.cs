/*
 * Twelve properties numbered 0 to 11, so each one fits an array of length 12; for example, Crit
 * reads element 10.
 */
namespace JiangHu
{
    /// <summary>
    /// 机甲属性: 值 = 属性数组下标
    /// </summary>
    public enum eRobotProperty
    {
        Hp = 0,
        Mp = 1,
        ExtraHp = 2,
        MinAtk = 3,
        MaxAtk = 4,
        Speed = 5,
        Hit = 6,
        Dodge = 7,
        Ptr = 8,
        Def = 9,
        Crit = 10,
        Resi = 11
    }
}
