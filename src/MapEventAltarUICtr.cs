/*
 * Runs the altar event, which offers a few rewards drawn from a fixed pool of eighteen effects.
 * Init builds the pool and four option slots. Each UpdateInfo decides how many rewards to draw,
 * picks pool indices with the panel's seeded random, and adds per-effect bonuses from the player
 * manager. Picking one hides the row, marks the event finished and applies the effect. The
 * effect's callback records its power area, closes the panel and ends the map event.
 */
namespace JiangHu {
    using System;
    using System.Collections.Generic;
    using UnityEngine;

    public class MapEventAltarUICtr : MapEventUICtr {
        
        /// <summary>
        /// Template pool that UpdateInfo draws from. The last six entries carry ePowerArea.Cur,
        /// which SelectClick later passes to SetAltarEffect.
        /// </summary>
        protected List<MapEventSelectData> allInfo;
        
        protected override TplMapEvent GetCurTpl() {
            return TplMapEvent.GetTpl(4);
        }
        
        public override void Init() {
            base.Init();
            // Four slots is also maxLength, so no draw can display more than four options.
            this.SetSelectItemCount(4, false);
            allInfo = new List<MapEventSelectData> {
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.find3Card, 1),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.Lan, 1),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.DisCardInfo, 1),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.CurHp, 10),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.HeroAtk, 1),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.HeroDef, 1),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.Gold, 60),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.OpFoodPower, 6),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.CopyOneCard),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.SkillCdCut),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.OneLife),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.findEquip),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.CanEscape),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.MoreHandCard),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.SuckBlood),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.FinshEventGetFood),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.ShopPrice8),
                    new MapEventSelectData().SetEffectArea(ePowerArea.Cur).SetEffectType(eMapEventEffectType.PtrHurt)};
        }
        
        public override void UpdateInfo(MapItemData _Data) {
            base.UpdateInfo(_Data);
            // Base draw count is 3. A positive Altar add-one range from the player manager raises
            // it to 4.
            int length = 3;
            this.traAllItem.gameObject.SetActive(true);
            List<MapEventSelectData> items = new List<MapEventSelectData>();
            float addOne = Singleton<GamePlayerMng>.Instance.GetEventAddOneRange(eMapEventType.Altar);
            if ((0 < addOne)) {
                length = (length + 1);
            }
            // A positive value for map affix 22 replaces the count outright, even when the add-one
            // bonus applied. For example, an affix of 2 gives 2 options either way. Counts above
            // the 4 slots are clamped by UpdateSelectItem.
            float addRange = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(22);
            if ((0 < addRange)) {
                length = ((int)(addRange));
            }
            int total = allInfo.Count;
            // Indices come from QTool.RangeInt over the pool size, driven by the seeded random and
            // the event's firstIndex. The same floor and tile therefore feed it identical inputs
            // each time.
            List<int> indexList = QTool.RangeInt(total, length, random, data.EventData.firstIndex);
            for (int i = 0; (i < indexList.Count); i = (i + 1)) {
                int index = indexList[i];
                // The bonus below is written to the new object temp, not directly to the pool
                // entry in allInfo.
                MapEventSelectData temp = new MapEventSelectData(allInfo[index]);
                // Lan entries never receive the altar bonus. For other effects, a non-zero bonus
                // is added to EffectIdOrPower; for example, Gold 60 with a bonus of 20 becomes 80.
                if ((temp.EffectType != eMapEventEffectType.Lan)) {
                    int addNum = Singleton<GamePlayerMng>.Instance.GetAltarEffectNum(temp.EffectType);
                    if ((addNum != 0)) {
                        temp.EffectIdOrPower = (temp.EffectIdOrPower + addNum);
                    }
                }
                items.Add(temp);
            }
            this.UpdateSelectItem(items);
        }
        
        protected override void SelectClick(MapEventSelectData _Data) {
            // The row is hidden and the event marked finished before the effect is dealt, so the
            // options are gone while the effect runs.
            this.traAllItem.gameObject.SetActive(false);
            eventData.FinshEvent(eMapEventState.FinshSusNoClick);
            MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(_Data, ((string _Str) => {
                        Singleton<DreamPlayerMng>.Instance.SetAltarEffect(_Data.EffectArea);
                        CloseSelf();
                        MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, _Str);
                    }), random);
        }
    }
}
