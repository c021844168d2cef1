/*
 * Shows the top-up shop. TopupUICtr sorts the Topup templates and hands one to each PopupItemUICtr
 * found under "AllItem". A buy click stores the chosen template on the panel and sends a charge
 * request. When the charge reply reports success, the panel passes the fee and the stored
 * template's diamond amount to the SDK manager.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// One purchase row; Init must be called with the owning panel before the buy button can report
    /// a purchase to it.
    /// </summary>
    public class PopupItemUICtr : QUIBase
    {
        private Text texOne;
        private Text texTwo;
        private Text texPrice;

        private TplTopup data;
        private TopupUICtr root;

        public void Init(TopupUICtr _Root)
        {
            this.root = _Root;

            this.texOne = GetTex("TexOne");
            this.texTwo = GetTex("TexTwo");
            this.texPrice = GetTex("TexPrice");

            this.InitBtnHaveSound("btnBuy", BtnBuyClick);
        }

        public void UpdateInfo(TplTopup _Info)
        {
            this.data = _Info;

            // Type 0 is an ingot pack with a bonus line only when extra is above zero; any other
            // type is shown as a monthly card with an empty second line.
            if (this.data.type == 0)
            {
                this.texOne.text = this.data.diamond + "个元宝";
                string str2 = string.Empty;
                if (0 < this.data.extra)
                {
                    str2 = "额外赠送" + this.data.extra + "个元宝";
                }
                this.texTwo.text = str2;
            }
            else
            {
                this.texOne.text = "月卡";
                this.texTwo.text = string.Empty;
            }
            this.texPrice.text = "¥ " + this.data.price;
        }

        private void BtnBuyClick()
        {
            // The request carries the player id, fixed platform and channel strings, and the
            // template id.
            var request = new
            {
                PlayerId = Singleton<GamePlayerMng>.Instance.model.Id,
                Platform = "android",
                Channel = "001",
                TopupId = data.id
            };
            // Records the template on the panel before sending, so the reply handler can read its
            // diamond amount.
            root.StartPayMoney(this.data);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.AppChargeReq, request);
        }
    }

    public class TopupUICtr : QUIPanel
    {
        private PopupItemUICtr[] arrayUICtr;
        private TplTopup data;

        public override void Init()
        {
            base.Init();

            InitSomeInfo();

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.AppChargeRes, AppChargeRes);
        }

        protected override void End()
        {
            base.End();

            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.AppChargeRes, AppChargeRes);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            this.UpdatePanel();
        }

        public override void UpdatePanel()
        {
            List<TplData> list = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Topup);
            // Sorts by type descending, then by price ascending; for example, (type 0, 30), (type
            // 1, 30), (type 0, 6) becomes (1, 30), (0, 6), (0, 30).
            list.Sort((x, y) =>
            {
                int num = 0;
                TplTopup m21 = x as TplTopup;
                TplTopup m22 = y as TplTopup;
                num = m22.type.CompareTo(m21.type);
                if (num == 0)
                {
                    num = m21.price.CompareTo(m22.price);
                }
                return num;
            });

            // Needs at least as many item controls as templates, since each template is written to
            // the slot at its index.
            for (int i = 0; i < list.Count; i++)
            {
                TplTopup info = list[i] as TplTopup;
                this.arrayUICtr[i].UpdateInfo(info);
            }
        }

        public void StartPayMoney(TplTopup _Topup)
        {
            this.data = _Topup;
        }

        private void AppChargeRes(JToken _Token)
        {
            int num = _Token["Fee"].ToObject<int>();
            // Only a Result of 1 leads to payment; the Fee value is passed on as the amount.
            int num2 = _Token["Result"].ToObject<int>();

            if (num2 == 1)
            {
                // data is the template last passed to StartPayMoney by a buy click.
                MonoSingleton<QSDKManager>.Instance.PayMoney(num, data.diamond);
            }
        }

        private void InitSomeInfo()
        {
            Transform tran = this.GetGo("AllItem").transform;
            // Collects the PopupItemUICtr components under "AllItem" in hierarchy order, which is
            // the order the sorted templates fill them.
            arrayUICtr = tran.GetComponentsInChildren<PopupItemUICtr>();

            for (int i = 0; i < arrayUICtr.Length; i++)
            {
                arrayUICtr[i].Init(this);
            }
        }
    }

}
