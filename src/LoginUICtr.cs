/*
 * Login screen: Enter hides both input groups, fetches the server list over HTTP and stores it by
 * Id. The login button checks the network, user name and password, then ConnectServer saves the
 * credentials and starts login against the server picked by getMaxNew. A separate create group,
 * shown via ShowCreat, validates a name and sends a create-player request. UpdateState switches
 * the two groups and fades their graphics from transparent back to the colours captured in Init,
 * so Init must run before any state change.
 */
using System.Collections.Generic;
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    public class LoginUICtr : QUIPanel
    {
        private InputField inputUsername;
        private InputField inputPwd;
        private InputField inputName;
        private Text texVersion;
        private Text texEnter;
        private GameObject goCreatHero;
        private GameObject goInputUser;
        private string strUserName;
        private string strPwd;
        /// <summary>
        /// Servers keyed by Id; rebuilt on each Enter from the HTTP response.
        /// </summary>
        private Dictionary<int, JsonServerInfo> dicAllServer;
        private JsonServerInfo curServer;
        private QSpineNormalCtr spineCtr;


        /// <summary>
        /// Graphics under each group with their original colours at matching indices; DoFadeAnim
        /// pairs them by index.
        /// </summary>
        private List<Graphic> listLogin;
        private List<Color> oldLoginColor;
        private List<Graphic> listCreat;
        private List<Color> oldCreatColor;

        public LoginUICtr()
        {
            // Creating a player sends strPwd, so it holds an empty string until a login attempt
            // stores the typed password.
            strUserName = string.Empty;
            strPwd = string.Empty;
        }

        public override void Init()
        {
            {
                base.Init();
                texEnter = GetTex("texEnter");
                goCreatHero = GetGo("creatHero");
                goInputUser = GetGo("inputUser");
                texVersion = GetTex("texResVersion");
                inputUsername = GetGo<InputField>("InputUserName");
                inputPwd = GetGo<InputField>("Inputpwd");
                inputName = GetGo<InputField>("InputName");
                InitBtnHaveSound("BtnLogin", BtnSureAccountClick);
                InitBtnHaveSound("BtnCreat", BtnCreatClick);
                InitBtnHaveSound("btnEnter", BtnInputUserClick);
                dicAllServer = new Dictionary<int, JsonServerInfo>();

                Transform traBg = GetTra("bg");
                spineCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.LoginSpine, "loading_SkeletonData", traBg);
                spineCtr.PlayAnim("animation", true);
                spineCtr.transform.localScale = QApp.GetSuitScale();
                Sequence sequence = DOTween.Sequence();
                int jj = 0;
                // The tween's setter keeps resetting the counter, so this step only adds a
                // 0.2-second pause before the text fades to 0.3 alpha and back over one second
                // each, looping without end.
                sequence.Append(DOTween.To(() => jj, x => { jj = 0; }, 100, 0.2f).SetEase(Ease.Linear));
                sequence.Append(texEnter.DOFade(0.3f, 1f).SetEase(Ease.Linear));
                sequence.Append(texEnter.DOFade(1, 1f).SetEase(Ease.Linear));
                sequence.SetLoops(-1);

            }
            //-------------------------获取淡入淡出
            listLogin = new List<Graphic>();
            oldLoginColor = new List<Color>();
            listCreat = new List<Graphic>();
            oldCreatColor = new List<Color>();

            (goInputUser.transform as RectTransform).GetCom<Graphic>(listLogin);
            (goCreatHero.transform as RectTransform).GetCom<Graphic>(listCreat);
            for (int i = 0; i < listLogin.Count; i++)
            {
                oldLoginColor.Add(listLogin[i].color);
            }
            for (int i = 0; i < listCreat.Count; i++)
            {
                oldCreatColor.Add(listCreat[i].color);
            }
            UpdateState(false, false);

            InitBtnHaveSound("btnActivity", BtnActivityClick);
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // The server dictionary is cleared so entries from an earlier visit do not survive an
            // empty response.
            UpdateState(false, false);
            dicAllServer.Clear();
            Singleton<QWaitSerUIMng>.Instance.Show();
            texVersion.text = "资源版本:v." + MonoSingleton<QDownHelp>.Instance.GetVersionInfo();
            MonoSingleton<QHttpMng>.Instance.RequreInfo(QHttpName.GetServerList, new Action<string>((string info) =>
             {
                 // The waiting indicator is hidden whether or not a response body arrived; an
                 // empty body leaves the dictionary empty.
                 Singleton<QWaitSerUIMng>.Instance.Hide();
                 if (!string.IsNullOrEmpty(info))
                 {
                     JObject jo = MsgHepler.TranStrToJO(info);
                     JToken v = jo.GetValue("serverList");
                     List<JsonServerInfo> list = v.ToObject<List<JsonServerInfo>>();
                     for (int i = 0; i < list.Count; i++)
                     {
                         JsonServerInfo jso = list[i];
                         // A repeated Id keeps the last entry, e.g. Ids 1, 2, 1 leave two servers,
                         // with the second Id 1 entry stored.
                         if (!dicAllServer.ContainsKey(jso.Id))
                         {
                             dicAllServer.Add(jso.Id, null);
                         }
                         dicAllServer[jso.Id] = jso;
                     }
                 }
             }));

        }

        public override void Exit()
        {
            inputUsername.text = string.Empty;
            inputPwd.text = string.Empty;
            inputName.text = string.Empty;
            base.Exit();
        }

        public void ConnectServer()
        {
            // The credentials are saved even when no server is known, but login only starts if the
            // list holds at least one server.
            Singleton<QGameSetupSingleton>.Instance.SetPreUserName(strUserName, strPwd, getMaxNew());


            if (0 < dicAllServer.Count)
            {
                // getMaxNew always returns 1, so the server with Id 1 is used.
                curServer = dicAllServer[getMaxNew()];
                var logininfo = new { User = strUserName, Pwd = strPwd };
                MonoSingleton<LoginMng>.Instance.StartLogin(logininfo, curServer);
            }
        }

        public void ShowCreat()
        {
            UpdateState(false, true);
        }

        void BtnCreatClick()
        {
            string strName = inputName.text;
            // An empty name shows a prompt, and a name rejected by NameIsSuitable clears the field
            // and shows a message; only a suitable name sends the request.
            if (0 < strName.Length)
            {
                if (QTool.NameIsSuitable(strName))
                {
                    var logininfo = new { Name = strName, FullLevel = GetFullLevel(strName), Pwd = strPwd };
                    MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.CreatePlayReq, logininfo);
                }
                else
                {
                    inputName.text = string.Empty;
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NameNoSuit));
                }
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Login_NoName));
            }
        }

        void BtnSureAccountClick()
        {
            //先检测网络，没网不转菊花
            bool haveNet = MonoSingleton<QApp>.Instance.CheckHaveNet((int)NetworkReachability.ReachableViaCarrierDataNetwork);
            // With no network the click does nothing and shows no message.
            if (false == haveNet)
                return;
            strUserName = inputUsername.text;
            strPwd = inputPwd.text;
            // The user name is checked first, then the password; both must be non-empty before
            // ConnectServer runs.
            if (0 < strUserName.Length)
            {

                if (0 < strPwd.Length)
                {
                    ConnectServer();
                }
                else
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("请输入密码");
                    //输入无密码
                }
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Login_NoUserName));
            }

        }

        void BtnInputUserClick()
        {
            UpdateState(true, false);
            // Fills both fields from the saved pair, with index 0 as the user name and index 1 as
            // the password.
            string[] pre = Singleton<QGameSetupSingleton>.Instance.GetPreUserInfo();
            inputUsername.text = pre[0];
            inputPwd.text = pre[1];
        }

        void UpdateState(bool ShowLogin, bool ShowCreat)
        {
            goCreatHero.SetActive(ShowCreat);
            goInputUser.SetActive(ShowLogin);
            DoFadeAnim(listCreat, oldCreatColor, ShowCreat);
            DoFadeAnim(listLogin, oldLoginColor, ShowLogin);
        }

        void DoFadeAnim(List<Graphic> _Graphic, List<Color> _Color, bool _Show)
        {
            int iAlllenth = _Graphic.Count;

            // Every graphic is first set to its captured colour with alpha 0, which also restores
            // its original RGB; a group being hidden stays in that transparent state.
            for (int i = 0; i < iAlllenth; i++)
            {
                Graphic g = _Graphic[i];
                Color c = _Color[i];
                c.a = 0f;
                g.color = c;
            }

            if (_Show)
            {
                for (int i = 0; i < iAlllenth; i++)
                {
                    Graphic g = _Graphic[i];
                    Color c = _Color[i];
                    // Fades alpha back to the captured value over 0.5 seconds, e.g. a graphic
                    // authored at 0.8 alpha ends at 0.8, not 1.
                    g.DOFade(c.a, 0.5f).SetEase(Ease.Linear);
                }
            }
        }

        /// <summary>
        /// 得到全四星
        /// </summary>
        private int GetFullLevel(string _Str)
        {
            int iFullLevel = 0;

            // The name matters only when the game type converts to 0; "middle" is tested first, so
            // a name containing both words yields 1, "high" alone yields 2 and anything else 0.
            if (0 == (int)QApp.GetGameType())
            {
                if (_Str.Contains("middle"))
                {
                    iFullLevel = 1;
                }
                else if (_Str.Contains("high"))
                {
                    iFullLevel = 2;
                }
            }
            return iFullLevel;
        }

        /// <summary>
        /// 得到最新的新服务器
        /// </summary>
        public static int getMaxNew()
        {
            // Fixed at 1; both the saved preference and the server choice in ConnectServer use
            // this value.
            return 1;
        }
        void BtnActivityClick()
        {
            ActivityUICtr.OpenActivity();
        }

    }
}
