namespace JiangHu
{
    /// <summary>
    /// 物品类型: 值 = 模板表 item 的 type
    /// </summary>
    public enum eGoodType
    {
        None = 0,
        /// <summary>
        /// Values follow on from 1 and must match item table types, so the order matters.
        /// </summary>
        NormalItem,
        Are,
        WeaponItem,
        Drug,
        DreamEquip,
        DreamItem,
        HeroItem,
        Hero,
        CardItem,
        Card,
        TreasureMap,
        RobotEquip
    }
}
