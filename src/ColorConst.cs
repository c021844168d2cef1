namespace JiangHu
{
    /// <summary>
    /// 常用的富文本颜色
    /// </summary>
    public static class ColorConst
    {
        /// <summary>
        /// 英雄技能冷却文字的颜色(技能描述里冷却用的绿色)
        /// </summary>
        public static string heroSkillColor = "#59E800FF";
    }
}
