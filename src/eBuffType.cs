namespace JiangHu
{
    /// <summary>
    /// buff类型: 值 = 模板表 buff 的 type(BuffTool 中的 Buff1..Buff27)
    /// </summary>
    public enum eBuffType
    {
        /// <summary>
        /// Values skip numbers because each one must equal a template buff type and cannot simply
        /// follow on.
        /// </summary>
        huankai = 1,
        zhongdu = 9,
        ranshao = 10,
        yiliu = 11,
        xingyun = 12,
        jiyun = 13,
        huixue = 15,
        hujia = 17,
        chaihe = 19,
        fankai = 20,
        kuangbao = 21,
        xuruo = 22,
        //没有对应的 Buff 类
        struggle = 28,
        //只用于播放特效和音效
        pojia = 29,
        jianyi = 30,
        zengyi = 31
    }
}
