/*
 * Play-check results are numbered 0 to 10 in declared order. None is 0 and Sus is 9, so Sus is not
 * the zero value.
 */
namespace JiangHu
{
    /// <summary>
    /// 出牌检查结果
    /// </summary>
    public enum ePlayCardErrorCode
    {
        None = 0,
        BattlingEnd,
        PlayerDead,
        NpcDead,
        WaitChanging,
        NoCtr,
        AIChanging,
        HandCardLimit,
        PowerLimit,
        Sus,
        SummonLimit
    }
}
