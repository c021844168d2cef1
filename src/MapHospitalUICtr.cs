/*
 * Runs the hospital map event with three choices. Two are priced options built from map choice,
 * price and result 1 and 2, the second with an empty label. The third is raoguoqu, labelled with
 * map.choice3. The list is built once in Init and redrawn by every UpdateInfo.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapHospitalUICtr : MapEventUICtr
    {
        List<MapEventSelectData> datas;

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl((int)eMapEventType.hospital);
        }


        public override void Init()
        {
            base.Init();
            datas = new List<MapEventSelectData> {
                GetSelecData(map.choice1, map.price1, map.result1, string.Empty),
                GetSelecData(string.Empty, map.price2, map.result2, string.Empty),
                 new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(map.choice3)
            };
            SetSelectItemCount(3);
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            UpdateSelectItem(datas);
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            // raoguoqu finishes the event as FinshSusCanClick without any cost.
            if (_Data.EffectType == eMapEventEffectType.raoguoqu)
            {
                eventData.SetState(eMapEventState.FinshSusCanClick);
                DreamMapMng.Instance.FinshMapEvent();
            }
            else
            {
                // When DealSus returns true, the effect runs. Its callback finishes the event as
                // FinshSusCanClick and redraws the same list without closing the panel.
                bool isNotEnough = DealSus(_Data);
                if (isNotEnough)
                {
                    MapEventDealMng.Instance.DealEventEffect(_Data, (string _Str) =>
                    {
                        eventData.FinshEvent(eMapEventState.FinshSusCanClick);
                        QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                        UpdateSelectItem(datas);
                    });
                }
            }
        }
    }
}
