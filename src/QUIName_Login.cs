namespace JiangHu
{
    /// <summary>
    /// 登录界面预制名
    /// </summary>
    public enum QUIName_Login
    {
        /// <summary>
        /// There is no length in QUIName and no LoadAB case, so LoginUICtr is only loaded when
        /// first opened.
        /// </summary>
        None = 0,
        LoginUICtr
    }
}
