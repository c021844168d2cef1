/*
 * Runs the bag window, where five category buttons each load the player's goods of one kind into a
 * recycling vertical list. The first good of the chosen kind is shown in a left detail panel.
 * GameBagLeftUICtr owns that panel and shows one of its numbered sub-views per good, picked from
 * the good's type, with a countdown for treasure maps. On the first open the categories are tried
 * in a fixed order until one has goods. The use button sends a request from the detail panel, and
 * a successful UseItemRes makes the page call Enter again to reload the current category.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{

    /// <summary>
    /// 只处理childs里面对应的位置关系(不显示与隐藏)
    /// </summary>
    public class GamePageUICtr : QUIPanel
    {
        private GameBagLeftUICtr leftUICtr;
        private LoopVerticalScrollRect loop;
        private Button btnItem;
        private Button btnHero;
        private Button btnCard;
        private Button btnDrug;
        private Button btnAre;
        private Text texInfo;

        /// <summary>
        /// True only during the first-open cascade; each click handler clears it once a category
        /// with goods is found or the last category is reached.
        /// </summary>
        private bool isFirst;
        /// <summary>
        /// Zero until a category has been shown; UpdatePanel uses that to tell a first open from a
        /// refresh.
        /// </summary>
        private eBagType curType;
        private Button preBtn;

        public override void Init()
        {
            base.Init();
            InitSomeInfo();
            texInfo = GetTex("texNone");


            // Registered here and removed in End, so use results are handled only between those
            // two calls.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.UseItemRes, CallBackUseItem);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.UseItemRes, CallBackUseItem);
        }


        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            // Example: items and heroes are empty and cards exist. Item falls through to Hero,
            // Hero falls through to Card, and Card has goods and clears isFirst, so the card list
            // is shown.
            if (curType == 0)
            {
                isFirst = true;
                BtnItemClick();
            }
            else
            {
                // A refresh reuses the last button and category, so a successful use reloads the
                // list the player was viewing.
                ShowItemInfo(preBtn, curType);
            }
            // The empty text appears only when the whole bag holds no goods, whatever category is
            // selected.
            texInfo.gameObject.SetActive(!Singleton<GamePlayerMng>.Instance.GetHaveBagGood());
        }

        #region 主体

        private void InitSomeInfo()
        {
            leftUICtr = GetGo<GameBagLeftUICtr>("Left");

            btnItem = InitBtnHaveSound("BtnItem", BtnItemClick);
            btnHero = InitBtnHaveSound("BtnHero", BtnHeroClick);
            btnCard = InitBtnHaveSound("BtnCard", BtnCardClick);
            btnDrug = InitBtnHaveSound("BtnDrug", BtnDrugClick);
            btnAre = InitBtnHaveSound("BtnAre", BtnAreClick);

            InitBtnHaveSound("BtnClose", CloseSelf);

            leftUICtr.Init();

            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");
            loop.prefabSource.SetInfo(eABType.UnlessLoginPrefab, "GoodUICtr",5);
        }

        private bool ShowItemInfo(Button _Btn, eBagType _Type)
        {
            //预制所有的左侧图
            if (preBtn != null && preBtn != _Btn)
            {
                // The previous button goes back to the normal sprite unless it is the one being
                // pressed again.
                preBtn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnNormal");
                preBtn.image.SetNativeSize();
            }

            _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnPress");
            _Btn.image.SetNativeSize();
            preBtn = _Btn;
            curType = _Type;

            var goods = Singleton<GamePlayerMng>.Instance.GetGoods(_Type);
            // The list size is set before the cells are initialised and refilled from index 0, so
            // the list starts at the top with one cell per good.
            loop.totalCount = goods.Count;
            // A click on any cell routes back to BtnRightItemClick, which fills the left panel.
            loop.ScrollCellInitSendMessage(goods, new Action<GoodUICtr>(BtnRightItemClick), 1.1f);
            loop.RefillCells(0);

            var isHave = goods.Count > 0;
            // With goods, the first one is shown at once; with none, the left panel is hidden so
            // no earlier detail stays visible.
            if (isHave)
            {
                BtnRightItemClick(goods[0]);
            }
            else
            {
                leftUICtr.Hide();
            }

            // The return value drives the first-open cascade in the click handlers.
            return isHave;
        }

        /// <summary>
        /// 右测的button点击事件
        /// </summary>
        /// <param name="_Good"></param>
        private void BtnRightItemClick(GoodUICtr _Good)
        {
            // A cell whose info is not a JsonItemModel yields null here and is then ignored.
            var json = _Good.info as JsonItemModel;
            BtnRightItemClick(json);
        }

        private void BtnRightItemClick(JsonItemModel _Good)
        {
            if (_Good != null)
            {
                leftUICtr.ShowInfo(_Good);
            }
        }

        #endregion

        #region BtnClick

        private void BtnItemClick()
        {
            var isHave = ShowItemInfo(btnItem, eBagType.Item);
            // An empty category hands over to the next one only during the first open.
            if (isFirst && isHave == false)
            {
                BtnHeroClick();
            }
            else
            {
                isFirst = false;
            }
        }

        private void BtnHeroClick()
        {
            var isHave = ShowItemInfo(btnHero, eBagType.Hero);
            if (isFirst && isHave == false)
            {
                BtnCardClick();
            }
            else
            {
                isFirst = false;
            }
        }

        private void BtnCardClick()
        {
            var isHave = ShowItemInfo(btnCard, eBagType.Card);
            if (isFirst && isHave == false)
            {
                BtnDrugClick();
            }
            else
            {
                isFirst = false;
            }
        }

        private void BtnDrugClick()
        {
            var isHave = ShowItemInfo(btnDrug, eBagType.Drug);
            if (isFirst && isHave == false)
            {
                BtnAreClick();
            }
            else
            {
                isFirst = false;
            }
        }

        private void BtnAreClick()
        {
            // This is the last step of the cascade, so isFirst is cleared whether or not the
            // category has goods.
            ShowItemInfo(btnAre, eBagType.Weapon);
            isFirst = false;
        }

        #endregion

        private void CallBackUseItem(JToken _Token)
        {
            // Only a Result of 1 counts as success; any other value leaves the panel as it is.
            var res = (int)_Token["Result"] == 1;
            if (res)
            {
                // Enter with no arguments reruns UpdatePanel, which keeps the current category
                // because curType is no longer zero.
                Enter();
            }
        }
    }

    /// <summary>
    /// 只处理child里面的显示与隐藏
    /// </summary>
    public class GameBagLeftUICtr : QUIBase
    {
        /// <summary>
        /// 各编号对应的UI物体
        /// </summary>
        private EquipOneUICtr oneUICtr;

        private EquipTwoUICtr twoUICtr;
        private EquipThreeUICtr threeUICtr;
        private EquipFourUICtr fourUICtr;
        private EquipSixUICtr sixUICtr;
        private EquipSevenUICtr sevenUICtr;

        private Button btnUse;

        private JsonItemModel item;
        /// <summary>
        /// Countdown coroutine for a treasure map; it is null when none is running.
        /// </summary>
        private Coroutine cor;

        /// <summary>
        /// 通过Button选择左侧的UI
        /// </summary>
        public void Init()
        {
            btnUse = InitBtnHaveSound("btnUse", BtnUseClick);
            oneUICtr = transform.Find("One").GetComponent<EquipOneUICtr>();
            oneUICtr.Init();

            twoUICtr = transform.Find("Two").GetComponent<EquipTwoUICtr>();
            twoUICtr.Init();

            threeUICtr = transform.Find("Three").GetComponent<EquipThreeUICtr>();
            threeUICtr.Init();

            fourUICtr = transform.Find("Four").GetComponent<EquipFourUICtr>();
            fourUICtr.Init();

            sixUICtr = transform.Find("Six").GetComponent<EquipSixUICtr>();
            sixUICtr.Init();

            // The Seven child is optional; when it is absent, sevenUICtr stays null and ShowType
            // skips it.
            var seven = transform.Find("Seven");
            if (seven != null)
            {
                sevenUICtr = seven.GetComponent<EquipSevenUICtr>();
                sevenUICtr.Init();
            }
        }



        public void ShowInfo(JsonEquipModel _Item)
        {
            // Sub-view 7 is selected before it receives the equipment.
            ShowType(7);
            sevenUICtr.ShowInfo(_Item);
        }

        /// <summary>
        /// 根据物品的类型进行选择UI
        /// </summary>
        /// <param name="_Item"></param>
        public void ShowInfo(JsonItemModel _Item)
        {
            if (cor != null)
            {
                // Stops the countdown left from a previous treasure map so it cannot keep writing
                // into sub-view 4.
                StopCoroutine(cor);
            }
            item = _Item;
            //是否显示使用按钮
            if (btnUse != null)
            {
                // The use button appears only when the item template's canUse equals 1.
                btnUse.gameObject.SetActive(_Item.Tpl.canUse == 1);
            }
            var type = _Item.GetGoodType();
            // A type of zero is handled like a normal item. A type that matches no branch leaves
            // the sub-views as they were; only the use button changes.
            if (type == eGoodType.NormalItem || type == 0 || type == eGoodType.DreamItem)
            {
                ShowType(1);
                oneUICtr.UpdateOne(_Item.GetGoodName())
                    .UpdateTwo(_Item.GetDesc(), eFiveQuationType.None)
                    .UpdateGoodUI(_Item);

                var num = _Item.Num;
                // The count is shown only for stacks of two or more, so a single item hides it.
                oneUICtr.ShowOrHideCount(1 < num);
            }
            else if (type == eGoodType.Drug || type == eGoodType.WeaponItem
                     || type == eGoodType.HeroItem || type == eGoodType.Hero
                     || type == eGoodType.CardItem || type == eGoodType.Card
                     || type == eGoodType.Are)
            {
                ShowType(2);
                twoUICtr.UpdateGoodUI(_Item);
                twoUICtr.UpdateOne(_Item.GetGoodName())
                    .UpdateTwo("品质:" + QLangeage.TranFiveQuationTypeToStr(_Item.GetGoodQuality()), _Item.GetGoodQuality());
                twoUICtr.UpdateThree(_Item.GetDesc()).UpdateFour("幻境\r\n商城");
            }
            else if (type == eGoodType.DreamEquip)
            {
                ShowType(3);
                // Sub-view 3 receives the good cast to EquipModel, which is null when the good is
                // not one.
                var equp = _Item as EquipModel;
                threeUICtr.UpdtaeEquipModel(equp);
            }
            else if (type == eGoodType.TreasureMap)
            {
                var json = _Item as JsonMapModel;
                ShowType(4);
                fourUICtr.UpdateInfo(json);
                // The countdown starts from the map's Time value and is kept in cor so a later
                // selection can stop it.
                cor = StartCoroutine(ieAnim(json.Time));
            }
        }

        public void ShowInfo(GameHeroModel _Model)
        {
            ShowType(6);
            sixUICtr.ShowInfo(_Model);
        }

        public void ShowInfo(JsonWeaponModel _Weapon)
        {
            ShowType(6);
            sixUICtr.ShowInfo(_Weapon);
        }

        public void Hide()
        {
            ShowOrHide(false);
        }

        #region 各种显示与隐藏

        private void ShowOrHide(bool _Value)
        {
            gameObject.SetActive(_Value);
        }

        /// <summary>
        /// Indexes 1 to 7 show one sub-view and hide the rest. There is no sub-view 5, so 5 or any
        /// other value hides them all while still activating the panel.
        /// </summary>
        private void ShowType(int _Index)
        {
            ShowOrHide(true);
            oneUICtr.ShowOrHide(_Index == 1);
            twoUICtr.ShowOrHide(_Index == 2);
            threeUICtr.ShowOrHide(_Index == 3);
            fourUICtr.ShowOrHide(_Index == 4);
            sixUICtr.ShowOrHide(_Index == 6);
            if (sevenUICtr != null)
            {
                sevenUICtr.ShowOrHide(_Index == 7);
            }
        }

        #endregion

        private void BtnUseClick()
        {
            // Sends only the template id of the item shown last; the page's UseItemRes listener
            // refreshes the list on success.
            var req = new { Tid = item.Tid };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.UseItemReq, req);
        }

        /// <summary>
        /// 仅有美人图会走这里
        /// </summary>
        /// <param name="_Time"></param>
        /// <returns></returns>
        private IEnumerator ieAnim(long _Time)
        {
            // Waits one frame before reading the time.
            yield return 0;
            var time = QTool.TranTime(_Time);
            // Remaining time is the map time converted by QTool.TranTime minus the current time.
            // When it is already zero or negative, the loop is skipped and the text stays empty.
            var ts = time - QApp.GetNowTime(false);
            var timeSec = (int)ts.TotalSeconds;
            fourUICtr.UpdateFour(string.Empty);
            while (0 < timeSec)
            {
                // Example: 3725 seconds gives h = 1, m = (3725 - 3600) / 60 = 2, s = 3725 - 3600 -
                // 120 = 5.
                var h = timeSec / 3600;
                var m = (timeSec - h * 3600) / 60;
                var s = timeSec - 3600 * h - m * 60;

                // Each part is written as two digits, so the example reads 01:02:05 followed by
                // the disappear text. Hours of 100 or more still print in full, so 123 prints as
                // 123.
                var str = h / 10 + "" + h % 10 + ":" + m / 10 + "" + m % 10 + ":" + s / 10 + "" + s % 10 + "后消失";
                fourUICtr.UpdateFour(str);
                yield return new WaitForSeconds(1);

                // The count drops by one each second instead of being read again from the clock.
                timeSec--;
            }

            // At zero the text is cleared and cor is reset, so ShowInfo does not try to stop a
            // finished routine.
            fourUICtr.UpdateFour(string.Empty);
            cor = null;
        }
    }
}
