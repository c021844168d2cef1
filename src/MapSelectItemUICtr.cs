/*
 * Shows one selectable map reward entry and a bottom button. The entry can be a card, a piece of
 * equipment, a food or another effect, and the button shows either a price or a plain label.
 * Callers run Init once to bind the child widgets, then one of the ShowInfo overloads to fill the
 * entry. They may also register a normal callback or a shop callback, which the bottom button
 * fires with the stored data. Pressing on the entry opens a detail view for the model that
 * ShowInfo stored in info.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace JiangHu
{
    public class MapSelectItemUICtr : QUIBase,IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Set only by the four-argument ShowInfo and passed back through the shop callback.
        /// </summary>
        eMapEventEffectType type;
        /// <summary>
        /// Slot position returned to the shop callback; the card-and-actor ShowInfo resets it to 0.
        /// </summary>
        int index;
        Image imgYuan, imgFang, imgInfo,imgPrice,imgBgIndex;
        Image imgEquipHave;
        Text texDesc, texPrice;
        GameObject goOther;
        CardUICtr goCard;
        Button btnBottom;

        /// <summary>
        /// Both callbacks can be registered at once. BtnUseClick fires each non-null one, the
        /// normal callback first.
        /// </summary>
        Action<MapEventSelectData> delSure;
        Action<eMapEventEffectType,int, MapEventSelectData> delShopSure;
        MapEventSelectData data;
        /// <summary>
        /// Model behind the display (CardModel, EquipModel or Food), read by BtnLockClick. ShowInfo
        /// resets it to null, and it stays null for plain effects.
        /// </summary>
        object info;
        
        /// <summary>
        /// Must run before any other method, because they all use these widget references.
        /// </summary>
        public void Init()
        {
            imgYuan = GetImg("ImgYuan");
            imgFang= GetImg("ImgFang");
            imgInfo= GetImg("ImgInfo");
            imgPrice = GetImg("imgUsePrice");
            imgBgIndex = GetImg("imgBgIndex");
            imgEquipHave= GetImg("imgEquipHave");
            texDesc = GetTex("TexDesc");
            goOther = GetGo("Other");
            goCard = GetGo<CardUICtr>("MapCard");
            btnBottom = InitBtnHaveSound("Bottom", BtnUseClick);
            texPrice = GetTex("TexUsePrice");
            goCard.Init();
        }

        public void ShowOrHideBottom(bool _Value)
        {
            btnBottom.gameObject.SetActive(_Value);
        }

        public void SetBottomClickinfoNormal(Action<MapEventSelectData> _DelSureSelect)
        {
            ShowOrHideBottom(true);
            delSure = _DelSureSelect;
        }

        public void SetBottomClickinfoShop(Action<eMapEventEffectType,int,MapEventSelectData> _DelSureSelect)
        {
            ShowOrHideBottom(true);
            delShopSure = _DelSureSelect;
        }

        /// <summary>
        /// Always sets the btnBlue sprite. If _Have is false, a no-color material greys the button;
        /// if true, the material is cleared.
        /// </summary>
        public void SetHeTongNoClick(bool _Have)
        {
            btnBottom.image.sprite = QLoad.LoadSprite(eABType.CommonSprite, "btnBlue");
            btnBottom.image.material = _Have ? null : MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
        }

        /// <summary>
        /// Resets index, info, background shape and the owned-equipment marker first, so a reused
        /// item keeps nothing from the previous entry.
        /// </summary>
        public void ShowInfo(int _Index, MapEventSelectData _SelectData, Func<MapEventSelectData, int> _DelGetPrice = null)
        {
            index = _Index;
            info = null;
            gameObject.SetActive(true);
            ShowFangBg(false);
            data = _SelectData;
            imgEquipHave.gameObject.SetActive(false);
            var _Type = _SelectData.EffectType;
            if (_Type == eMapEventEffectType.ConCard)
            {
                var _Card = Singleton<CardLoadMng>.Instance.SpawnCard(_SelectData.EffectIdOrPower);
                goOther.SetActive(false);
                info = _Card;
                goCard.ShowInfo(_Card);
            }
            else
            {
                int _BgIndex = 1;
                // The sprite name defaults to the effect type's enum name. Lan instead picks
                // HeroMp or HeroAp from the player's faction.
                var _HeroFaction = _SelectData.EffectType.ToString();
                if (_Type == eMapEventEffectType.Lan)
                {
                    var _Mp = Singleton<DreamPlayerMng>.Instance.GetIsMpFaction();
                    _HeroFaction = _Mp ? "HeroMp" : "HeroAp";
                }
                
                
                // Looks in the common bundle first and falls back to DreamSprite when nothing is
                // found.
                Sprite _Spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _HeroFaction);
                if (_Spr == null)
                {
                    _Spr = QLoad.LoadSprite(eABType.DreamSprite, _HeroFaction);
                }
                var _Str = QLangeage.TransMapEventDataToStr(_SelectData);
                // Equipment replaces the icon and switches to the square background with its
                // quality index. It shows the owned marker if the player has that id, and appends
                // the quality-coloured name plus a suit line such as "Name(2/4)", meaning owned
                // suit pieces over the suit's effect count.
                if (_Type == eMapEventEffectType.AddEquip)
                {
                    var _Id = _SelectData.EffectIdOrPower;
                    var _Equip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(_Id);
                    if (_Equip != null)
                    {
                        _Equip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(_Id);
                        _Spr = _Equip.GetIcon();
                        _BgIndex = _Equip.GetBgIndex();
                        ShowFangBg(true);
                        info = _Equip;
                        var _PlayerEquip = Singleton<DreamPlayerMng>.Instance.GetEquip(_Id);
                        imgEquipHave.gameObject.SetActive(_PlayerEquip != null);

                        var _Suit = _Equip.GetSuit();
                        int _Count = Singleton<DreamPlayerMng>.Instance.HaveSuitCount(_Suit.id);
                        _Str += QLangeage.AddQuaColor(_Equip.GetGoodName(), _Equip.GetGoodQuality());
                        _Str += $"\r\n{_Suit.GetName()}({_Count}/{_Suit.GetEffectCount()})";
                    }
                }
                else if (_Type == eMapEventEffectType.AddFood)
                {
                    var _Food = Singleton<MapFoodGenMng>.Instance.GetFood(_SelectData.EffectIdOrPower);
                    _Spr = SpriteGetTool.GetItemSpr(_Food.Id);
                    _Str = "食物: +" + _Food.Power;
                    info = _Food;
                }
                // A non-empty TexDesc overrides all text built above; for example,
                // MapEventCorpseUICtr sets the food and gold texts this way.
                if (!string.IsNullOrEmpty(_SelectData.TexDesc))
                {
                    _Str = _SelectData.TexDesc;
                }
                texDesc.text = _Str;
                goCard.HideInfo();
                goOther.SetActive(true);
                imgInfo.sprite = _Spr;
                imgInfo.SetNativeSize();
                if (imgBgIndex != null)
                {
                    // _BgIndex stays 1 unless equipment supplied its own quality index.
                    imgBgIndex.sprite = SpriteGetTool.GetFiveQuaBgSpr(_BgIndex);
                }
            }
            
            ShowUseInfo(_DelGetPrice, data.UseType);
        }

        /// <summary>
        /// Card display bound to a battle actor. No price delegate is passed, so the button shows
        /// the select label or BtnDesc.
        /// </summary>
        public void ShowInfo(int _CardId, BattleActorCtr _Actor)
        {
            index = 0;
            data = new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, _CardId);
            info = Singleton<CardLoadMng>.Instance.SpawnCard(_CardId);
            gameObject.SetActive(true);
            ShowFangBg(false);
            goOther.SetActive(false);
            goCard.ShowInfo(info as CardModel, _Actor);
            ShowUseInfo();
        }

        public void ShowInfo(eMapEventEffectType _Type,int _Index,MapEventSelectData _SelectData,Func<MapEventSelectData, int> _DelGetPrice)
        {
            type = _Type;
            ShowInfo(_Index, _SelectData, _DelGetPrice);
        }

        /// <summary>
        /// Shows only a sprite with empty text. The stored data, info and button display are left
        /// as they were.
        /// </summary>
        public void ShowInfo(Sprite _Spr)
        {
            goCard.HideInfo();
            goOther.SetActive(true);
            imgInfo.sprite = _Spr;
            imgInfo.SetNativeSize();
            texDesc.text = string.Empty;
        }

        public void HideInfo()
        {
            gameObject.SetActive(false);
        }

        void ShowUseInfo(Func<MapEventSelectData, int> _DelGetPrice = null, eMapEventUseType _UseType = eMapEventUseType.None)
        {
            // A missing delegate counts as price 0, and price 0 forces None, so free entries show
            // a label instead of a price. Example: UseType Gold with a delegate returning 30 shows
            // the Gold icon and "30".
            var _Num = _DelGetPrice == null ? 0 : _DelGetPrice(data);
            if (_Num == 0)
            {
                _UseType = eMapEventUseType.None;
            }
            if (_UseType != eMapEventUseType.None)
            {
                var _UseStr = string.Empty;
                // Any non-None use type other than Food or Gold leaves the sprite name empty.
                if (_UseType == eMapEventUseType.Food)
                {
                    _UseStr = "OpFoodPower";
                }
                else if (_UseType == eMapEventUseType.Gold)
                {
                    _UseStr = "Gold";
                }
                imgPrice.gameObject.SetActive(true);
                var _Spr = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, _UseStr.ToString());
                imgPrice.sprite = _Spr;
                imgPrice.SetNativeSize();
                // The price text and the label text load different fonts, chosen by the LoadFont
                // flag.
                texPrice.font = QLoad.LoadFont(true);
                texPrice.text = _Num.ToString();
            }
            else
            {
                imgPrice.gameObject.SetActive(false);
                texPrice.font = QLoad.LoadFont(false);
                string _Str = "选 择";
                // A non-empty BtnDesc replaces the default label.
                if (!string.IsNullOrEmpty(data.BtnDesc))
                {
                    _Str = data.BtnDesc;
                }
                texPrice.text = _Str;
            }
        }

        void ShowFangBg(bool _Fang)
        {
            // The square and round backgrounds are exclusive: exactly one of them is active.
            imgFang.gameObject.SetActive(_Fang); imgYuan.gameObject.SetActive(!_Fang);
        }

        void BtnUseClick()
        {
            delSure?.Invoke(data);
            delShopSure?.Invoke(type,index, data);
        }

        /// <summary>
        /// Equipment and food both open in EquipItemUIMng, food through its model field. Cards open
        /// in BattleCardInfoUICtr with a null second argument.
        /// </summary>
        void BtnLockClick()
        {
            if (info != null)
            {
                if (info is EquipModel)
                {
                    Singleton<EquipItemUIMng>.Instance.ShowInfo(info as EquipModel);
                }
                else if (info is CardModel)
                {
                    var _Model = info as CardModel;
                    BattleCardInfoUICtr.ShowInfo(_Model, null);
                }
                else if (info is Food)
                {
                    var _Food = info as Food;
                    Singleton<EquipItemUIMng>.Instance.ShowInfo(_Food.model);
                }
            }
        }


        /// <summary>
        /// Left empty but required by IPointerUpHandler; details open on press, not on release.
        /// </summary>
        public void OnPointerUp(PointerEventData eventData)
        {

        }

        public void OnPointerDown(PointerEventData eventData)
        {
            BtnLockClick();
        }
    }
}
