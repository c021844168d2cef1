/*
 * mp and lan are aliases equal to Mp and OpLan, so they don't shift the values that follow.
 */
namespace JiangHu
{
    /// <summary>
    /// 战斗结算信息类型
    /// </summary>
    public enum eBattleResoultType
    {
        Hp,
        OpExtraHp,
        Ap,
        Atk,
        Def,
        Mp,
        mp = Mp,
        Gold,
        Dodge,
        NoEffect,
        Revolt,
        Immune,
        OpLan,
        lan = OpLan,
        OpShenQi,
        WantDamage
    }
}
