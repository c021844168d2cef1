/*
 * A rename popup with a fixed price of 100. The button checks the entered name locally before
 * sending a request, and the response handler, registered in Init and removed in End, applies the
 * result.
 */
using Newtonsoft.Json.Linq;
using UnityEngine.UI;

namespace JiangHu
{
    public class SettingChangeNameUICtr : QUIPanel
    {
        #region Field

        InputField input;
        Text texPrice;
        int price = 100;

        #endregion

        #region Unity

        public override void Init()
        {
            base.Init();

            input = this.GetGo<InputField>("InputName");
            InitBtnHaveSound("btnChange", BtnChangeClick);
            texPrice = GetTex("texPrice");

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetNameRes, CallBackChange);
        }

        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.SetNameRes, CallBackChange);
        }

        #endregion

        #region Custom

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Each entry starts with an empty field.
            input.text = string.Empty;
            texPrice.text = price.ToString();
        }

        void BtnChangeClick()
        {
            string reName = input.text;
            // Empty input only shows a message, and an unsuitable name also clears the field; only
            // a suitable non-empty name reaches the server.
            if (0 < reName.Length)
            {
                bool isok = QTool.NameIsSuitable(reName);
                if (isok)
                {
                    var msg = new { Name = reName };
                    MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetNameReq, msg);
                }
                else
                {
                    input.text = string.Empty;
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NameNoSuit));
                }
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Login_NoName));
            }
        }

        void CallBackChange(JToken _Token)
        {
            bool isok = (int)_Token["Result"] == 1;
            if (isok)
            {
                // On success the name is read again from the input field, and the price is
                // deducted locally as a negative amount. A failed result leaves the popup open and
                // changes nothing.
                Singleton<GamePlayerMng>.Instance.SetName(input.text);
                Singleton<GamePlayerMng>.Instance.OpDammon(-price);
                CloseSelf();
            }
        }

        #endregion Custom
    }
}
