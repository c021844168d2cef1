/*
 * Drives the shop panel. On entry it shows a waiting overlay and asks the server for shop data.
 * The reply fills four shop models, toggles the hero-related objects and redraws the selected tab
 * into a fixed set of item slots under the grid. Tab clicks record the current shop type and the
 * pressed button. Slot clicks come back through RequreBuy, which remembers the slot and its index
 * so the buy reply can update that slot and the cached status list. A countdown runs to the next
 * local midnight and, when it ends, re-enters the panel to fetch fresh data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using DG.Tweening;
using System;

namespace JiangHu
{
    public class ShopUICtr : QUIPanel
    {
        #region 界面组件及变量

        /// <summary>
        /// 按钮
        /// </summary>
        Button btnMap, btnMystery, btnCard, btnHero;

        /// <summary>
        /// 文本
        /// </summary>
        Text texUpdateTimer, texDiammon;

        /// <summary>
        /// 格子对象
        /// </summary>
        ShopItemUICtr[] arrayUICtr;

        /// <summary>
        /// 格子对象数目
        /// </summary>
        int uiLength;

        /// <summary>
        /// 便捷商店
        /// </summary>
        JsonMapShop map;

        /// <summary>
        /// 神秘商店
        /// </summary>
        JsonMysteriousShop mys;

        /// <summary>
        /// 卡片商店
        /// </summary>
        JsonCardShop cards;

        /// <summary>
        /// 英雄商店
        /// </summary>
        JsonHeroShopModel hero;

        /// <summary>
        /// 格子组件
        /// </summary>
        GridLayoutGroup right;

        /// <summary>
        /// 有英雄背景对象
        /// </summary>
        GameObject goHaveHero;

        /// <summary>
        /// 无英雄背景对象
        /// </summary>
        GameObject goNoHero;

        #region 刷新倒计时

        /// <summary>
        /// 时间计数
        /// </summary>
        long animTimer;

        /// <summary>
        /// 协程
        /// </summary>
        Coroutine cor;
        #endregion
        #endregion
        #region 商店类别，选项卡实现
        /// <summary>
        /// 商店类别
        /// </summary>
        eShopType shopType;

        /// <summary>
        /// 前一个按钮记录
        /// </summary>
        Button btnPre;
        #endregion

        #region 购买实现
        /// <summary>
        /// 对象记录
        /// </summary>
        ShopItemUICtr item;

        /// <summary>
        /// 下标记录
        /// </summary>
        int index = -1;
        #endregion

        #region 初始化

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitSomeInfo();

            // Each handler added here is paired with a removal in End, so keep both lists in step
            // when adding a message.
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.diammonUpdate, UpdateDiammon);
            
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetShopInfoRes, CallBackGetShopInfo);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ShopBuyRes, CallBackBuy);
        }

        protected override void End()
        {
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.diammonUpdate, UpdateDiammon);

            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetShopInfoRes, CallBackGetShopInfo);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ShopBuyRes, CallBackBuy);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // The overlay stays up until CallBackGetShopInfo hides it after the shop reply
            // arrives.
            Singleton<QWaitSerUIMng>.Instance.Show();
            UpdateDiammon();
            
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetShopInfoReq, null); 
        }

        /// <summary>
        /// 更新刷新时间，刷新倒计时
        /// </summary>
        /// <param name="_Timer"></param>
        void UpdateTimer(long _Timer)
        {
            // Counts seconds from now to the next local midnight. At 22:30:00 the target is
            // tomorrow 00:00, so animTimer becomes 5400.
            DateTime dateTime = QApp.GetNowTime(false).Date;
            DateTime valueTime = dateTime.AddDays(1);

            TimeSpan ts = valueTime - QApp.GetNowTime(false);
            animTimer = (long)ts.TotalSeconds;

            // Stopping the previous coroutine keeps only one countdown decrementing animTimer when
            // tabs are switched or data is reloaded.
            if (null != cor)
                StopCoroutine(cor);
            cor = StartCoroutine(IeTimeGo());
        }

        /// <summary>
        /// 初始化一些信息，主要是界面组件相关初始化
        /// </summary>
        void InitSomeInfo()
        {
            texUpdateTimer = GetTex("texUpdateTimer");
            texDiammon = GetTex("texLeftDiammon");
            right = GetGo<GridLayoutGroup>("right");
            // Slots are the ShopItemUICtr children present in the grid at init. uiLength caps how
            // many entries a tab can draw, and each slot reports clicks to RequreBuy.
            arrayUICtr = right.GetComponentsInChildren<ShopItemUICtr>();
            uiLength = arrayUICtr.Length;
            for (int i = 0; i < uiLength; i++)
            {
                arrayUICtr[i].Init(RequreBuy);
            }

            btnMap = InitBtnHaveSound("BtnDay", BtnMapClick);
            btnMystery = InitBtnHaveSound("BtnMystery", BtnMysteryClick);
            btnCard = InitBtnHaveSound("BtnCard", BtnCardClick);
            btnHero = InitBtnHaveSound("BtnHero", BtnHeroClick);
            InitBtnHaveSound("btnClose", CloseSelf);

            goHaveHero = GetGo("goHaveHero");
            goNoHero = GetGo("goNoHero");
            // Only the hero background starts visible; CallBackGetShopInfo sets both objects once
            // data arrives.
            goNoHero.SetActive(false);
        }

        #endregion

        #region 按钮状态以及按钮点击相关实现

        /// <summary>
        /// 按钮选中
        /// </summary>
        /// <param name="_Btn"></param>
        /// <param name="_Type"></param>
        void BtnInfo(Button _Btn, eShopType _Type)
        {
            // Restores the previously pressed tab's normal sprite before marking the new one.
            // SetNativeSize resizes each button to its new sprite.
            if (null != btnPre)
            {
                btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnNormal");
                btnPre.image.SetNativeSize();
            }

            _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnPress");
            _Btn.image.SetNativeSize();
            btnPre = _Btn;
            // shopType is read later by RequreBuy, CallBackBuy and CallBackGetShopInfo to decide
            // what to send, what to update and which tab to redraw.
            shopType = _Type;
        }

        /// <summary>
        /// 按钮点击：便捷商店
        /// </summary>
        void BtnMapClick()
        {

            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("暂未开放");
        }

        /// <summary>
        /// 按钮点击：神秘商店
        /// </summary>
        void BtnMysteryClick()
        {
            UpdateTimer(mys.RefreshTime);
            // Info, Discount and Status are read at the same index. The code therefore expects the
            // latter two to be at least as long as Info, and Info to fit within uiLength. Slots
            // past Info.Count are hidden.
            int getLength = mys.Info.Count;
            for (int i = 0;i < getLength;i++)
            {
                arrayUICtr[i].UpdateMysInfo(i,mys.Info[i], mys.Discount[i], mys.Status[i]);
            }

            for (int i =getLength;i<uiLength; i++)
            {
                arrayUICtr[i].HideInfo();
            }

            BtnInfo(btnMystery, eShopType.Mystery);
        }

        /// <summary>
        /// 按钮点击：卡片商店
        /// </summary>
        void BtnCardClick()
        {
            BtnInfo(btnCard, eShopType.Card);
            //时间
            UpdateTimer(cards.RefreshTime);
           
            int getLength = cards.Cards.Count;
            for (int i = 0; i < getLength; i++)
            {
                JsonItemModel mc = cards.Cards[i];
                arrayUICtr[i].UpdateCardInfo(i, mc);
            }

            for (int i = getLength; i < uiLength; i++)
            {
                arrayUICtr[i].HideInfo();
            }
        }

        /// <summary>
        /// 按钮点击：英雄商店
        /// </summary>
        void BtnHeroClick()
        {
            BtnInfo(btnHero, eShopType.Hero);
            //时间
            UpdateTimer(hero.RefreshTime);
            // A null hero list counts as empty, so every slot is hidden and a message is shown.
            var getLength = hero.Heros != null ? hero.Heros.Count : 0;
            for (int i = 0; i < getLength; i++)
            {
                JsonHeroShopItemModel mc = hero.Heros[i];
                arrayUICtr[i].UpdateHeroInfo(i, mc);
            }

            for (int i = getLength; i < uiLength; i++)
            {
                arrayUICtr[i].HideInfo();
            }

            if (getLength < 1)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(string.Empty);
            }
        }

        #endregion

        #region 购买

        /// <summary>
        /// 请求购买
        /// </summary>
        /// <param name="_Item"></param>
        void RequreBuy(ShopItemUICtr _Item)
        {
            // The slot and its index are kept so CallBackBuy can update that slot and the cached
            // status list when the reply comes.
            item = _Item;
            index = _Item.index;
            int a = 0, b = 0;
            // Id and Num depend on the tab. Map and Mystery send the slot index with a count of 1,
            // so the third slot sends Id 2, Num 1. Card sends the item's Tid and Num, and Hero
            // sends the slot index with the item's Num. Any other type sends 0 and 0.
            switch (shopType)
            {
                case eShopType.Map:
                    a = index;
                    b = 1;
                    break;
                case eShopType.Mystery:
                    b = 1;
                    a = index;
                    break;
                case eShopType.Card:
                    a = _Item.item.Tid;
                    b = _Item.item.Num;
                    break;
                case eShopType.Hero:
                    a = index;
                    b = _Item.item.Num;
                    break;
            }


            var request = new { ShopType = shopType, Id = a, Num = b };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.ShopBuyReq, request);
        }

        /// <summary>
        /// 响应请求
        /// </summary>
        /// <param name="_Token"></param>
        void CallBackBuy(JToken _Token)
        {
            // A Result of 1 means success. The slot is told the outcome either way.
            bool getIsOk = (int)_Token["Result"] == 1;
            item.UpdateState(getIsOk);
            if (getIsOk)
            {
                // Setting the cached status to 1 keeps the Mystery or Map list in line with the
                // purchase, so redrawing the tab from it shows the item as bought.
                if (shopType == eShopType.Mystery)
                {
                    mys.Status[index] = 1;
                }
                else if (shopType == eShopType.Map)
                {
                    map.Status[index] = 1;
                }
            }


            // Clearing the recorded slot ends this purchase.
            item = null;
        }

        #endregion

        #region 砖石更新

        /// <summary>
        /// 更新砖石数目显示
        /// </summary>
        void UpdateDiammon()
        {
            // Reads the diamond count from the player model. It is called on entry and on each
            // diamond update event.
            texDiammon.text = Singleton<GamePlayerMng>.Instance.model.Diamond.ToString();
        }

        #endregion

        #region 获取json信息以及更新处理

        /// <summary>
        /// 获取Json信息
        /// </summary>
        /// <param name="_Token"></param>
        void CallBackGetShopInfo(JToken _Token)
        {
            // Each reply replaces all four cached shop models with the server's copy.
            map = _Token["MapShop"].ToObject<JsonMapShop>();
            mys = _Token["MysteriousShop"].ToObject<JsonMysteriousShop>();
            cards = _Token["CardShop"].ToObject<JsonCardShop>();
            hero = _Token["HeroShop"].ToObject<JsonHeroShopModel>();
            // The hero and map tab buttons and the hero background are shown only when the hero
            // list has at least one entry. Otherwise the no-hero object is shown instead.
            var heroHave = hero.Heros != null && 0 < hero.Heros.Count;
            btnHero.gameObject.SetActive(heroHave);
            btnMap.gameObject.SetActive(heroHave);
            goHaveHero.SetActive(heroHave);
            goNoHero.SetActive(!heroHave);
            if (heroHave)
            {
                // Sorts heroes by their buy item's Tid, largest first: Tids 3, 7, 5 become 7, 5,
                // 3.
                hero.Heros.Sort((x, y) => (y.BuyItem.Tid.CompareTo(x.BuyItem.Tid)));
            }
            Singleton<QWaitSerUIMng>.Instance.Hide();
            // Redraws the current tab. Map and Mystery both draw the Mystery tab, and any other
            // type falls through to Hero.
            if(shopType==eShopType.Map || shopType==eShopType.Mystery)
                BtnMysteryClick();
            else if(shopType==eShopType.Card)
                BtnCardClick();
            else
                BtnHeroClick();
        }

        /// <summary>
        /// 刷新倒计时
        /// </summary>
        /// <returns></returns>
        IEnumerator IeTimeGo()
        {
            // Waits one frame before the first tick.
            yield return 0;
            while (0 < animTimer)
            {
                texUpdateTimer.text = "刷新倒计时：" + QTool.TranTimeSpawnToStr(animTimer);
                // Ticks once per second of scaled game time, so animTimer counts whole seconds
                // down to zero.
                yield return new WaitForSeconds(1);
                animTimer--;
            }
            texUpdateTimer.text = string.Empty;
            cor = null;

            // When the countdown ends, re-entering requests fresh shop data. The reply redraws the
            // current tab and starts a new countdown.
            Enter();
        }

        #endregion

    }
}
