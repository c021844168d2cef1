/*
 * Scene controller for the draw scene: Enter loads the scene resources, then loads the UI asset
 * bundles while filling the second half of the loading bar, and finally opens the draw window and
 * checks the network.
 */
using UnityEngine;

namespace JiangHu
{
    public class DrawMng : MonoSingleton<DrawMng>, ISceneCtr
    {
        #region 进出模块
        public void Enter(ISceneData _Data)
        {
            MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.draw,EndMaterialAndAction);
        }

        private static void EndMaterialAndAction()
        {
            Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f);
            MonoSingleton<QUISingleton>.Instance.LoadABProgrss(eSceneType.draw,(_Progress) =>
            {
                // Bundle progress 0 to 1 maps to 0.5 to 1, so 0.4 shows as 0.7.
                Singleton<LoadingMng>.Instance.UpdtaeProgress(0.5f + _Progress * 0.5f);
            }, () => {
                MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.DrawPrefab, QUIName_Draw.DrawUICtr.ToString());
                MonoSingleton<QApp>.Instance.CheckHaveNet(2);
            });
        }

        public void Exit()
        {
        
        }

        #endregion
    }
}
