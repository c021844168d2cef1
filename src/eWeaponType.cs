namespace JiangHu
{
    /// <summary>
    /// 神兵: 值 = 模板表 weapon 的 id
    /// </summary>
    public enum eWeaponType
    {
        /// <summary>
        /// Values are weapon table ids from 1 to 12, set explicitly.
        /// </summary>
        YiTian = 1,
        TuRong = 2,
        DaGou = 3,
        YuXiao = 4,
        JinLun = 5,
        ShenHuo = 6,
        BaWang = 7,
        XuanTie = 8,
        XiuHua = 9,
        FengHuang = 10,
        PanGuan = 11,
        JinLin = 12
    }
}
