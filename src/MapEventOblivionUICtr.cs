/*
 * Runs the panel for the Oblivion map event and reacts to the choice the player picks from three:
 * findEquip, shengjizhuangbei and raoguoqu. Init caches the goInfo object, which GetGoInfo then
 * hands to the base class. Once the word animation ends on an event still in the Opened state, the
 * tutorial manager is told the event was seen. The first two choices pass their effect to
 * MapEventDealMng, whose callback goes through FinshClick and then shows the returned message.
 * Picking raoguoqu finishes the event without closing the panel.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapEventOblivionUICtr : MapEventUICtr
    {
        GameObject go;

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl((int)eMapEventType.Oblivion);
        }


        public override void Init()
        {
            // Fetched before base.Init so that GetGoInfo returns this object, not null, should the
            // base setup ask for it.
            go = GetGo("goInfo");
            base.Init();
            // Three slots, one for each entry built in UpdateInfo.
            SetSelectItemCount(3);
        }

        protected override GameObject GetGoInfo()
        {
            return go;
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            ShowOrHideAnimInfo(true);
            // List order sets slot order, but the description indexes run 2, 1, 3, so the first
            // slot shows the second description.
            List<MapEventSelectData> allInfo = new List<MapEventSelectData> {
                new MapEventSelectData().SetEffectType(eMapEventEffectType.findEquip).SetTexDescInfo(GetSelectDescInfo(2)),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.shengjizhuangbei).SetTexDescInfo(GetSelectDescInfo(1)),
                new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(GetSelectDescInfo(3)),
            };
            UpdateSelectItem(allInfo);
        }

        protected override void WordAnimEnd()
        {
            base.WordAnimEnd();
            // An event already moved to a finished state skips the tutorial hook.
            if (eventData.State == eMapEventState.Opened)
            {
                CheckOblivionSpecial();
            }
        }

        void CheckOblivionSpecial()
        {
            QGuideManager.Instance.SeeOblivion();
        }

        /// <summary>
        /// Closes the panel first, then marks the event FinshSusNoClick and tells the map manager;
        /// both effect callbacks in SelectClick end here.
        /// </summary>
        public void FinshClick()
        {
            CloseSelf();
            eventData.FinshEvent(eMapEventState.FinshSusNoClick);
            DreamMapMng.Instance.FinshMapEvent();
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            base.SelectClick(_Data);
            // guideEquip is -1 once the Tutorial is finished; before that, findEquip receives
            // QGuideManager.sendEquipId, while shengjizhuangbei always gets -1.
            bool isFinshed = QGuideManager.Instance.GetIsFinshed(eTplType.Tutorial);
            int guideEquip = isFinshed ? -1 : QGuideManager.sendEquipId;
            if (_Data.EffectType == eMapEventEffectType.findEquip)
            {
                // Only findEquip hides the animation info before its effect runs.
                ShowOrHideAnimInfo(false);
                MapEventDealMng.Instance.DealSpecialEventEffect(eMapEventEffectType.findEquip, (string _Str) =>
                {
                    FinshClick();
                    QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                }, random, guideEquip);
            }
            else if (_Data.EffectType == eMapEventEffectType.shengjizhuangbei)
            {
                MapEventDealMng.Instance.DealSpecialEventEffect(eMapEventEffectType.shengjizhuangbei, (string _Str) =>
                {
                    FinshClick();
                    QMoveInfoMng.Instance.ShowInfo(_Data, _Str);
                }, random, -1);
            }
            else if (_Data.EffectType == eMapEventEffectType.raoguoqu)
            {
                // raoguoqu leaves the event as FinshSusCanClick, unlike the FinshSusNoClick set by
                // FinshClick, and does not close the panel.
                eventData.SetState(eMapEventState.FinshSusCanClick);
                DreamMapMng.Instance.FinshMapEvent();
            }
        }
    }
}
