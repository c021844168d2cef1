/*
 * Special in-battle card states: None is 0, then BoningUp 1 through HaveUsed 7 in declared order.
 */
namespace JiangHu
{
    /// <summary>
    /// 卡牌在战斗中的特殊状态
    /// </summary>
    public enum eCardSpeicalType
    {
        None = 0,
        BoningUp,
        IsAllType,
        NeedRemove,
        NoUse,
        IsNoEffect,
        EnterQiPaiDui,
        HaveUsed
    }
}
