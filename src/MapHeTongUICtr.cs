/*
 * Runs the HeTong map event, which asks the player for one card or one equipment item. If the
 * event's stored select list is empty, random picks a card or an equipment id. Otherwise the
 * stored first entry supplies the id. The cardId and equipId fields keep those ids for
 * SelectClick, IsFinshHeTong and FinshHeTong. Handing over a held item removes it, drops the
 * HeTong task, closes the event and sends a FinishHeTong request. The other choice adds a HeTong
 * task for the item and closes the event.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class MapHeTongUICtr : MapEventUICtr
    {
        int cardId;
        int equipId;


        public MapHeTongUICtr()
        {
            cardId = -1;
            equipId = -1;
        }

        #region 选中特殊 

        protected override TplMapEvent GetCurTpl()
        {
            return TplMapEvent.GetTpl((int)eMapEventType.HeTong);
        }

        public override void Init()
        {
            base.Init();
            SetSelectItemCount(2);
        }

        protected override void WordAnimEnd()
        {
            base.WordAnimEnd();
            QGuideManager.Instance.OpenGameSysInfo(eTplType.Tutorial_Task);
        }

        public override void UpdateInfo(MapItemData _Data)
        {
            base.UpdateInfo(_Data);
            // An empty stored list triggers a fresh random pick. A non-empty one is reused as is.
            List<MapEventSelectData> lstData = _Data.EventData.ListCurSelectData;
            string str = string.Empty;
            if (lstData.Count < 1)
            {
                lstData = new List<MapEventSelectData>();

                // random.Next(0, 100) yields 0 to 99, and 50 of those are even, so a card and an
                // equipment item are equally likely.
                bool isCard = random.Next(0, 100) % 2 == 0;
                if (isCard)
                {
                    cardId = CardLoadMng.Instance.SpawnCardRange(true, random);
                    lstData.Add(new MapEventSelectData().SetEffectType(eMapEventEffectType.ConCard, cardId));
                }
                else
                {
                    equipId = MapEquipGenMng.Instance.RangeEquip(random);
                    lstData.Add(new MapEventSelectData().SetEffectType(eMapEventEffectType.AddEquip, equipId));
                }
            }

            // An id of 0 or below is replaced by a fallback, 2001 for equipment and 1 for a card,
            // and written back into entry 0.
            if (lstData[0].EffectType == eMapEventEffectType.AddEquip)
            {
                equipId = lstData[0].EffectIdOrPower;
                if (equipId <= 0)
                {
                    equipId = 2001;
                    lstData[0].SetEffectType(eMapEventEffectType.AddEquip, equipId);
                }
                TplItem tpl = TplItem.GetTpl(equipId);
                if (tpl != null)
                {
                    // Only equipment gets a text description, its name coloured. For a card, str
                    // stays empty.
                    str = QExtend.ChangeStrColor(tpl.GetName(), "#59E800FF");
                }
            }
            else if (lstData[0].EffectType == eMapEventEffectType.ConCard)
            {
                cardId = lstData[0].EffectIdOrPower;
                if (cardId <= 0)
                {
                    cardId = 1;
                    lstData[0].SetEffectType(eMapEventEffectType.ConCard, cardId);
                }
            }

            // Entry 0 always gets description 1, and raoguoqu is appended after it as the second
            // of the two slots.
            lstData[0].SetBtnDescInfo(GetSelectDescInfo(1));
            lstData[0].SetTexDescInfo(str);
            lstData.Add(new MapEventSelectData().SetEffectType(eMapEventEffectType.raoguoqu).SetTexDescInfo(GetSelectDescInfo(2)));

            UpdateSelectItem(lstData);
            // Slot 0 is flagged through SetHeTongNoClick with whether the player already holds the
            // card or the equipment.
            arrayUICtr[0].SetHeTongNoClick(IsFinshHeTong());
        }

        void CloseEvent()
        {
            // Both ways of ending this event use FinshSusNoClick.
            eventData.SetState(eMapEventState.FinshSusNoClick);
            DreamMapMng.Instance.FinshMapEvent();
        }

        protected override void SelectClick(MapEventSelectData _Data)
        {
            if (_Data.EffectType == eMapEventEffectType.ConCard)
            {
                // cardId and equipId come from the last UpdateInfo, so this relies on UpdateInfo
                // having run first.
                CardModel card = DreamPlayerMng.Instance.HaveCard(cardId);
                if (card != null)
                {
                    DreamPlayerMng.Instance.RemoveCardInfo(card);
                    DreamPlayerMng.Instance.RemoveTask(eMapTaskType.HeTong);
                    CloseEvent();
                    FinshHeTong();
                }
                else
                {
                    // Not held: the card is loaded only to put its name in the message, and the
                    // event stays open.
                    card = CardLoadMng.Instance.GetCard(cardId);
                    QMoveInfoMng.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NoHave) + card.GetName());
                }
            }
            else if (_Data.EffectType == eMapEventEffectType.AddEquip)
            {
                EquipModel equip = DreamPlayerMng.Instance.GetEquip(equipId);
                if (equip != null)
                {
                    DreamPlayerMng.Instance.RemoveEquip(equip);
                    DreamPlayerMng.Instance.RemoveTask(eMapTaskType.HeTong);
                    CloseEvent();
                    FinshHeTong();
                }
                else
                {
                    equip = MapEquipGenMng.Instance.SpawnEquip(equipId);
                    QMoveInfoMng.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NoHave) + equip.GetGoodName());
                }
            }
            else
            {
                MapTaskModel task = new MapTaskModel(eMapTaskType.HeTong);
                // equipId stays -1 unless the equipment branch set it, so a card event records
                // cardId.
                if (equipId != -1)
                {
                    task.SetEquip(equipId);
                }
                else
                {
                    task.SetCard(cardId);
                }
                DreamPlayerMng.Instance.AddTask(task);
                CloseEvent();
            }
        }

        #endregion

        bool IsFinshHeTong()
        {
            // Checks both ids, one of which may still be -1.
            return DreamPlayerMng.Instance.HaveCard(cardId) != null || DreamPlayerMng.Instance.GetEquip(equipId) != null;
        }

        void FinshHeTong()
        {
            // Both ids are sent; the one this event did not use is -1 unless an earlier pick on
            // this instance set it.
            var pdic = new { CardId = cardId, EquipId = equipId };
            QNetMng.Instance.RequreInfo(QNetName.Requre.FinishHeTong, pdic);
        }
    }
}
