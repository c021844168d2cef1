/*
 * Runs the login scene. It loads assets in a chain of callbacks, sets up shared services once,
 * opens the login window, then resolves and connects to the chosen server. Enter must complete
 * before RealEnter runs, and RealEnter sets the login window that LoginCallBack later uses.
 * StartLogin keeps the user data, and ConnectCallBack sends it as the login request once the
 * connection succeeds. The server's login response either moves into the game scene or shows
 * character creation. A failed lookup or connection shows a retry dialog.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Net;
using UnityEngine;
using XLua;

namespace JiangHu
{
    [Hotfix]
    public class LoginMng : MonoSingleton<LoginMng>,ISceneCtr
    {
        private LoginUICtr loginCtr;
        private object userInfo;
        private JsonServerInfo serverInfo;
        private bool isInit;
        static Action cha;

        public LoginMng()
        {
        }

        /// <summary>
        /// Guarded by isInit, so the services start and the network handlers register only once,
        /// even if the login scene is entered again.
        /// </summary>
        void Init()
        {
            if (!isInit)
            {
                MonoSingleton<XLuaMng>.Instance.Init();
                isInit = true;
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.WarningRes, DelWarningCallBack);
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.LoginRes, LoginCallBack);
                MonoSingleton<QUISingleton>.Instance.Init();
                MonoSingleton<QHttpMng>.Instance.Init();
            }
        }

        void XLuaTest()
        {
            Debug.Log("c# init");
        }

        /// <summary>
        /// Every mode except Local resolves the server's domain first. A lookup exception goes
        /// straight to the connection-failure path and stops. Release uses the server's own port,
        /// Test uses a fixed port, and Local connects to a fixed host.
        /// </summary>
        public void StartLogin(object _Info, JsonServerInfo _Server)
        {
            userInfo = _Info;
            serverInfo = _Server;
            IPAddress[] addressList = null;
            if (QApp.GetGameType() != eGameType.Local)
            {
                try
                {
                    addressList = Dns.GetHostAddresses(_Server.DoMain);
                }
                catch (Exception)
                {
                    ConnectCallBack(false);
                    return;
                }
            }
            if (QApp.GetGameType() == eGameType.Release)
            {
                MonoSingleton<QNetMng>.Instance.ConnectInfo(addressList[0].AddressFamily, addressList, _Server.GetPort(), ConnectCallBack);
            }
            else if (QApp.GetGameType() == eGameType.Test)
            {
                MonoSingleton<QNetMng>.Instance.ConnectInfo(addressList[0].AddressFamily, addressList, 2564, ConnectCallBack);
            }
            else if (QApp.GetGameType() == eGameType.Local)
            {
                MonoSingleton<QNetMng>.Instance.ConnectInfo("192.168.2.123", 3566, ConnectCallBack);
            }
        }

        void LoginCallBack(JToken _Info)
        {
            // Only the Player sub-object is read. A missing model or an empty name is treated as a
            // new account that must create a character.
            _Info = _Info["Player"];
            var model = _Info.ToObject<JsonPlayerModel>();
            if (model != null && !string.IsNullOrEmpty(model.Name))
            {
                Singleton<QGameSetupSingleton>.Instance.SetPlayer(model);
                MonoSingleton<QSDKManager>.Instance.OnProfileSignIn(model.Id);
                GameData data = new GameData();
                // Tells the game scene that it was entered from the login scene.
                data.preType = eSceneType.Login;
                data.play = model;
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, data);
            }
            else
            {
                // Relies on loginCtr having been set by RealEnter; Exit sets it back to null.
                loginCtr.ShowCreat();
            }
        }

        public void ConnectCallBack(bool _Sus)
        {
            if (_Sus)
            {
                // Sends the user data stored by StartLogin as the login request.
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.LoginReq, userInfo);
            }
            else
            {
                Debug.Log("连接失败");
                // Hides the waiting indicator before showing the dialog. The retry button shows
                // the indicator again and reconnects through the network manager, not through
                // StartLogin. SetNoClick is applied to the dialog.
                Singleton<QWaitSerUIMng>.Instance.Hide();
                var item = CommonSureUICtr.ShowInfo("连接服务器失败，请重试", "重试连接", () =>
                {
                    Singleton<QWaitSerUIMng>.Instance.Show();
                    MonoSingleton<QNetMng>.Instance.ConnectAgain();
                });
                item.SetNoClick();
            }
        }

        void DelWarningCallBack(JToken _Info)
        {
            // Expects a Msg field in every warning payload and shows it as a moving notice.
            var msgInfo = _Info["Msg"].ToString();
            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(msgInfo);
        }

        public void Enter(ISceneData _Data)
        {
            MonoSingleton<QNormalAssetMng>.Instance.Init(() =>
            {
                MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.Login, () =>
                {
                    MonoSingleton<QAudioSingleton>.Instance.LoadAudio((float progress) =>
                    {
                        // Maps audio progress into the second half of the loading bar: 0 gives
                        // 0.5, 0.4 gives 0.7, and 1 gives 1.0.
                        Singleton<LoadingMng>.Instance.UpdtaeProgress(progress * 0.5f + 0.5f);
                    }, () =>
                    {
                        Singleton<LoadingMng>.Instance.HideLoading();
                        RealEnter(_Data);
                    });
                });
            });
        }

        public void Exit()
        {
            loginCtr = null;
        }

        private void RealEnter(ISceneData _Data)
        {
            Init();
            // Keeps the opened window cast as LoginUICtr so that LoginCallBack can show character
            // creation on it.
            loginCtr = (LoginUICtr)MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.LoginPrefab, QUIName_Login.LoginUICtr.ToString());
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.game_bgSound, 0.5f);
        }
    }
}
