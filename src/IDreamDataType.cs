namespace JiangHu
{
    /// <summary>
    /// IDreamData 的类型: 1 普通进入梦境, 2 带藏宝图进入
    /// </summary>
    public static class IDreamDataType
    {
        /// <summary>
        /// Value 1 is the ordinary entry named in the summary.
        /// </summary>
        public const int Game = 1;
    }
}
