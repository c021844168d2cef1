namespace JiangHu
{
    /// <summary>
    /// 统计范围
    /// </summary>
    public enum ePowerArea
    {
        /// <summary>
        /// Cur is 0, the default range for counting.
        /// </summary>
        Cur,
        All
    }
}
