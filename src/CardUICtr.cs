/*
 * Draws one card face. Init finds the child widgets and loads the side-entry prefab, and it must
 * run before any display call. ShowInfo then stores the card and optional actor and refreshes, in
 * order, the cost, a pooled list of side entries, the glow, the star row, the type and name text,
 * and the artwork. Several refresh steps read the stored card and actor fields rather than their
 * arguments, so ShowInfo sets those fields first. Clicking the info button runs the callback given
 * to SetClickInfo if there is one, and otherwise opens the card detail panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
namespace JiangHu
{
    public class CardUICtr:QUIBase
    {
        /// <summary>
        /// Shared scale for a card at rest, 0.6; Exit restores the same factor.
        /// </summary>
        public static float NomralScale = 0.6f;

        protected Image imgPrice;//技能栏位
        protected Image imgTop, imgBottom;//光背景
        protected Text texPrice, texType, texName;
        protected Image imgStar1, imgStar2, imgStar3;
        protected BattleActorCtr actor;
        protected Action<CardUICtr> delClick;
        protected JsonCardModel card;
        protected Image imgBg, imgInfo, imgHaveLevel;
        protected RectTransform rightParent;

        private GameObject rightPrefab;
        /// <summary>
        /// Pool of side entries that UpdateLeftInfo grows but never shrinks; spare entries are
        /// hidden, not destroyed.
        /// </summary>
        private List<CardRightItemUICtr> rightItemList;
        public CardUICtr() { }

        public BattleActorCtr Actor
        {
            get
            {
                return actor;
            }
        }

        public JsonCardModel Card
        {
            get
            {
                return card;
            }
        }

        public virtual void Init()
        {
            // Creates the pool and resolves every widget by child name. The level marker is
            // optional and starts hidden when present.
            rightItemList = new List<CardRightItemUICtr>();
            rightPrefab = QLoad.LoadGo(eABType.DreamAndGamePrefab, "CardRightItem");
            rightParent = GetGo("right").transform as RectTransform;
            imgPrice = GetImg("ImgPrice");
            imgTop = GetImg("ImgTop");
            imgBottom = GetImg("ImgBottom");
            texPrice = GetTex("TexPrice");
            texType = GetTex("TexType");
            texName = GetTex("TexName");
            imgHaveLevel = GetImg("imgHaveLevel");
            imgStar1 = GetImg("imgStar1");
            imgStar2 = GetImg("imgStar2");
            imgStar3 = GetImg("imgStar3");
            imgInfo = GetImg("Img_icon");
            InitBtnHaveSound("btnInfo", BtnClick);
            imgBg = GetImg("btnInfo");
            if (imgHaveLevel != null)
                imgHaveLevel.enabled = false;
        }

        public virtual void Exit()
        {
            // Dropping the callback makes a reused card open the detail panel on click until a new
            // callback is set; actor is kept.
            delClick = null;
            card = null;
            transform.localScale = Vector3.one * 0.6f;
        }

        /// <summary>
        /// 设置点击操作
        /// </summary>
        public void SetClickInfo(Action<CardUICtr> _Del = null)
        {
            delClick = _Del;
        }

        public virtual void ShowInfo(JsonCardModel _Card, BattleActorCtr _Actor = null)
        {
            gameObject.SetActive(true);
            // Fields are assigned before the update calls because UpdateLeftInfo and UpdateType
            // read actor and card from the fields.
            card = _Card;
            actor = _Actor;
            UpdateUse(card, actor);
            UpdateLeftInfo();
            UpdateGuang(card.GetKuangImg());
            UpdateQuaStar(card.GetQuality(), card.GetStar());
            UpdateType(card);
            UpdateCardBg(card.GetCardImg());
        }

        public void SetPriceColor(string _Color)
        {
            texPrice.color = _Color.HexToColor();
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// 更新卡背景
        /// </summary>
        private void UpdateCardBg(Sprite[] _Bg)
        {
            // Expects at least two sprites: index 0 is the icon and index 1 the button background,
            // each resized to its sprite's native size.
            imgInfo.sprite = _Bg[0];
            imgBg.sprite = _Bg[1];
            imgInfo.SetNativeSize();
            imgBg.SetNativeSize();
            gameObject.SetActive(true);
        }

        /// <summary>
        /// 展示UI
        /// </summary>
        public virtual void UpdateUIInfo() { }

        /// <summary>
        /// 更新左部分
        /// </summary>
        protected virtual void UpdateLeftInfo()
        {
            // Reuses pooled entries by position. For example, with 2 pooled and 4 needed, two are
            // instantiated; with 5 pooled and 3 needed, entries 3 and 4 are hidden.
            var _dicInfo = JsonCardModel.GetLeftInfo(card, actor);
            //判断得到的数量
            var _allCount = _dicInfo.Count;
            var _haveCount = rightItemList.Count;
            if (_haveCount < _allCount)
            {
                //创建新的
                for (int i = _haveCount; i < _allCount; i++)
                {
                    var _item = UnityEngine.Object.Instantiate(rightPrefab, this.rightParent)
                        .GetComponent<CardRightItemUICtr>();
                    _item.Init();
                    rightItemList.Add(_item);
                }
            }
            else if (_allCount < _haveCount)
            {
                //关闭没用到的
                for (int i = _allCount; i < _haveCount; i++)
                {
                    rightItemList[i].HideInfo();
                }
            }

            //转化为list用index一样更新
            var _list = _dicInfo.Keys.ToList();
            for (int i = 0; i < _list.Count; i++)
            {
                var _type = _list[i];
                rightItemList[i].ShowInfo(_type, _dicInfo[_type]);
            }
            //重新布局
            LayoutRebuilder.ForceRebuildLayoutImmediate(rightParent);
        }

        /// <summary>
        /// 更新使用cost
        /// </summary>
        protected virtual void UpdateUse(JsonCardModel _Card, BattleActorCtr _Ctr)
        {
            // The cost is computed with the actor, so the same card can show different costs for
            // different actors.
            int _Value = _Card.GetUseValueHaveActor(_Ctr);
            // QiZong cards show the mp icon, and every other faction shows the ap icon.
            string _StrSpriteName = _Card.GetFaction() == eCardFaction.QiZong ? "useMp" : "useAp";
            // A cost of zero or less leaves the label blank. A card not yet seen shows "?"
            // instead, whatever its cost.
            string _Info = 0 < _Value ? _Value.ToString() : string.Empty;
            var _cardV = MonoSingleton<QGuideManager>.Instance.IsSeeCard(_Card.GetTid());
            if (!_cardV)
            {
                _Info = "?";
            }
            texPrice.text = _Info;
            imgPrice.sprite = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _StrSpriteName);
            imgPrice.SetNativeSize();
        }

        /// <summary>
        /// 更新光背景
        /// </summary>
        private void UpdateGuang(Sprite[] _Guang)
        {
            // Index 0 is the top glow and index 1 the bottom glow.
            imgTop.sprite = _Guang[0];
            imgBottom.sprite = _Guang[1];
        }

        protected void UpdateType(JsonCardModel _Card)
        {
            var _faction = _Card.GetFaction();
            string _Type = QLangeage.TranInfoToStr(_faction);
            var _type2 = _Card.GetSubType();
            // The subtype is appended only when it is neither All nor Null. For example, faction
            // text "A" and subtype "B" give "A-B"; with empty faction text, only "B".
            if (_type2 != eCardSubType.All && _type2 != eCardSubType.Null)
            {   //修改为从语言转换中获得
                if (!string.IsNullOrEmpty(_Type))
                {
                    _Type += "-";
                }
                _Type += QLangeage.TranInfoToStr(_type2);
            }
            // The actor's remove-type effect blanks the line and takes precedence over the card's
            // all-type effect, which replaces the line with the green "化形".
            var _IsRemoveType = actor != null && actor.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);
            if (_IsRemoveType)
            {
                _Type = string.Empty;
            }
            else if (_Card.HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType))
            {
                _Type = "化形".ChangeStrColor("#59E800FF");
            }
            texType.text = _Type;
            var _name = _Card.GetName();
            // Levelled names are tinted, and a temporary marker is appended for BoningUp. An
            // unseen card replaces the whole name with the placeholder.
            if (_Card.GetHaveLevel())
                _name = _name.ChangeStrColor("#1DF2C7FF");
            if (_Card.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp))
            {
                _name += "(临时)".ChangeStrColor("#59E800FF");
            }
            var _mod = MonoSingleton<QGuideManager>.Instance.IsSeeCard(_Card.GetTid());
            if (!_mod)
            {
                _name = TplCard.CardNoSee;
            }
            texName.text = _name;
            if (imgHaveLevel != null)
                imgHaveLevel.enabled = card.GetHaveLevel();
        }

        /// <summary>
        /// 更新稀有度
        /// </summary>
        public void UpdateQuaStar(int _Qua, int _Star)
        {
            // Only the top is clamped. For example, 5 stars becomes 3, and a star count of 0 or
            // below fills no slot, so all three get the empty sprite.
            if (3 < _Star)
            {
                _Star = 3;
            }
            var _StarSpr = SpriteGetTool.GetStarBgSprGouYu((eThreeQuationType)_Qua);
            Image _StarImage = null;
            // Slots fill from the right. With 2 stars, imgStar3 and imgStar2 get the quality
            // sprite and imgStar1 gets the empty one.
            for (int i = 0; i < _Star; i++)
            {
                _StarImage = GetStarImage(2 - i);
                _StarImage.sprite = _StarSpr;
                _StarImage.SetNativeSize();
            }
            for (int i = _Star; i < 3; i++)
            {
                _StarImage = GetStarImage(2 - i);
                _StarImage.sprite = SpriteGetTool.GetStarBgSprGouYu(eThreeQuationType.None);
                _StarImage.SetNativeSize();
            }
        }

        /// <summary>
        /// 通过index得到星星
        /// </summary>
        private Image GetStarImage(int _Index)
        {
            // Any index outside 0 to 2 yields null; UpdateQuaStar only passes 0 to 2.
            Image _Result = null;
            switch (_Index)
            {
                case 0:
                    _Result = imgStar1;
                    break;
                case 1:
                    _Result = imgStar2;
                    break;
                case 2:
                    _Result = imgStar3;
                    break;
                default:
                    break;
            }
            return _Result;
        }
        public void BtnClick()
        {
            // A set callback replaces the default action of opening the detail panel.
            if (delClick != null)
            {
                delClick(this);
            }
            else
            {
                BattleCardInfoUICtr.ShowInfo(card, actor);
            }
        }
    }
}
