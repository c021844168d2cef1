/*
 * Shows and changes the equipment slots of one gundam. Init binds each RobitEquipItem child to its
 * index, and Show fills the slots from the cached gundam. A click either opens slot info or,
 * through SelectEquip, opens a picker filtered by slot type. The picked id is then sent with the
 * gundam id and the remembered slot. The reply updates the cache and redraws through Show.
 */
using System;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JiangHu
{
    public class GundamEquipUICtr : GundamRightCommon
    {
        /// <summary>
        /// Order follows GetComponentsInChildren, and each item's array index is the slot position
        /// sent to the server.
        /// </summary>
        RobitEquipItem[] equipUIs;
        int gundamId;
        /// <summary>
        /// Slot of the last click; SelectEnd reads it when the picker calls back.
        /// </summary>
        int position;

        public override void Init()
        {
            base.Init();

            var all = GetTra("allItem");
            equipUIs = all.GetComponentsInChildren<RobitEquipItem>();
            for (int i = 0; i < equipUIs.Length; i++)
            {
                equipUIs[i].Init(i,this);
            }

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GundamEquipRes, GundamEquipRes);
        }

        public override void End()
        {
            base.End();

            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GundamEquipRes, GundamEquipRes);
        }

        public override void Show(int _Id)
        {
            base.Show(_Id);
            gundamId = _Id;
            // Slots past the model's Equip count are hidden, and all of them are hidden when Equip
            // is null.
            JsonGundamModel model = Singleton<GamePlayerMng>.Instance.GetGundamById(gundamId);
            for (int i = 0; i < equipUIs.Length; i++)
            {
                if (model.Equip != null && i < model.Equip.Count)
                    equipUIs[i].ShowInfo(model.Equip[i]);
                else
                    equipUIs[i].Hide();
            }
        }

        public void EquipClick(int _Index, JsonEquipModel _Mode)
        {
            position = _Index;
            RobotEquipInfoUICtr.ShowEquipBySlot(gundamId, position);
        }


        public void SelectEquip(int _Index)
        {
            position = _Index;
            RobotEquipSelectUICtr.SelectEquip(tranIndexToType(_Index),SelectEnd);
        }

        /// <summary>
        /// Picker callback with the chosen item's id, sent along with the gundam id and the stored
        /// position.
        /// </summary>
        private void SelectEnd(int _SlotId)
        {
            RequestParams<int, int, int> kv = new RequestParams<int, int, int>(gundamId, _SlotId, position);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GundamEquipTakeOnReq, kv);
        }

        /// <summary>
        /// Maps a slot index to a type for the picker, e.g. 8 gives 3 and 7 gives 1; indexes
        /// outside 0 to 10 give 0.
        /// </summary>
        public static int tranIndexToType(int _Index)
        {
            int res = 0;
            switch (_Index)
            {
                case 0:
                    res = 4;
                    break;
                case 1:
                case 8:
                case 10:
                    res = 3;
                    break;
                case 2:
                    res = 5;
                    break;
                case 3:
                case 5:
                case 9:
                    res = 2;
                    break;
                case 4:
                case 6:
                case 7:
                    res = 1;
                    break;
                default:
                    break;
            }
            return res;

        }

        #region Net
        /// <summary>
        /// Replaces the cached gundam and redraws; Show also reactivates this panel through
        /// base.Show.
        /// </summary>
        private void GundamEquipRes(JToken _Token)
        {
            JsonGundamModel model = _Token["Gundam"].ToObject<JsonGundamModel>();
            Singleton<GamePlayerMng>.Instance.UpdateGundam(model);


            Show(model.Id);
        }
        #endregion
    }
}
