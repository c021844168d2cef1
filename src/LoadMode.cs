namespace JiangHu
{
    /// <summary>
    /// 加载场景资源的进度缩放(QResourceMng.LoadScenesRes 的 _Scale)
    /// </summary>
    public static class LoadMode
    {
        /// <summary>
        /// 资源只占总进度的一半,后面还有模板表和界面加载
        /// </summary>
        public const int Process = 2;
    }
}
