/*
 * Holds SDK state: whether Init has run and which player id is signed in. Payment requires Init
 * and logs the result of QPaySDK.Pay; quitting goes through Application.Quit.
 */
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// SDK管理: 玩家登录登出, 支付, 退出游戏
    /// </summary>
    public class QSDKManager : MonoSingleton<QSDKManager>
    {
        bool isInit;
        string playerId;

        public void Init()
        {
            isInit = true;
        }

        /// <summary>
        /// 玩家登录
        /// </summary>
        public void OnProfileSignIn(string _PlayerId)
        {
            playerId = _PlayerId;
        }

        /// <summary>
        /// 玩家登出
        /// </summary>
        public void OnProfileSignOff(string _PlayerId)
        {
            // A sign-off for a different id is ignored, so only the currently signed-in player can
            // be cleared.
            if (playerId == _PlayerId)
            {
                playerId = null;
            }
        }

        /// <summary>
        /// 支付(服务器已下单: _Fee 金额买 _Diamond 钻石)
        /// </summary>
        public void PayMoney(int _Fee, int _Diamond)
        {
            // Without Init the payment is refused with a warning, and QPaySDK is never called.
            if (!isInit)
            {
                Debug.LogWarning("支付失败: SDK未初始化");
                return;
            }
            bool paid = QPaySDK.Pay(_Fee, _Diamond);
            Debug.Log("支付 " + _Fee + " (" + _Diamond + " 钻石): " + (paid ? "已支付" : "未支付"));
        }

        /// <summary>
        /// 退出游戏
        /// </summary>
        public void StartQuitGame()
        {
            Application.Quit();
        }
    }
}
