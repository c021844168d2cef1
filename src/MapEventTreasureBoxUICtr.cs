/*
 * Runs a treasure box map event with two options: open the box or walk past. Opening it rolls
 * reward slots, builds one reward per slot from six reward kinds, hides this panel and hands the
 * list to BattleFindCardUICtr, passing SelectInfoClick as the callback for the chosen reward.
 * Choosing a reward applies its effect and then leaves, and choosing nothing or walking past
 * leaves straight away; leaving finishes the event, closes the panel and notifies the map manager.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventTreasureBoxUICtr : MapEventUICtr
    {
        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl(1);
        }
        public override void Init()
        {
            base.Init();
            
            SetSelectItemCount(2, false);
        }
        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            // The option list is made visible again on every update, because opening a box hides
            // it.
            traAllItem.gameObject.SetActive(true);

            List<MapEventSelectData> listSel = new List<MapEventSelectData>()
            {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.kaibaoxiang).SetTexDescInfo(GetSelectDescInfo(1)),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(GetSelectDescInfo(2))
            };
            UpdateSelectItem(listSel);
        }
        protected override void SelectClick(MapEventSelectData _Data)
        {
            if(_Data.EffectType == eMapEventEffectType.kaibaoxiang)
            {
                List<MapEventSelectData> listSel = new List<MapEventSelectData>();
                DreamInfo info = MonoSingleton<DreamMapMng>.Instance.Info;

                float addChange = Singleton<GamePlayerMng>.Instance.GetEventAddOneRange(eMapEventType.TreasureBox);
                // Two rewards are rolled, or three when the player has a positive bonus chance for
                // treasure box events; for example, an addChange of 0.2 gives three.
                int count = 2;
                if(count < 4 && addChange > 0)
                {
                    count += 1;
                }
                int rangeIndexMax = 6;
                // Indexes are drawn below rangeIndexMax, using the event's firstIndex; each index
                // picks one of the six branches below.
                List<int> rangeIndexs = QTool.RangeInt(rangeIndexMax, count,random,data.EventData.firstIndex);

                for (int i = 0; i < rangeIndexs.Count; i++)
                {
                    int rIndex = rangeIndexs[i];
                    MapEventSelectData item = null;
                    if (0 == rIndex)
                    {
                        var equipId = Singleton<MapEquipGenMng>.Instance.RangeEquip(random);
                        item = new MapEventSelectData().SetEffectType(eMapEventEffectType.AddEquip, equipId);
                    }else if(1 == rIndex)
                    {
                        // The gold amount and food power are rolled with the bounds passed to
                        // random.Next and are also written into the display text.
                        var gold = random.Next(20, 41);
                        item = new MapEventSelectData().SetTexDescInfo("+金币" + gold).SetEffectType(eMapEventEffectType.Gold, gold);
                    }else if(2 == rIndex)
                    {
                        var foodPower = random.Next(2, 5);
                        item = new MapEventSelectData().SetTexDescInfo("+" + foodPower + "食物").SetEffectType(eMapEventEffectType.OpFoodPower, foodPower);
                    }else if(3 == rIndex)
                    {
                        item = new MapEventSelectData().SetEffectType(eMapEventEffectType.Lan, 1);
                    }else if(4 == rIndex)
                    {
                        // The value 10 pairs with the text about restoring ten percent of health.
                        item = new MapEventSelectData().SetTexDescInfo("恢复10%气血").SetEffectType(eMapEventEffectType.CurHp, 10);
                    }else if(5 == rIndex)
                    {
                        int cardIndex = Singleton<CardLoadMng>.Instance.SpawnCardRange(false, random, 0, 0f);
                        MonoSingleton<QGuideManager>.Instance.SeeCard(cardIndex);
                        item = new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, cardIndex);
                    }else
                    {
                        item = null;
                    }
                    
                    // A null entry is added for an unknown index, and SelectInfoClick treats a
                    // null choice as leaving without a reward.
                    listSel.Add(item);
                }
                
                // This panel is hidden while the reward view is shown, and UpdateInfo shows it
                // again.
                traAllItem.gameObject.SetActive(false);
                BattleFindCardUICtr.RealShowTreasureInfo(listSel, SelectInfoClick);
            }
            else if (_Data.EffectType == eMapEventEffectType.raoguoqu)
            {
                Leave();
            }
        }
        void Leave()
        {
            // The event state is set before the panel closes and the map manager is told that the
            // event has finished.
            eventData.FinshEvent(eMapEventState.FinshSusNoClick);
            CloseSelf();
            MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
        }
        void SelectInfoClick(MapEventSelectData _Data)
        {
            if (_Data == null)
            {
                Leave();
                return;
            }
            MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(_Data, (str) =>
            {
                // The player leaves before the reward message appears, so the message is shown
                // over the map.
                Leave();
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, str);
            }, null);
        }
    }
}
