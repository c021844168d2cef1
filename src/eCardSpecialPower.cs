namespace JiangHu
{
    /// <summary>
    /// 石碑给卡牌的特殊词条: 值 = 效果ID
    /// </summary>
    public enum eCardSpecialPower
    {
        /// <summary>
        /// Values are effect IDs, so the members are not in numeric order.
        /// </summary>
        LianXie = 47,
        GuYou = 41,
        XunHuan = 40,
        GongMing = 29,
        HuaXing = 26
    }
}
