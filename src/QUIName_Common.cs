namespace JiangHu
{
    /// <summary>
    /// 公用界面预制名(QUIName.CommonLength 个)
    /// </summary>
    public enum QUIName_Common
    {
        /// <summary>
        /// Member names are prefab names; None holds 0 so the 1-based load loop skips it.
        /// </summary>
        None = 0,
        ActivityUICtr,
        CommonSureUICtr
    }
}
