namespace JiangHu
{
    /// <summary>
    /// 常用的富文本颜色
    /// </summary>
    public static class ColorConst
    {
        /// <summary>
        /// 英雄技能冷却文字的颜色 (the green the skill descriptions use for the cooldown)
        /// </summary>
        public static string heroSkillColor = "#59E800FF";
    }
}
