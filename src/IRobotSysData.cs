namespace JiangHu
{
    /// <summary>
    /// 战姬子系统的数据
    /// </summary>
    public interface IRobotSysData
    {
        /// <summary>
        /// The data names the subsystem that handles it.
        /// </summary>
        IRobotSys GetSys();
    }
}
