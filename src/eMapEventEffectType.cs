/*
 * Effect kinds take their numbers from declaration order, starting at None 0, so CurHp is 1 and
 * rangeGold is 33. The members from kaibaoxiang on carry the count on from 34.
 */
namespace JiangHu
{
    /// <summary>
    /// 地图事件效果: 值 = 模板表 event 中的效果类型
    /// </summary>
    public enum eMapEventEffectType
    {
        None = 0,
        CurHp,
        MaxHp,
        HeroAtk,
        OpFoodPower,
        Gold,
        AddEquip,
        findEquip,
        ConCard,
        DisCardInfo,
        UpgradeCardInfo,
        HeroDef,
        AddFood,
        DisEquip,
        shengjizhuangbei,
        CopyOneCard,
        CanEscape,
        MoreHandCard,
        SuckBlood,
        FinshEventGetFood,
        ShopPrice8,
        PtrHurt,
        SkillCdCut,
        OneLife,
        Lan,
        find3Card,
        findHightCard,
        battlingStartPlayCard,
        ruchangquan,
        findCaveCard,
        changeCard,
        addCardPower,
        OtherEvent,
        rangeGold,
        //只用于界面选项
        kaibaoxiang,
        /// <summary>
        /// CorpseOpen is 35. Inserting any member above it shifts this number and every later one.
        /// </summary>
        CorpseOpen,
        SteleStudy,
        TentSure,
        raoguoqu,
        kuaguoqu,
        youguoqu
    }
}
