/*
 * Runs a two-option map event whose info object is its own "goInfo" child instead of the base
 * class's item row. One option carries UpgradeCardInfo and the other findCaveCard. The chosen
 * effect goes to MapEventDealMng, and its callback finishes the event and shows the result text.
 */
namespace JiangHu {
    using System.Collections.Generic;
    using UnityEngine;

    public class MapCaveUICtr : MapEventUICtr {
        
        private GameObject go;
        
        protected override TplMapEvent GetCurTpl() {
            return TplMapEvent.GetTpl(9);
        }
        
        /// <summary>
        /// go must be fetched before base.Init, because base.Init calls the overridden GetGoInfo to
        /// collect fading graphics and would get null otherwise.
        /// </summary>
        public override void Init() {
            this.go = this.GetGo("goInfo");
            base.Init();
            this.SetSelectItemCount(2, false);
        }
        
        protected override GameObject GetGoInfo() {
            return go;
        }
        
        public override void UpdateInfo(MapItemData _Data) {
            base.UpdateInfo(_Data);
            // The option order decides the slots: slot 0 gets UpgradeCardInfo with description 2,
            // and slot 1 gets findCaveCard with description 1.
            List<MapEventSelectData> list = new List<MapEventSelectData> {
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.UpgradeCardInfo).SetTexDescInfo(this.GetSelectDescInfo(2)),
                    new MapEventSelectData().SetEffectType(eMapEventEffectType.findCaveCard).SetTexDescInfo(this.GetSelectDescInfo(1))};
            this.UpdateSelectItem(list);
            this.arrayUICtr[1].gameObject.name = "findCard";
        }
        
        protected override void SelectClick(MapEventSelectData _Data) {
            this.ShowOrHideAnimInfo(false);
            // The info object is hidden before the effect is dealt, and the event is only marked
            // finished inside the callback that DealSpecialEventEffect is given.
            MonoSingleton<MapEventDealMng>.Instance.DealSpecialEventEffect(_Data.EffectType, ((string _Str) => {
                        this.eventData.SetState(eMapEventState.FinshSusNoClick);
                        MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(_Data, _Str);
                    }), this.random);
        }
    }
}
