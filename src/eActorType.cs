namespace JiangHu
{
    /// <summary>
    /// 作用人(模板表 target/timingTarget/numTarget)
    /// </summary>
    public enum eActorType
    {
        /// <summary>
        /// The values are read from template columns, so renumbering them changes what existing
        /// table data means.
        /// </summary>
        Self = 0,
        Other = 1,
        Double = 2
    }
}
