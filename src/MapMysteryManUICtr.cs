/*
 * Runs the mystery man map event with two priced choices built from map choice, price and result 1
 * and 2, plus a raoguoqu entry. The BtnNo button and the raoguoqu choice both go through
 * BtnNoClick. The event's FinshCount decides whether it ends as FinshSusNoClick or
 * FinshSusCanClick. The threshold is above one when declining and above zero after a paid effect.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

namespace JiangHu
{
    public class MapMysteryManUICtr : MapEventUICtr
    {
        List<MapEventSelectData> allInfo;
        GameObject goInfo;

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl((int)eMapEventType.MysteryMan);
        }


        public override void Init()
        {
            // Fetched before base.Init. GetGoInfo returns this object, while GetMoveGo returns the
            // base class's own info object instead.
            goInfo = GetGo("goInfo");
            base.Init();
            InitBtnHaveSound("BtnNo", BtnNoClick);
            SetSelectItemCount(2);
            allInfo = new List<MapEventSelectData> {
                GetSelecData(map.choice1, map.price1, map.result1, string.Empty),
                GetSelecData(map.choice2, map.price2, map.result2, string.Empty),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu),
            };
        }

        protected override GameObject GetGoInfo()
        {
            return goInfo;
        }

        protected override GameObject GetMoveGo()
        {
            return base.GetGoInfo();
        }

        private void BtnNoClick()
        {
            // Declining keeps the event clickable unless FinshCount is at least 2. For example, a
            // count of 1 gives FinshSusCanClick and 2 gives FinshSusNoClick. Either way the panel
            // closes and the map manager is told.
            int count = data.EventData.FinshCount;
            if (1 < count)
            {
                eventData.SetState(eMapEventState.FinshSusNoClick);
            }
            else
            {
                eventData.SetState(eMapEventState.FinshSusCanClick);
            }
            CloseSelf();
            DreamMapMng.Instance.FinshMapEvent();
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            UpdateSelectItem(allInfo);
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            if (_Data.EffectType == eMapEventEffectType.raoguoqu)
            {
                BtnNoClick();
            }
            else
            {
                bool isNotEnough = DealSus(_Data);
                if (isNotEnough)
                {
                    MapEventDealMng.Instance.DealEventEffect(_Data, (string _Str) =>
                    {
                        // FinshCount is read inside the callback, before FinshEvent. At 0, the
                        // event stays open as FinshSusCanClick and the list is redrawn. At 1 or
                        // more, the panel closes and the event becomes FinshSusNoClick.
                        int count = data.EventData.FinshCount;
                        if (0 < count)
                        {
                            CloseSelf();
                            eventData.FinshEvent(eMapEventState.FinshSusNoClick);
                            DreamMapMng.Instance.FinshMapEvent();
                            QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                        }
                        else
                        {
                            eventData.FinshEvent(eMapEventState.FinshSusCanClick);
                            UpdateSelectItem(allInfo);
                            QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                        }
                    });
                }
            }
        }
    }
}
