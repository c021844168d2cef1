/*
 * Drives one item slot widget: Init finds its child controls once and stores a click callback,
 * ShowInfo fills icon, quality background, count text and one of three panels (normal, hero, card)
 * for any IGoodUI, and RemoveGood clears it again. ScrollCellInit takes either a list of item
 * models or a list of slot ids with a callback and optional scale, and ScrollCellIndex then shows
 * the entry at a row index, resolving slot ids through GamePlayerMng. The static NormalShowInfo
 * helpers open the shared detail popup for a good and add a type-specific button leading to card,
 * hero or weapon details.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace JiangHu
{
    /// <summary>
    /// 道具管理
    /// </summary>
    public class GoodUICtr : QUIBase
    {
        /// <summary>
        /// None hides all three panels; the other values pick which single panel ShowGo activates.
        /// </summary>
        public enum eShowGoodType
        {
            None,
            Normal,
            Hero,
            Card
        }

        private Button btnBg;
        private Image imgIcon;
        private Text texCount;
        private Text texGoodName;

        private Action<GoodUICtr> del;
        
        /// <summary>
        /// The good currently shown; null marks an empty slot, which HaveGood and ShowGoodName
        /// test.
        /// </summary>
        public IGoodUI info { get; private set; }

        /// <summary>
        /// Set only from robotIndexs in ScrollCellIndex and reset to -1 by RemoveGood; ShowInfo
        /// leaves it untouched, so a cell later shown from a list keeps its old id.
        /// </summary>
        public int curSlotId { get; private set; }
        
        private GameObject goNormal;
        private GameObject goCard;

        private Image imgCardInfo;
        private Image imgCardBg;
        private Image imgCardItem;

        private GameObject goHero;
        private Image imgHeroItem;
        private Image imgHero;

        private List<Graphic> listInfo;

        /// <summary>
        /// ScrollCellInit fills one of these two, and ScrollCellIndex reads list first, falling
        /// back to robotIndexs.
        /// </summary>
        private List<JsonItemModel> list;
        private List<int> robotIndexs;

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="_Click"></param>
        public void Init(Action<GoodUICtr> _Click = null)
        {
            this.del = _Click;

            // btnBg doubles as the already-initialised marker, so the lookups run once and later
            // calls only replace the callback.
            if (btnBg == null)
            {
                btnBg = InitBtnHaveSound("imgBg", BtnClick);
                imgIcon = GetImg("ImgInfo");
                texCount = GetTex("TexCount");
                texGoodName = GetTex("texGoodName");
                goCard = GetGo("goCard");
                imgCardInfo = GetImg("imgCardInfo");
                imgCardBg = GetImg("imgCardBgInfo");
                imgCardItem = GetImg("imgCardItem");
                goNormal = GetGo("goNormal");
                goHero = GetGo("goHero");
                imgHero = GetImg("ImgHeroInfo");
                imgHeroItem = GetImg("goHeroItem");
                
                // Starts on background index 1 with every panel hidden until ShowInfo picks one.
                ShowBgIndex(1);
                ShowGo(eShowGoodType.None);

                listInfo = new List<Graphic>();
                // listInfo is gathered once here and is what DoFade tweens, so DoFade needs Init
                // to have run first.
                QExtend.GetGraphics(this.transform, listInfo);
            }
        }

        /// <summary>
        /// 显示物品名称
        /// </summary>
        public void ShowGoodName(bool _Value = true)
        {
            // The name text only refreshes when info is set, but the toggle below always runs and
            // needs texGoodName found by Init.
            if (texGoodName != null && info != null)
            {
                texGoodName.text = info.GetGoodName();
            }
            texGoodName.gameObject.SetActive(_Value);
        }
        
        /// <summary>
        /// 显示物品信息
        /// </summary>
        public void ShowInfo(IGoodUI _Good, int _Count = -1)
        {
            this.info = _Good;

            // Shows the widget first, so ShowInfo after RemoveGood(true) brings the slot back.
            this.ShowHide(true);

            // 得到头像
            var iconSpr = _Good.GetHeroIcon();
            var bgIndex = _Good.GetBgIndex();

            // ShowNormal always switches to the normal panel; the hero and card branches below
            // override that choice.
            ShowNormal(iconSpr);
            ShowBgIndex(bgIndex);

            // 数量显示
            var itemNum = _Good.GetGoodNum();
            // -1 means use the good's own text; a _Count of 5 replaces it with "5".
            if (_Count != -1)
            {
                itemNum = _Count.ToString();
            }
            texCount.text = itemNum;

            var newTempCount = 0;
            // The parse result only picks a font: "12" gets the numeric one, while a name such as
            // EquipModel.GetGoodNum returns gets the other.
            var isSuccess = int.TryParse(itemNum, out newTempCount);
            texCount.font = QLoad.LoadFont(isSuccess);

            var item = _Good as JsonItemModel;
            if (item != null)
            {
                var goodType = item.GetGoodType();
                if (goodType == eGoodType.HeroItem || goodType == eGoodType.Hero)
                {
                    ShowTplHero(item.GetTplHero());
                    // This must follow ShowTplHero, which hides imgHeroItem; only HeroItem turns
                    // it back on.
                    imgHeroItem.gameObject.SetActive(goodType == eGoodType.HeroItem);
                }
                else if (goodType == eGoodType.Card || goodType == eGoodType.CardItem)
                {
                    ShowTplCard(item.GetTplCard());
                    imgCardItem.gameObject.SetActive(goodType == eGoodType.CardItem);
                }

                // Count is hidden for Hero, Card and RobotEquip and shown for every other item
                // type; goods that are not JsonItemModel keep whatever visibility the label had.
                var isHeroCard =
                    goodType == eGoodType.Hero ||
                    goodType == eGoodType.Card ||
                    goodType == eGoodType.RobotEquip;
                ShowOrHideCount(!isHeroCard);
            }
            else
            {
                // Each helper acts only when its own cast succeeds; if none does, the normal panel
                // from ShowNormal stays.
                ShowTplHero(_Good);
                ShowTplCard(_Good);
                ShowTplRobotEquip(_Good);
            }
        }

        public void SetTexColor(Color _Color)
        {
            texCount.color = _Color;
        }

        /// <summary>
        /// 移除物品
        /// </summary>
        public void RemoveGood(bool _IsHide = true)
        {
            this.curSlotId = -1;
            this.info = null;

            texCount.text = string.Empty;

            // 隐藏掉
            goNormal.SetActive(false);
            if (goCard != null)
            {
                goCard.SetActive(false);
            }
            goHero.SetActive(false);

            // True hides the whole widget; false keeps it visible but empty.
            ShowHide(!_IsHide);
        }
        
        /// <summary>
        /// 有没有物品
        /// </summary>
        public bool HaveGood()
        {
            return this.info != null;
        }

        /// <summary>
        /// 显示和隐藏数量显示
        /// </summary>
        public void ShowOrHideCount(bool _Show)
        {
            this.texCount.gameObject.SetActive(_Show);
        }

        /// <summary>
        /// 显示或者隐藏
        /// </summary>
        public void ShowHide(bool _IsShow)
        {
            base.gameObject.SetActive(_IsShow);
        }

        public void DoFade(float _Fade, float _Timer)
        {
            for(int i = 0; i < listInfo.Count; ++i)
            {
                // Each graphic gets its own linear tween to _Fade over _Timer seconds.
                listInfo[i].DOFade(_Fade, _Timer).SetEase(Ease.Linear);
            }
        }

        /// <summary>
        /// 点击背景
        /// </summary>
        void BtnClick()
        {
            // Passes this widget so the callback can read info or curSlotId; NormalShowInfo fits
            // this signature and can serve as the callback.
            if (this.del != null)
            {
                this.del(this);
            }
        }

        void ScrollCellInit(object[] _Info)
        {
            // _Info[0] is a list of JsonItemModel or of slot ids, _Info[1] the click callback and
            // optional _Info[2] a boxed float scale; unboxing a double or int there throws
            // InvalidCastException.
            list = _Info[0] as List<JsonItemModel>;
            // If _Info[0] is neither list type both fields end up null and ScrollCellIndex shows
            // nothing.
            if (list == null)
            {
                robotIndexs = _Info[0] as List<int>;
            }

            var dele = _Info[1] as Action<GoodUICtr>;
            this.Init(dele);

            if(2 < _Info.Length)
            {
                var scale = (float)_Info[2];
                this.gameObject.transform.localScale = Vector3.one * scale;
            }
        }

        void ScrollCellIndex(int idx)
        {
            if(list != null)
            {
                // idx must be within the list; the indexer throws ArgumentOutOfRangeException
                // otherwise.
                var item = list[idx];

                ShowInfo(item);
            }
            else if(robotIndexs != null)
            {
                // The slot id is stored before the lookup so a later click can tell which
                // equipment slot was chosen.
                this.curSlotId = robotIndexs[idx];
                var equip = Singleton<GamePlayerMng>.Instance.GetRobotEquipBySlotId(this.curSlotId);
                
                ShowInfo(equip);
            }
        }

        /// <summary>
        /// 显示背景下标
        /// </summary>
        void ShowBgIndex(int _Index)
        {
            btnBg.image.sprite = SpriteGetTool.GetFiveQuaBgSpr(_Index);
        }

        void ShowTplHero(IGoodUI _Good)
        {
            var tplHero = _Good as TplHero;
            if (tplHero != null)
            {
                ShowGo(eShowGoodType.Hero);

                imgHero.sprite = tplHero.GetHeroIcon();
                imgHeroItem.sprite = tplHero.GetHeroMaskBg();
                // Hidden here; ShowInfo turns it back on afterwards for HeroItem goods.
                imgHeroItem.gameObject.SetActive(false);
            }
        }

        void ShowTplCard(IGoodUI _Good)
        {
            var tplCard = _Good as TplCard;
            if (tplCard != null)
            {
                ShowGo(eShowGoodType.Card);

                var cardSpr = tplCard.GetCardIcon();
                // GetCardIcon's result needs at least two entries: index 0 goes to imgCardInfo and
                // index 1 to imgCardBg.
                this.imgCardInfo.sprite = cardSpr[0];
                this.imgCardBg.sprite = cardSpr[1];
                this.imgCardBg.SetNativeSize();
                this.imgCardInfo.SetNativeSize();
                this.imgCardItem.gameObject.SetActive(false);
            }
        }

        void ShowTplRobotEquip(IGoodUI _Good)
        {
            var jsonEquip = _Good as JsonEquipModel;
            if(jsonEquip != null)
            {
                ShowGo(eShowGoodType.Normal);
            }
        }

        /// <summary>
        /// 显示默认物品
        /// </summary>
        void ShowNormal(Sprite _Spr)
        {
            ShowGo(eShowGoodType.Normal);

            // A null sprite leaves imgIcon with whatever it showed before.
            if (_Spr != null)
            {
                // 物品图标
                this.imgIcon.sprite = _Spr;
                this.imgIcon.SetNativeSize();
            }
        }

        /// <summary>
        /// 显示不同类型的物品
        /// </summary>
        void ShowGo(eShowGoodType _GoodType)
        {
            this.goNormal.SetActive(_GoodType == eShowGoodType.Normal);
            this.goHero.SetActive(_GoodType == eShowGoodType.Hero);
            if (this.goCard != null)
            {
                this.goCard.SetActive(_GoodType == eShowGoodType.Card);
            }
        }

        public static void NormalShowInfo(GoodUICtr _Info)
        {
            NormalShowInfoByItem(_Info.info);
        }

        public static void NormalShowInfoByItem(IGoodUI good)
        {
            // Only the first successful cast in this order is used; a null good or one matching
            // none of the four opens nothing.
            var item = good as JsonItemModel;
            var jsonMapItem = good as JsonMapModel;
            var weaponItem = good as JsonWeaponModel;
            var jsonEquipItem = good as JsonEquipModel;

            if (item != null)
            {
                var itemUI = Singleton<EquipItemUIMng>.Instance.ShowInfo(item);
                var goodType = item.GetGoodType();
                if (goodType == eGoodType.CardItem || goodType == eGoodType.Card)
                {
                    if (item.GetTplCard() != null)
                    {
                        itemUI.SetClickInfo("卡牌详情", () =>
                        {
                            // The card id is read when the button is pressed, whereas the hero and
                            // weapon ids below are read while the popup is set up.
                            var cardId = item.GetTplCard().id;
                            var card = Singleton<CardLoadMng>.Instance.GetCard(cardId);
                            BattleCardInfoUICtr.ShowInfo(card, null, 0, false);
                        }, false, null, null, true);
                    }
                }
                else if (goodType == eGoodType.HeroItem || goodType == eGoodType.Hero)
                {
                    if (item.GetTplHero() != null)
                    {
                        var heroId = item.GetTplHero().id;
                        itemUI.SetClickInfo("武侠详情", () =>
                        {
                            GameHeroInfoUICtr.ShowHero(heroId, false);
                        }, false, null, null, true);
                    }
                }
                else if (goodType == eGoodType.WeaponItem)
                {
                    if (item.GetTplWeapon() != null)
                    {
                        var weaponId = item.GetTplWeapon().id;
                        var weapon = Singleton<GamePlayerMng>.Instance.GetWeapon(weaponId);
                        // The weapon button is added only when GamePlayerMng returns a weapon for
                        // this id.
                        if (weapon != null)
                        {
                            itemUI.SetClickInfo("神兵详细", () =>
                            {
                                GameWeaponInfoUICtr.ShowInfo(weapon);
                            }, false, null, null, true);
                        }
                    }
                }
            }
            else if (jsonMapItem != null)
            {
                Singleton<EquipItemUIMng>.Instance.ShowInfo(jsonMapItem);
            }
            else if (weaponItem != null)
            {
                Singleton<EquipItemUIMng>.Instance.ShowInfo(weaponItem);
            }
            else if (jsonEquipItem != null)
            {
                Singleton<EquipItemUIMng>.Instance.ShowInfo(jsonEquipItem);
            }
        }
    }
}
