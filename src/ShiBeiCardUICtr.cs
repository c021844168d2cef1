/*
 * Controls the card tab of the stone-tablet panel. Five faction buttons each rebuild the recycled
 * scroll list with that faction's cards, and the chosen button and faction are remembered for the
 * next Enter. Each list combines owned cards with card-item goods whose card is not owned, ordered
 * upgradeable first and then by CardOrder. Per-faction red dots, and the overall red dot handed in
 * by the parent panel, come from the static ShiBeiCardCanUpgrade, which HaveInfo also exposes to
 * outside callers.
 */
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

namespace JiangHu
{
    public class ShiBeiCardUICtr : QUIBase
    {
        Button btn1;
        Button btn2;
        Button btn3;
        Button btn4;
        Button btn5;
        Image imgRed1;
        Image imgRed2;
        Image imgRed3;
        Image imgRed4;
        Image imgRed5;

        LoopVerticalScrollRect loop;

        Image imgCardPoint;
        public void Init(Image imgRed)
        {
            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");
            loop.prefabSource.SetInfo(eABType.GamePrefab, "CardItem", 5);

            btn1 = InitBtnHaveSound("btn1", delegate { BtnConTypeClick(btn1, eCardFaction.ZhongLi); });
            btn2 = InitBtnHaveSound("btn2", delegate { BtnConTypeClick(btn2, eCardFaction.HaoXia); });
            btn3 = InitBtnHaveSound("btn3", delegate { BtnConTypeClick(btn3, eCardFaction.YouXia); });
            btn4 = InitBtnHaveSound("btn4", delegate { BtnConTypeClick(btn4, eCardFaction.CiKe); });
            btn5 = InitBtnHaveSound("btn5", delegate { BtnConTypeClick(btn5, eCardFaction.QiZong); });

            imgRed1 = GetImg("imgRed1");
            imgRed2 = GetImg("imgRed2");
            imgRed3 = GetImg("imgRed3");
            imgRed4 = GetImg("imgRed4");
            imgRed5 = GetImg("imgRed5");

            imgCardPoint = imgRed;
            // Faction buttons 4 and 5 are hidden when the game type is Version.
            btn4.gameObject.SetActive(!(QApp.GetGameType() == eGameType.Version));
            btn5.gameObject.SetActive(!(QApp.GetGameType() == eGameType.Version));
        }

        Button preBtn;
        eCardFaction preFac;
        /// <summary>
        /// When preFac is None, btn3 with YouXia is selected; otherwise the last faction is
        /// reselected, which refetches and re-sorts its cards.
        /// </summary>
        public void Enter()
        {
            gameObject.SetActive(true);
            if (preFac != eCardFaction.None)
            {
                BtnConTypeClick(preBtn, preFac);
            }
            else
            {
                BtnConTypeClick(btn3, eCardFaction.YouXia);
            }

            UpdateRedPoint();
        }

        /// <summary>
        /// Refreshes only the visible cells over the existing list; the order and count change only
        /// through BtnConTypeClick.
        /// </summary>
        public void UpdatePanel()
        {
            loop.UpdateItemInfo();
            UpdateRedPoint();
        }
        public void Exit()
        {
            gameObject.SetActive(false);
        }

        //为了Main按钮的小红点
        public static bool HaveInfo()
        {
            return ShiBeiCardCanUpgrade(0);
        }

        /// <summary>
        /// Sprite state 1 marks the old button as unselected and state 0 marks the new one as
        /// selected. totalCount must be set and the list and callback sent before RefillCells so
        /// the cells bind against the new list.
        /// </summary>
        void BtnConTypeClick(Button _Btn, eCardFaction _Fac)
        {
            if(preBtn != null)
            {
                preBtn.image.sprite = SpriteGetTool.GetAchieveRightBtnStateSpr(1);
            }
            _Btn.image.sprite = SpriteGetTool.GetAchieveRightBtnStateSpr(0);

            List<JsonCardModel> listInfo = GetShiBeiCards(_Fac);
            loop.totalCount = listInfo.Count;
            loop.ScrollCellInitSendMessage(new object[] { listInfo, new System.Action<JsonCardModel>(CardClick) });
            loop.RefillCells();

            preBtn = _Btn;
            preFac = _Fac;
        }

        void CardClick(JsonCardModel _Card)
        {
            BattleCardInfoUICtr.ShowInfo(_Card, null, 1, true);
        }

