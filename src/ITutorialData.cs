/*
 * Carries a tutorial event record as scene data for TutorialLevelMng.Enter to read.
 */
namespace JiangHu
{
    public class ITutorialData : ISceneData
    {
        public TplTutorialEvent eventData;
        public ITutorialData(TplTutorialEvent _Data) : base()
        {
            eventData = _Data;
        }
    }
}
