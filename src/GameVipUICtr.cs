/*
 * Shows the VIP panel in three parts. The top lists experience sources from the VipExp templates.
 * A progress bar runs from the player's total VIP experience toward the next level. The bottom
 * lets the player page through VIP levels to read their descriptions and gifts. Enter asks the
 * server for VIP and achievement info and draws at once from player data already held; the
 * achievement reply redraws everything. curSeeLevel is the shared cursor: UpdateAllInfo resets it
 * to the player's level, the arrow buttons move it, and the gift display, the claim request and
 * the claim reply all read it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// Init must run before Enter, because it binds every label, slot and button that the update
    /// methods write to.
    /// </summary>
    public class GameVipUICtr : QUIPanel
    {
        private Text texNowName;
        private Text texProgram;
        private Slider sliderExp;
        private Text texBottomName;
        private Text texDesc1;
        private Text texDesc2;
        private VipPowerItemUICtr[] powerArray;
        private GoodUICtr[] giftsUICtr;
        private Button btnGet;
        private Image img1Get;
        private Image img2Get;

        /// <summary>
        /// 当前查看的等级
        /// </summary>
        private int curSeeLevel;
        /// <summary>
        /// Number of VIP template rows, set together with listVip on the first UpdateAllInfo; the
        /// next button stops at dataLength - 1.
        /// </summary>
        private int dataLength;
        /// <summary>
        /// VIP templates, loaded once and then reused; UpdateBottomInfo indexes it by curSeeLevel.
        /// </summary>
        private List<TplData> listVip;

        public override void Init()
        {
            base.Init();

            InitSomeInfo();

            this.InitBtnHaveSound("btnClose", CloseSelf);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetVipInfoRes, this.CallBackGetVipInfo);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchVipGiftRes, this.CallBackFetchGift);
        }

        /// <summary>
        /// Unregisters the three network callbacks added in Init, so replies stop reaching this
        /// panel.
        /// </summary>
        protected override void End() ////QUIPanel结束的时候走这里
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetVipInfoRes, this.CallBackGetVipInfo);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchVipGiftRes, this.CallBackFetchGift);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetVipInfoReq, null);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetAchieveReq, null);

            // Draws from the player data already held, before the requested replies arrive.
            this.UpdateAllInfo();
        }

        /// <summary>
        /// 更新上面部分
        /// </summary>
        private void UpdateAllInfo()
        {
            //1.上面的功能描述
            List<TplData> list = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.VipExp);
            // Fills only as many rows as both the templates and the item controls allow; extras on
            // either side are left untouched.
            int num = Math.Min(list.Count, powerArray.Length);
            for (int i = 0; i < num; i++)
            {
                TplVipExp info = list[i] as TplVipExp;
                this.powerArray[i].UpdateInfo(info);
            }
            //2.底部信息更新, 当前和下一等级
            if (listVip == null)
            {
                listVip = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.Vip);
                dataLength = listVip.Count;
            }
            int exp = Singleton<GamePlayerMng>.Instance.GetVipAllExp();
            TplVip nowVip = Singleton<GamePlayerMng>.Instance.GetCurVip();
            TplVip nextVip = Singleton<GamePlayerMng>.Instance.GetNextVip();
            // Every full refresh puts the bottom section back on the player's current level.
            this.curSeeLevel = nowVip.level;

            this.texNowName.text = nowVip.name;
            // The bar runs from zero to the next level's exp, measured against total exp; for
            // example, 150 total and 300 next shows the bar half full and the text "150/300".
            this.sliderExp.maxValue = nextVip.exp;
            this.sliderExp.value = exp;
            this.texProgram.text = exp + "/" + nextVip.exp;

            UpdateBottomInfo();
        }

        private void InitSomeInfo()
        {
            texNowName = GetTex("TexVipName");
            texProgram = GetTex("TexProgram");
            sliderExp = GetGo<Slider>("SliderExp");

            this.InitBtnHaveSound("btnPre", BtnPreClick);
            this.btnGet = InitBtnHaveSound("btnGet", BtnGetClick);
            this.InitBtnHaveSound("btnNext", BtnNextClick);
            texBottomName = this.GetTex("TexName");
            texDesc1 = this.GetTex("Tex1");
            texDesc2 = this.GetTex("Tex2");
            img1Get = GetImg("img1Geted");
            img2Get = GetImg("img2Geted");

            Transform tran = GetGo("middle").transform;
            // Collects the VipPowerItemUICtr components under "middle" in hierarchy order, which
            // is the order template rows are assigned in.
            powerArray = tran.GetComponentsInChildren<VipPowerItemUICtr>();
            for (int i = 0; i < powerArray.Length; i++)
            {
                powerArray[i].Init();
            }

            tran = GetGo("gift").transform;
            giftsUICtr = tran.GetComponentsInChildren<GoodUICtr>();
            for (int i = 0; i < giftsUICtr.Length; i++)
            {
                giftsUICtr[i].Init(GoodUICtr.NormalShowInfo);
            }
        }

        /// <summary>
        /// _State = 0 不显示  =1 显示领取按钮   =2显示已领取图标
        /// </summary>
        private void ShowOrHideGet(int _State)
        {
            // Any state other than 1 or 2, such as the 0 used for a missing entry, hides all
            // three.
            btnGet.gameObject.SetActive(_State == 1);
            img1Get.gameObject.SetActive(_State == 2);
            img2Get.gameObject.SetActive(_State == 2);
        }

        /// <summary>
        /// 根据level更新界面
        /// </summary>
        private void UpdateBottomInfo()
        {
            // The viewed level is used directly as the list index, so row n of the VIP templates
            // must hold level n.
            TplVip vipData = listVip[this.curSeeLevel] as TplVip;
            this.texBottomName.text = vipData.alias;

            string descTitle = vipData.GetDesc1();

            //根据vip等级来显示描述
            TplVip nowVip = Singleton<GamePlayerMng>.Instance.GetCurVip();
            // Levels above the player's current one show the GetNoLookDesc text instead of
            // GetDesc1.
            if (nowVip.level < vipData.level)
            {
                descTitle = vipData.GetNoLookDesc();
            }

            this.texDesc1.text = descTitle;
            this.texDesc2.text = vipData.GetDesc2();

            //VIP礼品
            int lenGift = vipData.gift != null ? vipData.gift.Length : 0;
            for (int i = 0; i < lenGift; i++)
            {
                // Each gift entry is read as a pair, its first and second values, into a
                // JsonItemModel.
                JsonItemModel m = new JsonItemModel(vipData.gift[i][0], vipData.gift[i][1]);
                giftsUICtr[i].ShowInfo(m);
                giftsUICtr[i].ShowHide(true);
            }
            // Slots past the level's gift count are hidden; for example, 2 gifts and 4 slots hide
            // slots 2 and 3.
            for (int i = lenGift; i < giftsUICtr.Length; i++)
            {
                giftsUICtr[i].ShowHide(false);
            }
            // Runs before the check below, so a level with no gifts ends with everything hidden
            // whatever its state says.
            UpdateGiftState();

            if (lenGift <= 0)
            {
                ShowOrHideGet(0);
            }
        }

        private void UpdateGiftState()
        {
            // Per-level claim states, indexed by level and holding the values that ShowOrHideGet
            // takes.
            List<int> arrayState = Singleton<GamePlayerMng>.Instance.GetVipState();
            int showState = 0;
            // A short list, or any other failure reading it, falls back to 0 and hides the claim
            // controls. For example, with states [2,1], viewing level 1 shows the button and
            // viewing level 5 shows nothing.
            try
            {
                showState = arrayState[this.curSeeLevel];
            }
            catch
            {
                showState = 0;
            }

            ShowOrHideGet(showState);
        }

        #region 底部按钮

        /// <summary>
        /// 左边按钮
        /// </summary>
        private void BtnPreClick()
        {
            // Stops at level 0.
            if (0 < curSeeLevel)
            {
                this.curSeeLevel--;
                this.UpdateBottomInfo();
            }
        }

        /// <summary>
        /// 右边按钮
        /// </summary>
        private void BtnNextClick()
        {
            // With 10 template rows, the cursor stops at 9.
            if (curSeeLevel < dataLength - 1)
            {
                this.curSeeLevel++;
                this.UpdateBottomInfo();
            }
        }

        private void BtnGetClick()
        {
            // Claims the gift of the level being viewed, which need not be the player's own level.
            var request = new { Level = this.curSeeLevel };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchVipGiftReq, request);
        }

        /// <summary>
        /// 成就信息返回
        /// </summary>
        private void CallBackGetAchieve(JToken _Token)
        {
            // Handled only while the panel object is active: the data is stored and the whole
            // panel redrawn, which also resets the viewed level.
            if (this.gameObject != null && this.gameObject.activeSelf)
            {
                var data = _Token.ToObject<AchieveInfo>();
                Singleton<GamePlayerMng>.Instance.UpdtaeAchieveInfo(data);
                UpdateAllInfo();
            }
        }

        private void CallBackGetVipInfo(JToken _Token)
        {
            if (this.gameObject != null && this.gameObject.activeInHierarchy)
            {
                // Stores the reply's Vip object on the player model without redrawing; drawing
                // happens in Enter and in the achievement reply.
                JsonVipModel m = _Token["Vip"].ToObject<JsonVipModel>();
                Singleton<GamePlayerMng>.Instance.model.Vip = m;
            }
        }

        private void CallBackFetchGift(JToken _Token)
        {
            bool Result = (int)_Token["Result"] == 1;
            if (Result == true)
            {
                // Marks as fetched whichever level is being viewed when the reply arrives, then
                // reapplies the claim state for that level.
                Singleton<GamePlayerMng>.Instance.model.Vip.VipFetch[this.curSeeLevel] = 1;
                this.UpdateGiftState();
            }
        }

        #endregion



        public static void Open()
        {
            // Opens the panel as a normal popup by its enum name.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UI_Window, QUIName_Game.GameVipUICtr.ToString());
        }
    }

    /// <summary>
    /// One row in the VIP panel's middle list, showing one experience source; Init must run before
    /// UpdateInfo to bind its two labels.
    /// </summary>
    public class VipPowerItemUICtr : QUIBase
    {
        private Text texDesc;
        private Text texNum;

        public void Init()
        {
            this.texDesc = GetTex("TexDesc");
            this.texNum = GetTex("TexNum");
        }

        public void UpdateInfo(TplVipExp _Info)
        {
            // Both the description and the number depend on the player's experience count for this
            // source id.
            int nowVipExp = Singleton<GamePlayerMng>.Instance.GetVipExp(_Info.id);
            this.texDesc.text = _Info.GetDesc(nowVipExp);

            string str = _Info.GetNum(nowVipExp) + "经验";
            string str1 = str;
            // Builds "<num>经验(<count>x<rate>)" with the count recoloured; for example, GetNum 20,
            // count 4 and rate 5 give "20经验(4x5)".
            str = str1 + "(" + QTool.ChangeStrColor(nowVipExp, "#CC7C00FF") + "x" + _Info.rate + ")";
            this.texNum.text = str;
        }

    }
}
