/*
 * A popup that lists the player's equipment and raises the chosen item by one level, reporting
 * through a string callback. UpgeadeEquip opens it with that callback. Enter stores the callback
 * and fills the inventory. SelectFinsh closes the panel, upgrades the item and passes the callback
 * its coloured name plus " 等级+1".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

namespace JiangHu
{
    public class SelectEquipUICtr : QUIPanel
    {
        Text texTitle;
        InventoryUICtr inventory;

        Action<string> delFinsh;

        #region 基础

        public override void Init()
        {
            // Closing through the mask never calls delFinsh.
            InitBtnHaveSound("mask", CloseSelf);

            texTitle = GetTex("TexTitle");
            texTitle.text = QLangeage.GetSelectBackpage();

            inventory = gameObject.AddComponent<InventoryUICtr>();
            // SelectFinsh becomes the inventory's pick handler.
            inventory.Init(SelectFinsh, 4);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // With no arguments, delFinsh and the listed items stay as the previous Enter left
            // them. _Arg[0] that is not an Action<string> makes delFinsh null.
            if (0 < _Arg.Length)
            {
                delFinsh = _Arg[0] as Action<string>;
                inventory.ClearGood();
                List<JsonItemModel> allEquips = Singleton<DreamPlayerMng>.Instance.GetAllEquip();
                if (0 < allEquips.Count)
                {
                    inventory.UpdateGood(allEquips);
                }
                else
                {
                    // With no equipment, the callback receives an empty string at once and nothing
                    // is listed.
                    delFinsh(string.Empty);
                }
            }
        }

        #endregion

        void SelectFinsh(GoodUICtr _Item)
        {
            CloseSelf();
            EquipModel equip = _Item.info as EquipModel;
            // A picked item that is not an EquipModel is not upgraded, and delFinsh is not called.
            if (equip != null)
            {
                equip.UpgradeLevel();
                delFinsh(QTool.ChangeStrColor( equip.GetGoodName(),"#59E800FF")+ " 等级+1");
            }
        }

        /// <summary>
        ///  打开装备升级
        /// </summary>
        public static void UpgeadeEquip(Action<string>  _DelFinsh)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.dream, QUIName_Dream.SelectEquipUICtr.ToString(),_DelFinsh);
        }
    }
}