        void UpdateRedPoint()
        {
            bool result = false;
            // Each badge checks the faction value passed here against the cards' IsBelongType.
            result = ShiBeiCardCanUpgrade(100);
            imgRed1.gameObject.SetActive(result);
            result = ShiBeiCardCanUpgrade(101);
            imgRed2.gameObject.SetActive(result);
            result = ShiBeiCardCanUpgrade(103);
            imgRed3.gameObject.SetActive(result);
            result = ShiBeiCardCanUpgrade(102);
            imgRed4.gameObject.SetActive(result);
            result = ShiBeiCardCanUpgrade(104);
            imgRed5.gameObject.SetActive(result);



            imgCardPoint.gameObject.SetActive(HaveInfo());//根据不同页签显示 总体小红点提醒
        }

        /// <summary>
        /// Returns true at the first card of the type that is non-null, can upgrade a star and has
        /// been seen; an empty list gives false.
        /// </summary>
        public static bool ShiBeiCardCanUpgrade(int _Type)
        {
            bool result = false;
            List<JsonCardModel> listInfo = GetNoOrderCards(_Type);
            for (int i = 0; i < listInfo.Count; i++)
            {
                JsonCardModel model = listInfo[i];
                if (model != null && model.CanUpgradeStar() && MonoSingleton<QGuideManager>.Instance.IsSeeCard(model.GetTid()))//这张卡是否看过 有的话才展示
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Owned cards matching the type are added first, and their keys are recorded in sortL.
        /// Then each card-item good is turned into a card tid by subtracting CardItemAdd from its
        /// Tid. A good with Tid T maps to card T − CardItemAdd, which is added as a new level-0
        /// JsonCardModel only if it matches the type and that card is not already owned.
        /// </summary>
        static List<JsonCardModel> GetNoOrderCards(int _Type)
        {
            GamePlayerMng playerMng = Singleton<GamePlayerMng>.Instance;
            List<JsonCardModel> list = new List<JsonCardModel>();
            List<int> sortL = new List<int>();

            foreach (var item in playerMng.model.Cards)
            {
                if (item.Value.IsBelongType(_Type))
                {
                    list.Add(playerMng.model.Cards[item.Key]);
                    sortL.Add(item.Key);
                }
            }

            foreach (var item in playerMng.model.Items)
            {
                if (item.Value.GetGoodType() == eGoodType.CardItem)
                {
                    int tid = item.Value.Tid - TplCard.CardItemAdd;
                    TplCard tplCard = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, tid) as TplCard;
                    if (tplCard.IsBelongType(_Type) && !sortL.Contains(tid))
                    {
                        list.Add(new JsonCardModel(tid, 0));
                    }
                }
            }

            return list;
        }

        //得到排序好的 石碑上的卡牌
        static List<JsonCardModel> GetShiBeiCards(eCardFaction _Type)
        {
            List<JsonCardModel> listInfo = GetNoOrderCards((int)_Type);
            List<JsonCardModel> listPuls = new List<JsonCardModel>();
            List<JsonCardModel> listMins = new List<JsonCardModel>();
            //listA B 条件1.是否可以升级 是排列在前面，否则在后
            for (int i = 0; i < listInfo.Count; i++)
            {
                if(listInfo[i].CanUpgradeStar())
                {
                    listPuls.Add(listInfo[i]);
                }
                else
                {
                    listMins.Add(listInfo[i]);
                }
            }
            listPuls.Sort(CardOrder);
            listMins.Sort(CardOrder);
            //将listB添加到listA后面
            listInfo.Clear();
            listInfo.AddRange(listPuls);
            listInfo.AddRange(listMins);

            return listInfo;
        }

        /// <summary>
        /// Seen cards sort before unseen ones. Next, cards the player does not own come before
        /// owned ones, because false compares below true. Then higher quality comes first, and
        /// finally lower tid. For example, two seen, unowned cards of equal quality with tids 5 and
        /// 9 order as 5, 9.
        /// </summary>
        static int CardOrder(JsonCardModel _X,JsonCardModel _Y)
        {
            GamePlayerMng playerMng = Singleton<GamePlayerMng>.Instance;
            QGuideManager guideMng = MonoSingleton<QGuideManager>.Instance;
            int tidA = _X.GetTid();
            int tidB = _Y.GetTid();

            bool haveA = guideMng.IsSeeCard(tidA);
            bool haveB = guideMng.IsSeeCard(tidB);
            int order = haveB.CompareTo(haveA);
            if(order == 0)
            {
                haveA = playerMng.IsHaveCard(tidA);
                haveB = playerMng.IsHaveCard(tidB);

                order = haveA.CompareTo(haveB);
                if(order == 0)
                {
                    order = _Y.GetQuality().CompareTo(_X.GetQuality());
                    if (order == 0)
                    {
                        order = tidA.CompareTo(tidB);
                    }
                }
            }
            return order;
        }
	}
}
