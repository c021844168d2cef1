namespace JiangHu
{
    /// <summary>
    /// 战姬子系统 (竞技场, 远征)
    /// </summary>
    public interface IRobotSys
    {
        /// <summary>
        /// SysExit pairs with SysEnter for the same subsystem.
        /// </summary>
        void SysEnter(IRobotSysData _Data);

        void SysExit();
    }
}
