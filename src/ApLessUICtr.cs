/*
 * A popup shown when stamina runs out. Show opens it with dream data, and Enter fills in the
 * title, the offer text, today's purchase count and the price of the next purchase. The buy button
 * sends a purchase request. The BuyApRes callback, registered in Init and removed in End, stores
 * the server's new purchase count and then enters the Dream scene with the data kept from Enter.
 * The cancel button only closes the popup.
 */
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using UnityEngine.Events;

namespace JiangHu
{
    //体力
    public class ApLessUICtr : QUIPanel
    {
        #region data
        private IDreamData data;
        #endregion

        #region model
        /// <summary>
        /// Price indexed by the number of purchases already made today: the first costs 50, the
        /// second and third 100, the fourth 200.
        /// </summary>
        int[] price = new int[] { 50, 100, 100, 200 };
        #endregion

        #region UI
        private Text texTitle;
        private Text texCon;
        private Text texOne;
        private Text texTwo;
        private Text texCount;
        #endregion

        public override void Init()
        {
            base.Init();

            texTitle = GetTex("texTitle");
            texCon = GetTex("texInfo");
            texCount = GetTex("texCount");
            texOne = GetTex("TexOne");
            texTwo = GetTex("TexTwo");

            InitBtnHaveSound("BtnOne", BtnBuyClick);
            InitBtnHaveSound("BtnTwo", BtnCancleClick);

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.BuyApRes, BuyApRes);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.BuyApRes, BuyApRes);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);     
            // Kept so BuyApRes can pass it on to the Dream scene; an argument that is not an
            // IDreamData leaves it null.
            data = _Arg[0] as IDreamData;

            texTitle.text = "体力不足";
            texTwo.text = "不必了";
            var temp = Singleton<GamePlayerMng>.Instance.model.Ap;
            var num = temp.BuyApNum;
            var str = "是否立即购买" + QExtend.ChangeStrColor("大瓶体力药", "#59E800FF") + "补满体力?";
            texCon.text = str;
            texCount.text = "(今日已购买" + num + "次)";
            // Example: BuyApNum 2 shows price[2] = 100; any count of 4 or more shows the last
            // entry, 200.
            num = price.Length <= num ? price[3] : price[num];
            str = num.ToString();
            texOne.text = str;
        }

        #region Button
        //点击购买
        private void BtnBuyClick()
        {
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.BuyApReq, null);
        }

        //点击取消
        private void BtnCancleClick()
        {
            MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(false);
        }
        #endregion

        #region 网络回调
        private void BuyApRes(JToken _Token)
        {
            // The server reply carries the updated purchase count, which replaces the local one
            // before the scene changes.
            var num = _Token["BuyApNum"].ToObject<int>();
            Singleton<GamePlayerMng>.Instance.model.Ap.BuyApNum = num;

            // Uses the data stored by the last Enter, so the popup must have been entered before
            // the reply arrives.
            MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Dream, data);
        }
        #endregion

        #region static
        public static void Show(IDreamData data)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupEnterAnim(eABType.Game, QUIName_Game.ApLessUICtr.ToString(), data);
        }
        #endregion
    }
}
