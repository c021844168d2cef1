namespace JiangHu
{
    /// <summary>
    /// 场景控制: QApp.EnterScene exits the old one and enters the new one
    /// </summary>
    public interface ISceneCtr
    {
        void Enter(ISceneData _Data);

        void Exit();
    }
}
