/*
 * Purchase popup for a reel item in two fixed quantities, 1 and 10. Enter computes each price from
 * the item template and the player's discount, fills the labels and shows the diamond balance.
 * Each buy button checks the balance, shows a wait indicator and sends a BuyReelReq, whose
 * BuyReelRes callback only hides the indicator. The static Show opens this popup with its enter
 * animation.
 */
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class ReelBuyUICtr : QUIPanel
    {
        private Text texDesc;
        private Image imgInfo;
        private Text texPrice1;
        private Text texPrice2;
        private Text texNum1;
        private Text texNum2;
        private Button btnSee;
        private Text texDiammonCount;

        /// <summary>
        /// Quantities per button, indexed the same way as price; price is refilled on each Enter.
        /// </summary>
        private List<int> nums = new List<int> { 1, 10 };
        private List<int> price = new List<int> { 0, 0 };

        public override void Init()
        {
            base.Init();
            texDesc = GetTex("texDesc");
            imgInfo = GetImg("imgInfo");
            texNum1 = GetTex("tex1");
            texNum2 = GetTex("tex2");
            texPrice1 = GetTex("texDiammon1");
            texPrice2 = GetTex("texDiammon2");
            texNum1.text = "购买" + nums[0] + "张";
            texNum2.text = "购买" + nums[1] + "张";
            btnSee = InitBtnHaveSound("btnSee", BtnSeeClick);
            btnSee.gameObject.SetActive(false);
            // The first SetActive call is overridden; the button ends up visible for every game
            // type except eGameType.Version.
            btnSee.gameObject.SetActive(QApp.GetGameType() != eGameType.Version);
            texDiammonCount = GetTex("texReelCount");
            InitBtnHaveSound("btn1", BtnBuy1Click);
            InitBtnHaveSound("btn2", BtnBuy2Click);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.BuyReelRes, CallBackBuy);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.BuyReelRes, CallBackBuy);
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();
            texDiammonCount.text = Singleton<GamePlayerMng>.Instance.model.Diamond.ToString();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Prices are recomputed on every Enter, so the template price and the current
            // drawCutNum are read again each time the popup opens.
            price[0] = GetPrice(nums[0]);
            price[1] = GetPrice(nums[1]);
            texDesc.text = "武魂封印卷轴";
            texPrice1.text = price[0].ToString();
            texPrice2.text = price[1].ToString();
            imgInfo.sprite = SpriteGetTool.GetItemSpr(11);
            UpdatePanel();
        }

        private void CallBackBuy(JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();
        }

        private void BtnBuy1Click()
        {
            BuyInfo(0);
        }

        private void BtnBuy2Click()
        {
            BuyInfo(1);
        }

        private int GetPrice(int _Num)
        {
            // Falls back to 100 per reel when no template exists, then applies the discount
            // fraction drawCutNum. E.g. no template, 10 reels, drawCutNum 0.2: 1000, then 1000 ×
            // 0.8 = 800 is passed to FloatCelling.
            int price = 100 * _Num;
            TplItem tpl = TplItem.GetTpl(TplItem.heroReelId);
            if (tpl != null)
                price = QTool.FloatCelling(tpl.price * _Num);
            price = QTool.FloatCelling(price * (1f - Singleton<GamePlayerMng>.Instance.drawCutNum));
            return price;
        }

        private void BuyInfo(int _Index)
        {
            // The balance check is local; only when it passes is the wait indicator shown, and
            // CallBackBuy is where it is hidden again.
            if (Singleton<GamePlayerMng>.Instance.HaveDammon(price[_Index]))
            {
                Singleton<QWaitSerUIMng>.Instance.Show();
                // The request numbers the options from 1: button index 0 sends 1, index 1 sends 2.
                var _info = new { Type = 2, Index = _Index == 0 ? 1 : 2 };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.BuyReelReq, _info);
            }
            else
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Diammon) + QLangeage.GetStr(QLangeage.Common_NoEnough));
        }

        private void BtnSeeClick()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DrawPrefab, QUIName_Draw.SeeHeroCardUICtr.ToString());
        }

        public static void Show()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupEnterAnim(eABType.DrawPrefab, QUIName_Draw.ReelBuyUICtr.ToString());
        }
    }
}
