/*
 * Lists the backpack equipment of one type and hands the chosen slot id back to a caller.
 * SelectEquip opens the popup with a type and a callback. Enter fills the looping scroll list with
 * GamePlayerMng's slot ids for that type. SelectFinsh then closes the popup and passes the picked
 * slot to the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 机战背包界面
    /// </summary>
    public class RobotEquipSelectUICtr : QUIPanel
    {
        Text texTitle;
        Action<int> delFinsh;
        LoopVerticalScrollRect loop;

        public override void Init()
        {
            texTitle = GetTex("TexTitle");
            texTitle.text = QLangeage.GetSelectBackpage();
            loop = GetGo<LoopVerticalScrollRect>("VerticalScroll_Grid");

            loop.prefabSource.SetInfo(eABType.UnlessLoginPrefab, "GoodUICtr", 5);
        }

        /// <summary>
        /// 进入界面
        /// </summary>
        /// <param name="_Arg">0、装备类型<para />1、回调</param>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            if (0 < _Arg.Length)
            {
                int type = (int)_Arg[0];
                // Stored so SelectFinsh can report the pick; an argument that is not an
                // Action<int> leaves it null.
                delFinsh = _Arg[1] as Action<int>;

                texTitle.text = TplRobotEquip.TranRobotTypeToStr(type);

                List<int> equipDics = Singleton<GamePlayerMng>.Instance.GetRobotPageEquips(type);
                // Each id in equipDics becomes one cell, and every cell reports clicks to
                // SelectFinsh.
                loop.totalCount = equipDics.Count;
                loop.ScrollCellInitSendMessage(equipDics, new Action<GoodUICtr>(SelectFinsh));
                loop.RefillCells();
            }
        }

        void SelectFinsh(GoodUICtr _Item)
        {
            // Items with a slot id of -1 are ignored, as are picks when no callback was given; the
            // popup closes before the callback runs.
            if (-1 < _Item.curSlotId && delFinsh != null)
            {
                CloseSelf();
                delFinsh(_Item.curSlotId);
            }
        }

        /// <summary>
        /// 选择对应装备
        /// </summary>
        /// <param name="_Type">装备位置类型</param>
        /// <param name="_DelFinsh">回调</param>
        public static void SelectEquip(int _Type, Action<int> _DelFinsh)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.RobotEquipSelectUICtr.ToString(), _Type, _DelFinsh);
        }
    }
}
