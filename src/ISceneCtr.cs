namespace JiangHu
{
    /// <summary>
    /// 场景控制: QApp.EnterScene 退出旧场景, 进入新场景
    /// </summary>
    public interface ISceneCtr
    {
        /// <summary>
        /// The old scene's Exit runs before the new scene's Enter.
        /// </summary>
        void Enter(ISceneData _Data);

        void Exit();
    }
}
