/*
 * Runs a shop map event that offers cards, food and equipment for gold. On the first UpdateInfo
 * for an event that has no offers yet, it generates equipment, card and food offers, stores them
 * in eventData, and gives each current offer a random price factor in dicInfo. The tab buttons
 * call ShowInfo, which filters the current offers by type, may overwrite their ids from
 * eventData.dicIds, and passes them to UpdateSelectItem with GetShopPrice as the pricing function.
 * Buying goes through SelectClick, which takes gold first and only then applies the effect,
 * records the purchase and refreshes the tab.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventShopUICtr : MapEventUICtr
    {

        /// <summary>
        /// The Normal images mark the active tab and the Press images mark the inactive ones, and
        /// updateWordInfo switches between them.
        /// </summary>
        private Image _imgNormalCard;
        private Image _imgNormalFood;
        private Image _imgNormalEquip;

        private Image _imgPressCard;
        private Image _imgPressFood;
        private Image _imgPressEquip;

        /// <summary>
        /// Sets how many offers are shown per tab, and how many equipment and card offers are
        /// requested and food offers rolled when the stock is generated.
        /// </summary>
        private int showCount = 4;
        private GameObject goInfo;
        private GameObject goMove;

        /// <summary>
        /// Maps each generated offer to a random price factor; GetShopPrice reads it only for food
        /// offers, so every food offer it prices must have an entry here.
        /// </summary>
        private Dictionary<MapEventSelectData, float> dicInfo;
        /// <summary>
        /// Reused buffer that holds the offers of the tab currently shown; it is cleared and
        /// refilled on every ShowInfo.
        /// </summary>
        private List<MapEventSelectData> listTempInfo = new List<MapEventSelectData>();
        /// <summary>
        /// Fixed base price of the ticket item that CheckShopSpecial swaps in; it is still subject
        /// to the altar and affix factors in GetShopPrice.
        /// </summary>
        private int ruchangjuanPrice = 300;

        protected override TplMapEvent GetCurTpl(){
            return TplMapEvent.GetTpl(3);
        }
        public override void Init()
        {
            goInfo = GetGo("goInfo");
            goMove = GetGo("goMove");
            base.Init();

            _imgNormalCard = GetImg("ImgNormalCard");
            _imgNormalFood = GetImg("ImgNormalFood");
            _imgNormalEquip = GetImg("ImgNormalEquip");

            _imgPressCard = GetImg("ImgPressCard");
            _imgPressFood = GetImg("ImgPressFood");
            _imgPressEquip = GetImg("ImgPressEquip");

            SetSelectItemCount(showCount, true);

            InitBtnHaveSound("BtnNo", BtnNoClick);
            InitBtnHaveSound("btnCard", BtnCardClick);
            InitBtnHaveSound("btnFood", BtnFoodClick);
            InitBtnHaveSound("btnEquip", BtnEquipClick);

            dicInfo = new Dictionary<MapEventSelectData, float>();
        }

        protected override GameObject GetGoInfo()
        {
            return goInfo;
        }

        protected override GameObject GetMoveGo()
        {
            return goMove;
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            MapItemPos trdPos = _Data.Pos;
            // Recreates the map in case UpdateInfo runs on an instance whose Init has not created
            // it.
            if (dicInfo == null)
            {
                dicInfo = new Dictionary<MapEventSelectData, float>();
            }
            // Stock is generated only when the event holds no offers, so reopening an event keeps
            // its earlier offers.
            if (eventData.ListAllSelectData.Count < 1)
            {
                DreamInfo info = MonoSingleton<DreamMapMng>.Instance.Info;
                MapEventSelectData select = null;
                List<int> equipIds = Singleton<MapEquipGenMng>.Instance.RangeEquip(showCount, random);
                for (int i = 0; i < equipIds.Count; i++)
                {
                    select = new MapEventSelectData().SetEffectType(eMapEventEffectType.AddEquip, equipIds[i]).SetUseInfo(eMapEventUseType.Gold, 0, 0);
                    eventData.AddSelect(select);
                }
                List<int> cardIds = Singleton<CardLoadMng>.Instance.SpawnShopCards(showCount, random);
                MonoSingleton<QGuideManager>.Instance.SeeCards(cardIds);
                for (int i = 0; i < cardIds.Count; i++)
                {
                    int cardId = cardIds[i];

                    select = new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, cardId).SetUseInfo(eMapEventUseType.Gold, 0, 0);
                    eventData.AddSelect(select);
                }
                for (int i = 0; i < showCount; i++)
                {
                    int foodId = Singleton<MapFoodGenMng>.Instance.RangeFood(random);
                    select = new MapEventSelectData().SetEffectType(eMapEventEffectType.AddFood, foodId).SetUseInfo(eMapEventUseType.Gold, 0, 0);
                    eventData.AddSelect(select);
                }

                // ListCurSelectData is read after this call to key the price factors, so this call
                // must come first.
                eventData.SetAllSelect();

                int count = eventData.ListCurSelectData.Count;
                for(int i = 0; i < count; i++)
                {
                    // Each offer gets a factor between 0.5 and 1.5, the bounds passed to
                    // QTool.RandomNext; a food item with base price 20 and factor 1.5 costs 30
                    // before discounts.
                    float r = QTool.RandomNext(random, 0.5f, 1.5f);
                    dicInfo.Add(eventData.ListCurSelectData[i], r);
                }
            }

            // The shop always opens on the card tab.
            BtnCardClick();
        }
        void BtnNoClick()
        {
            CloseSelf();
            eventData.SetState(eMapEventState.FinshSusCanClick);
            MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
        }

        void BtnCardClick()
        {
            ShowInfo(eMapEventEffectType.ConCard);
        }

        void BtnFoodClick()
        {
            ShowInfo(eMapEventEffectType.AddFood);
        }

        void BtnEquipClick()
        {
            ShowInfo(eMapEventEffectType.AddEquip);
        }

        void ShowInfo(eMapEventEffectType _Type)
        {
            // A ticket entry is shown on the card tab, so a refresh requested with the ticket type
            // is redirected to cards.
            if(eMapEventEffectType.ruchangquan == _Type)
            {
                _Type = eMapEventEffectType.ConCard;
            }
            listTempInfo.Clear();
            for (int i = 0; i < eventData.ListCurSelectData.Count; i++)
            {
                eMapEventEffectType type = eventData.ListCurSelectData[i].EffectType;
                // Under the card tab, entries already converted to the ticket type are kept
                // alongside the real cards.
                if (type == _Type ||
                    (_Type == eMapEventEffectType.ConCard && type == eMapEventEffectType.ruchangquan))
                {
                    listTempInfo.Add(eventData.ListCurSelectData[i]);
                }
            }
            // Stored ids for this type overwrite the ids of the first matching offers in order,
            // and the list is then cut to the number of stored ids; for example, four food offers
            // with three stored ids leave the first three, carrying those ids.
            if (eventData.dicIds != null && eventData.dicIds.ContainsKey(_Type))
            {
                List<int> ids = eventData.dicIds[_Type];
                int count = System.Math.Min(ids.Count, listTempInfo.Count);
                for (int i = 0; i < count; i++)
                {
                    listTempInfo[i].EffectIdOrPower = ids[i];
                }
                listTempInfo.RemoveRange(ids.Count, listTempInfo.Count - ids.Count);
            }
            // The ticket swap runs after the filtering and before rendering, so the converted
            // entry is priced and shown in this same pass.
            CheckShopSpecial(_Type);
            UpdateSelectItem(listTempInfo, _Type,GetShopPrice);
            updateWordInfo(_Type);
        }
        //shop ruchangquan
        void CheckShopSpecial(eMapEventEffectType _Type)
        {
            // Until the shop tutorial system is opened, the last card offer is turned into the
            // ticket item; the change is made on the shared offer object, so it stays converted in
            // eventData.
            if (_Type == eMapEventEffectType.ConCard &&
                !MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys(eTplType.Tutorial_Shop))
            {
                MapEventSelectData select = listTempInfo[listTempInfo.Count - 1];
                select.SetEffectType(eMapEventEffectType.ruchangquan)
                    .SetTexDescInfo("神秘的入场券")
                    .SetUseInfo(eMapEventUseType.Gold, 0, 0);
            }
        }
        void updateWordInfo(eMapEventEffectType _Type)
        {
            // Exactly one Normal image is active (the selected tab), and the Press images show on
            // the other two.
            _imgNormalCard.gameObject.SetActive(eMapEventEffectType.ConCard == _Type);
            _imgNormalFood.gameObject.SetActive(eMapEventEffectType.AddFood == _Type);
            _imgNormalEquip.gameObject.SetActive(eMapEventEffectType.AddEquip == _Type);
            
            _imgPressCard.gameObject.SetActive(!(eMapEventEffectType.ConCard == _Type));
            _imgPressFood.gameObject.SetActive(!(eMapEventEffectType.AddFood == _Type));
            _imgPressEquip.gameObject.SetActive(!(eMapEventEffectType.AddEquip == _Type));
        }

        protected override void SelectClick(eMapEventEffectType _Type,int _Index, MapEventSelectData _Data)
        {
            // Gold is deducted through OpGoldAnim before the effect is applied; a false result
            // means the purchase did not go through and only the not-enough-gold message is shown.
            int price = GetShopPrice(_Data);
            bool change = MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(-price, 2);
            if (change)
            {
                MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(_Data, (str) =>
                {
                    // The purchase is recorded, and the tab is refreshed only after the effect
                    // handler reports back through this callback.
                    eventData.ShopBuyInfo(_Type,_Index, _Data);
                    ShowInfo(_Data.EffectType);
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, str);

                    // These animations start from the extra equipment and extra card buttons.
                    MonoSingleton<DreamMapMng>.Instance.CheckAddItemAnim(btnExtraEquip.transform.position);
                    MonoSingleton<DreamMapMng>.Instance.CheckAddCardAnim(btnExtraCard.transform.position);
                }, null);
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_Gold) + QLangeage.GetStr(QLangeage.Common_NoEnough));
            }
        }
        /// <summary>
        /// The base price is chosen by offer type: a card uses its template price adjusted by the
        /// player manager, equipment uses its spawned template, food uses the item price times its
        /// dicInfo factor, the ticket uses ruchangjuanPrice, and any other type costs 0.
        /// </summary>
        int GetShopPrice(MapEventSelectData _Data)
        {
            int price = 0;
            if(_Data.EffectType == eMapEventEffectType.ConCard)
            {
                var tplCard = Singleton<CardLoadMng>.Instance.GetCard(_Data.EffectIdOrPower);
                price = tplCard.GetPrice();
                price = Singleton<GamePlayerMng>.Instance.GetCardRealPrice(tplCard, price);
            }else if(_Data.EffectType == eMapEventEffectType.AddEquip)
            {
                var tplEquip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(_Data.EffectIdOrPower);
                price = tplEquip.GetPrice();
            }else if(_Data.EffectType == eMapEventEffectType.AddFood)
            {
                var food = Singleton<MapFoodGenMng>.Instance.GetFood(_Data.EffectIdOrPower);
                if(food!=null)
                {
                    price = food.GetPrice();
                    // The cast truncates toward zero; base 25 with factor 1.2 gives 30.
                    price = (int)(price * dicInfo[_Data]);
                }
            }
            else if (_Data.EffectType == eMapEventEffectType.ruchangquan)
            {
                price = ruchangjuanPrice;
            }
            else
            {
                price = 0;
            }
            bool isHalf = IsHalf(_Data.EffectType);
            // With the ShopPrice8 altar effect, 30 becomes 24 before rounding by
            // QTool.FloatCelling.
            if (isHalf) price = QTool.FloatCelling( price * 0.8f);

            float afixValue = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(7);
            // Map affix 7 scales the price by one plus its value; an affix value of 0.5 turns 24
            // into 36.
            price = QTool.FloatCelling(price * (1 + afixValue));

            return price;
        }
        /// <summary>
        /// Returns true when the player's altar effect is ShopPrice8, which is what enables the 0.8
        /// factor.
        /// </summary>
        bool IsHalf(eMapEventEffectType _Now)
        {
            eMapEventEffectType type = Singleton<DreamPlayerMng>.Instance.GetAltarEffect();
            bool isHalf = type == eMapEventEffectType.ShopPrice8;
            return isHalf;
        }        
    }
}
