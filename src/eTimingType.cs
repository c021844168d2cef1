/*
 * Timings run from 0 to 25, and Normal 0 is the default value. None is -1, below any valid index.
 */
namespace JiangHu
{
    /// <summary>
    /// 触发时机: 值 = QLangeage.skillTiming 下标
    /// </summary>
    public enum eTimingType
    {
        None = -1,
        Normal = 0,
        RoundStart = 1,
        RoundEnd = 2,
        AddHp = 3,
        AddAp = 4,
        AddMp = 5,
        AddExtraHp = 6,
        Dodge = 7,
        AddHandCard = 8,
        GetDamage = 9,
        PlayCardStart = 10,
        UseHandCount = 11,
        GiveupCard = 12,
        RemoveCard = 13,
        BattlingStart = 14,
        BattOrRoud = 15,
        PlayDamage = 16,
        ExtraHpZero = 17,
        GetBuff = 18,
        Shuffle = 19,
        DamgeMore = 20,
        NoHandCard = 21,
        //没有说明文字
        PlayCardEnd = 22,
        /// <summary>
        /// The numbering carries on past PlayCardEnd 22, so FindOneCard, BattlingWin and
        /// BattlingEnd are 23, 24 and 25.
        /// </summary>
        FindOneCard = 23,
        BattlingWin = 24,
        BattlingEnd = 25
    }
}
