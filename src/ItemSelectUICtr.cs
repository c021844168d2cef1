/*
 * Item picker panel: Enter receives a selection type, a candidate collection and a callback, fills
 * an inventory grid and sets the prompt label. Clicking an entry closes the panel and hands that
 * entry's data to the callback.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class ItemSelectUICtr : QUIPanel
    {
        private InventoryUICtr inventory;
        private Text texDesc;
        public override void Init()
        {
            InitSomeInfo();
        }
        private void InitSomeInfo()
        {
            texDesc = GetTex("TexDesc");
            inventory = gameObject.AddComponent<InventoryUICtr>();
            inventory.Init(BtnClick, 4);
        }

        Action<object> _del;
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Arguments are positional: [0] the selection type, [1] a weapon dictionary or map
            // list matching that type, [2] the callback; for other types the grid is left as it
            // was.
            eItemSelectType iSelectType = (eItemSelectType)_Arg[0];
            string texLab = "请选择" + QLangeage.TranItemSelectTypeToStr(iSelectType);
            _del = (Action<object>)_Arg[2];
            if (iSelectType == eItemSelectType.Weapon)
            {
                Dictionary<int, JsonWeaponModel> d = (Dictionary<int, JsonWeaponModel>)_Arg[1];
                inventory.UpdateGood(d);
            }
            else if (iSelectType == eItemSelectType.Maps)
            {
                List<JsonMapModel> d = (List<JsonMapModel>)_Arg[1];
                inventory.UpdateGood(d);
            }

            texDesc.text = texLab;
        }

        void BtnClick(GoodUICtr _Info)
        {
            // The panel closes before the callback runs, and a null callback only closes it.
            CloseSelf();
            if (null != _del)
            {
                _del((object)_Info.info);
            }
        }
    }
}
