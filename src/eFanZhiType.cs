namespace JiangHu
{
    /// <summary>
    /// 反制牌: 值 = 模板表 card_counter 的 id
    /// </summary>
    public enum eFanZhiType
    {
        /// <summary>
        /// Values are card_counter ids, so they must match the rows of that table.
        /// </summary>
        DouZhuan = 1,
        QiangKun = 2,
        LinBo = 3,
        XiaoYao = 4,
        TianLuo = 5,
        DengPin = 6,
        ShenXing = 7,
        SiXiang = 8,
        TiYun = 9
    }
}
