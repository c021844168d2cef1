/*
 * Conditions are numbered 1 to 16, with None 0. Subtracting 1 turns Now into 0 and HandPassive
 * into 15, while None would give -1.
 */
namespace JiangHu
{
    /// <summary>
    /// 触发条件: 说明 QLangeage.eTriggerConditionStr1[值 - 1]
    /// </summary>
    public enum eTriggerCondition
    {
        None = 0,
        Now = 1,
        RoundStart = 2,
        Revolt = 3,
        Chase = 4,
        Carom = 5,
        OnlyOne = 6,
        ShunDown = 7,
        Rolling = 8,
        Violent = 9,
        LearnedMore = 10,
        Master = 11,
        OtherIce = 12,
        OtherDrug = 13,
        OtherFlame = 14,
        HandTiming = 15,
        HandPassive = 16
    }
}
