/*
 * Runs the robot equipment page. Five tab buttons each pick an equipment type. The scroll list is
 * refilled with that type's slot ids from the player manager, and the left detail panel shows one
 * selected slot. preBtn, curType and preSlot keep the selection across refreshes, so UpdatePanel
 * re-applies the current tab and slot, while a tab click jumps to the first item. Init wires the
 * buttons, the list and the detail panel before Enter, and End also unsubscribes the detail panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace JiangHu
{
    public class RobotPageUICtr : QUIPanel
    {
        private Button btn1;
        private Button btn2;
        private Button btn3;
        private Button btn4;
        private Button btn5;
        private LoopVerticalScrollRect loop;
        private RobotPageLeftUICtr left;
        /// <summary>
        /// This holds the selected slot id, and -1 means nothing has been selected yet.
        /// </summary>
        private int preSlot;
        private int curType;
        public RobotPageUICtr()
        {
            preSlot = -1;
            curType = 1;
        }
        public override void Init()
        {
            base.Init();
            btn1 = InitBtnHaveSound("Btn1", Btn1Click);
            btn2 = InitBtnHaveSound("Btn2", Btn2Click);
            btn3 = InitBtnHaveSound("Btn3", Btn3Click);
            btn4 = InitBtnHaveSound("Btn4", Btn4Click);
            btn5 = InitBtnHaveSound("Btn5", Btn5Click);
            InitBtnHaveSound("BtnClose", CloseSelf);

            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");
            loop.prefabSource.SetInfo(eABType.UnlessLoginPrefab, "GoodUICtr", 5);

            left = GetGo<RobotPageLeftUICtr>("Left");
            left.Init();
        }

        protected override void End()
        {
            base.End();
            left.End();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();

            // On the first entry there is no tab yet, so tab 1 is selected. Later refreshes pass
            // _Change as false, so the current tab and slot are kept.
            if (preBtn != null)
                BtnInfoClick(preBtn, curType, false);
            else
                Btn1Click();
        }

        private void Btn1Click()
        {
            BtnInfoClick(btn1,1, true);
        }

        private void Btn2Click()
        {
            BtnInfoClick(btn2,2, true);
        }

        private void Btn3Click()
        {
            BtnInfoClick(btn3,3, true);
        }

        private void Btn4Click()
        {
            BtnInfoClick(btn4,4, true);
        }

        private void Btn5Click()
        {
            BtnInfoClick(btn5,5, true);
        }

        private void BtnGoodUIClick(GoodUICtr _UICtr)
        {
            // Cells whose info is not equipment are ignored.
            var equip = _UICtr.info as JsonEquipModel;
            if (equip != null)
            {
                preSlot = _UICtr.curSlotId;
                left.Show(preSlot);
            }
        }

        Button preBtn;

        private void BtnInfoClick(Button _Btn,int _Type,bool _Change)
        {
            // Only a different previous tab goes back to the normal sprite. Clicking the active
            // tab again just reloads its list.
            if(preBtn != null && preBtn != _Btn)
            {
                preBtn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnNormal");
                preBtn.image.SetNativeSize();
            }
            _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "smallLeftBtnPress");
            _Btn.image.SetNativeSize();
            preBtn = _Btn;
            curType = _Type;



            List<int> _Arg = Singleton<GamePlayerMng>.Instance.GetRobotPageEquips(curType);

            // The list length follows the slot ids, and every cell reports its clicks to
            // BtnGoodUIClick.
            loop.totalCount = _Arg.Count;
            loop.ScrollCellInitSendMessage(_Arg, new Action<GoodUICtr>(BtnGoodUIClick));
            loop.RefillCells();


            if (0 < _Arg.Count)
            {
                // This falls back to the first slot when nothing was chosen, when the tab was
                // clicked, or when the chosen slot no longer holds equipment. For example, slot 12
                // survives a refresh only while it still has equipment.
                if (preSlot == -1 || _Change || Singleton<GamePlayerMng>.Instance.GetRobotEquipBySlotId(preSlot) == null)
                   preSlot =  _Arg[0];

                left.Show(preSlot);
            }
            else
            {
                // An empty type hides the detail panel but leaves preSlot as it was.
                left.Hide();
            }

        }
    }
}
