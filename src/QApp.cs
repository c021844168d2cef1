/*
 * Boots the game and holds app-wide state. On Awake it caps the frame rate, picks the canvas match
 * mode from the screen aspect ratio, starts a local seconds clock and hooks the server-time and
 * disconnect events from QNetMng. It then either finishes setup at once or downloads resources
 * first, and in both cases ends by entering the Login scene. EnterScene switches scene
 * controllers, running Exit on the current one before Enter on the next. Disconnects open a dialog
 * whose confirm either restarts initialization from Login or reconnects from other scenes.
 */
using DG.Tweening;
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class QApp : MonoSingleton<QApp>
    {
        /// <summary>
        /// Cached result of GetSuitScale; -1 marks it as not yet computed, and because it is static
        /// it is worked out once per run.
        /// </summary>
        static float scale = -1f;

        public QApp()
        {
            isSimple = true;
        }

        void Awake()
        {
            Application.targetFrameRate = 60;
            Init();
            InitGame();
        }

        public static bool IsPad()
        {
            float width = Screen.width;
            float height = Screen.height;
            // Aspect ratios below 1.5 count as tablet-like, e.g. 2048x1536 gives 1.33; exactly 1.5
            // (960x640) does not.
            return width / height < 1.5f;
        }

        public static bool IsWidthSuit()
        {
            float width = Screen.width;
            float height = Screen.height;
            // Below 1.775 the screen is no wider than about 16:9; 1920x1080 gives 1.778 and so
            // returns false.
            return width / height < 1.775f;
        }

        public static bool IsIPhone4()
        {
            // True only for ratios from 1.5 up to but not including 1.775, such as 960x640.
            return !IsPad() && IsWidthSuit();
        }

        public static Vector3 GetSuitScale()
        {
            if(scale == -1f)
            {
                Vector2 _Size = QTool.GetRootScaler().referenceResolution;
                float width = Screen.width;
                float height = Screen.height;
                // Works out the scale the reference width needs to fill the screen at the
                // reference height. For 2340x1080 with a 1280x720 reference, _Old = 2.167 * 720 =
                // 1560 and scale = 1560 / 1280 ≈ 1.22.
                float _Old = width / height * _Size.y;
                scale = _Old / _Size.x;
                // Screens under the width limit keep unit scale, so only wider screens are
                // stretched.
                if (IsWidthSuit())
                {
                    scale = 1f;
                }
            }
            return scale * Vector3.one;
        }

        void SetCanvasScaler()
        {
            // matchWidthOrHeight 0 matches width and 1 matches height, so tablet-shaped screens
            // scale by width and wider ones by height, on both the root and guide canvases.
            if (IsPad())
            {
                QTool.GetRootScaler().matchWidthOrHeight = 0f;
                QTool.GetGuideScaler().matchWidthOrHeight = 0f;
            }
            else
            {
                QTool.GetRootScaler().matchWidthOrHeight = 1f;
                QTool.GetGuideScaler().matchWidthOrHeight = 1f;
            }
        }

        float quitTime;
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_ExitGame));
                // Each Escape shows the exit hint, and a second press within one second of the
                // previous one starts quitting through the SDK manager. quitTime starts at 0 and
                // is updated on every press.
                float _Notime = Time.time - quitTime;
                if (_Notime < 1.0f)
                {
                    MonoSingleton<QSDKManager>.Instance.StartQuitGame();
                }
                quitTime = Time.time;
            }
        }

        eSceneType type;
        ISceneCtr nowCtr;
        /// <summary>
        /// 主动垃圾回收
        /// </summary>
        public void SelfGCCollect()
        {
            System.GC.Collect();
        }
        /// <summary>
        /// The previous controller's Exit runs before the new one's Enter. An unlisted type leaves
        /// nowCtr unchanged, so the current controller receives Enter again.
        /// </summary>
        public void EnterScene(eSceneType _Type, ISceneData _Data)
        {
            if (nowCtr != null)
            {
                nowCtr.Exit();
            }
            type = _Type;
            switch (_Type)
            {
                case eSceneType.Login:
                    nowCtr = MonoSingleton<LoginMng>.Instance;
                    break;
                case eSceneType.Game:
                    nowCtr = MonoSingleton<GameMng>.Instance;
                    break;
                case eSceneType.Dream:
                    nowCtr = MonoSingleton<DreamMapMng>.Instance;
                    break;
                case eSceneType.Robot:
                    nowCtr = MonoSingleton<RobotMng>.Instance;
                    break;
                case eSceneType.Draw:
                    nowCtr = MonoSingleton<DrawMng>.Instance;
                    break;
                case eSceneType.TutorialBattling:
                    nowCtr = TutorialLevelMng.Instance;
                    break;
            }
            nowCtr.Enter(_Data);
        }

        /// <summary>
        /// 是否是简单模式
        /// </summary>
        public bool isSimple;
        /// <summary>
        /// 显示网络信息
        /// </summary>
        public bool DelogNetInfo;
        /// <summary>
        /// 游戏类型
        /// </summary>
        public eGameType GameType;
        /// <summary>
        /// 初始化游戏
        /// </summary>
        public void InitGame()
        {
            QTool.HideMaskCamera();
            // Simple platforms skip the resource download and finish setup at once; otherwise a
            // loading screen runs until QDownHelp reports completion.
            if (QPlatform.IsSimple())
            {
                DownFinsh();
                return;
            }
            LoadingMng.Instance.StartLoading(true);
            MonoSingleton<QDownHelp>.Instance.StartDown(() =>
            {
                DownFinsh();
            });
        }

        void BreakLogin()
        {
            // From the Login scene a disconnect reruns full initialization, download included;
            // elsewhere it shows the wait overlay and asks QNetMng to reconnect without leaving
            // the scene.
            if (type == eSceneType.Login)
            {
                InitGame();
            }
            else
            {
                QWaitSerUIMng.Instance.Show();
                MonoSingleton<QNetMng>.Instance.ConnectAgain();
            }
        }

        void DownFinsh()
        {
            // Runs only after resources are ready; the three managers are initialized before Login
            // is entered with no scene data.
            Singleton<QGameSetupSingleton>.Instance.Init();
            MonoSingleton<RobotMng>.Instance.Init();
            MonoSingleton<QSDKManager>.Instance.Init();
            EnterScene(eSceneType.Login, null);
        }

        public static eGameType GetGameType()
        {
            return MonoSingleton<QApp>.Instance.GameType;
        }

        long curTimer;
        public static DateTime GetNowTime(bool _RealLocal = false)
        {
            if (_RealLocal)
            {
                return DateTime.Now;
            }
            // The default path returns the tracked clock, converted by QTool.TranTime, so it
            // follows server time once synced instead of the device clock.
            return QTool.TranTime(MonoSingleton<QApp>.Instance.curTimer);
        }
        public static long GetNowTimeLong()
        {
            return MonoSingleton<QApp>.Instance.curTimer;
        }

        #region 定时器

        void Init()
        {
            SetCanvasScaler();
            // Seconds from the 1970 epoch to now, with both ends in local time, seed the clock
            // until the first server reply.
            TimeSpan _TimeSpan = DateTime.Now - TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            curTimer = (long)_TimeSpan.TotalSeconds;
            StartCoroutine(IeAnimUpdateTimer());
            // Server time replies and disconnect notices from QNetMng are routed to this object.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetServerTimeRes, CallBackUpdateTimer);
            MonoSingleton<QNetMng>.Instance.SetConnectBreak(BreakConnect);
        }

        public bool CheckHaveNet(int _State)
        {
            // _State chooses the reaction when unreachable: 1 shows a hint, 2 opens the disconnect
            // dialog, and any other value stays silent. Returns true when some network is
            // reported.
            bool b = Application.internetReachability == NetworkReachability.NotReachable;
            if (b)
            {
                if (_State == 1)
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("请检查网络");
                }
                else if (_State == 2)
                {
                    BreakConnect();
                }
            }
            return !b;
        }

        void BreakConnect()
        {
            // Confirming the dialog runs BreakLogin.
            CommonSureUICtr _Ctr = CommonSureUICtr.ShowInfo("与服务断开连接，请重新登录", "确定", BreakLogin);
            _Ctr.SetNoClick();
        }

        IEnumerator IeAnimUpdateTimer()
        {
            while (true)
            {
                // WaitForSeconds follows Time.timeScale, so this count can drift; each server
                // reply resets it.
                yield return new WaitForSeconds(1f);
                curTimer += 1;
            }
        }

        bool connectSus = false;
        public void IeStartRequre()
        {
            // connectSus stops repeated calls from starting a second polling loop.
            if (!connectSus)
            {
                connectSus = true;
                StartCoroutine(RequreUpdateTimer());
            }
        }
        IEnumerator RequreUpdateTimer()
        {
            while (true)
            {
                // Asks for server time immediately, then every 60 seconds; replies arrive in
                // CallBackUpdateTimer.
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetServerTimeReq);
                yield return new WaitForSeconds(60f);
            }
        }

        void CallBackUpdateTimer(JToken _Token)
        {
            // Overwrites the local count with the server's ServerTime value, read as a long.
            curTimer = (long)_Token["ServerTime"];
        }

        #endregion
    }
}
