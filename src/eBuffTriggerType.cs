/*
 * Five members with gapped values, so casting any int other than 3, 10, 11, 14 or 25 gives an
 * unnamed value.
 */
namespace JiangHu
{
    /// <summary>
    /// 一次出牌中已触发过的buff(值 = buff类型)
    /// </summary>
    public enum eBuffTriggerType
    {
        Buff3 = 3,
        Fire = 10,
        Ice = 11,
        Those = 14,
        Buff25 = 25
    }
}
