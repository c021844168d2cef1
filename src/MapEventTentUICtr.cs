/*
 * Runs the tent map event with two choices. TentSure carries a Gold cost taken from map.price1[1]
 * and map.price1[2], and raoguoqu skips. The choice list and the TentSure text are built once in
 * Init and redrawn by every UpdateInfo. A TentSure pick takes effect only when DealSus returns
 * true.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventTentUICtr : MapEventUICtr
    {
        List<MapEventSelectData> allInfo;
        string strDesc;


        public MapEventTentUICtr()
        {
            strDesc = string.Empty;
        }

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl((int)eMapEventType.tent);
        }


        public override void Init()
        {
            base.Init();
            SetSelectItemCount(2);
            // Kept in a field because the same text is shown again as the message after TentSure
            // succeeds.
            strDesc = GetSelectDescInfo(1);
            // map.price1 needs at least three elements, since indexes 1 and 2 are read.
            allInfo = new List<MapEventSelectData> {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.TentSure).SetUseInfo(eMapEventUseType.Gold, map.price1[1] , map.price1[2]).SetTexDescInfo(strDesc),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(GetSelectDescInfo(2))
            };
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            UpdateSelectItem(allInfo);
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            switch (_Data.EffectType)
            {
                case eMapEventEffectType.TentSure:
                    {
                        // On true, skill cooldown is cut by 100, the event finishes as
                        // FinshSusCanClick, the map manager is told and strDesc is shown. On
                        // false, nothing more happens here.
                        bool isNotEnough = DealSus(_Data);
                        if (isNotEnough)
                        {
                            DreamPlayerMng.Instance.CutSkillCutCd(100);
                            eventData.FinshEvent(eMapEventState.FinshSusCanClick);
                            DreamMapMng.Instance.FinshMapEvent();
                            QMoveInfoMng.Instance.ShowInfo(strDesc);
                        }
                    }
                    break;
                case eMapEventEffectType.raoguoqu:
                    {
                        // Skipping costs nothing and leaves the event clickable.
                        eventData.SetState(eMapEventState.FinshSusCanClick);
                        DreamMapMng.Instance.FinshMapEvent();
                    }
                    break;
            }
        }
    }
}
