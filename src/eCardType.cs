namespace JiangHu
{
    /// <summary>
    /// 卡牌类型: 值 = QLangeage.strCardType 下标
    /// </summary>
    public enum eCardType
    {
        /// <summary>
        /// Starts at 1 because values index strCardType directly, so slot 0 is not used by any
        /// member.
        /// </summary>
        WaiGong = 1,
        NeiGong = 2,
        ZhenFa = 3,
        FanZhi = 4,
        ZhaoHuan = 5,
        XianJin = 6,
        XinFa = 7
    }
}
