/*
 * Shows one hero lineup in a list of lineups, or a prompt to get a new one when the slot is empty.
 * Init must run before the other methods. It finds the child objects, stores the slot index and
 * the click callback, and gives each hero head under this object its position. UpdateInfo fills
 * the heads from a list of hero ids, sets the label and button sprite by whether this is the
 * current lineup, and shows a faction icon taken from the first hero's template. HideInfo switches
 * to the empty-slot view, and the select button passes the slot index and the last shown list back
 * through the callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 阵容UI控制器
    /// </summary>
    public class ArmyItemUICtr : QUIBase
    {
        /// <summary> 阵营 </summary>
        Image imgFaction;
        /// <summary> 当前阵容信息 </summary>
        GameObject goHave;
        /// <summary> 创建新阵容 </summary>
        GameObject goNew;
        /// <summary> 英雄列表 </summary>
        ArmyHeroHeadUICtr[] array;
        Button btnSure;
        Text texInfo;
        int index;
        List<int> listInfo;
        Action<int, List<int>> del;
        public void Init(int _Index, Action<int, List<int>> _DelClick)
        {
            goHave = GetGo("goHave");
            goNew = GetGo("goNo");
            imgFaction = GetImg("imgFaction");
            index = _Index;
            del = _DelClick;
            InitBtnHaveSound("btnNew", BtnNewArmyClick);
            btnSure = InitBtnHaveSound("btnSure", BtnSureClick);
            texInfo = GetTex("TexInfo");
            // The no-argument overload skips inactive children, so only active hero heads are
            // collected, in hierarchy order; each is given its position i.
            array = GetComponentsInChildren<ArmyHeroHeadUICtr>();
            for (int i = 0; i < array.Length; i++)
            {
                array[i].Init(i,false);
            }
        }
        public void UpdateInfo(List<int> _List, bool _IsCur)
        {
            goHave.SetActive(true);
            goNew.SetActive(false);
            listInfo = _List;
            var count = array.Length;
            for (int i = 0; i < count; i++)
            {
                // Every head is handed the whole id list, not a single id.
                array[i].UpdateInfo(_List);
            }
            if (_IsCur)
            {
                // Only the sprite and its size change between the two branches; the button's
                // interactable flag is left as it is.
                texInfo.text = "当前阵容";
                btnSure.image.sprite = QLoad.LoadSprite(eABType.CommonSprite, "btnDisable");
                btnSure.image.SetNativeSize();
            }
            else
            {
                texInfo.text = "选择";
                btnSure.image.sprite = QLoad.LoadSprite(eABType.CommonSprite, "btnNormal");
                btnSure.image.SetNativeSize();
            }
            // The list must hold at least one id, because the faction icon is chosen from the
            // template of the first hero; if no template is found for that id the icon is hidden.
            var tpl = TplHero.GetTpl(_List[0]);
            if (null != tpl)
            {
                var faction = tpl.faction;
                // The sprite is looked up by the faction value's name, so each faction needs a
                // sprite of that exact name in the bundle.
                Sprite sprite = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon,faction.ToString());
                imgFaction.sprite = sprite;
                imgFaction.SetNativeSize();
                imgFaction.gameObject.SetActive(true);
            }
            else
            {
                imgFaction.gameObject.SetActive(false);
            }
        }
        public void HideInfo()
        {
            goHave.SetActive(false);
            goNew.SetActive(true);
            imgFaction.gameObject.SetActive(false);
        }
        /// <summary>
        /// 选择
        /// </summary>
        private void BtnSureClick()
        {
            if (null != del)
            {
                // listInfo is whatever UpdateInfo last stored, and it stays null if UpdateInfo was
                // never called.
                del(index, listInfo);
            }
        }
        /// <summary>
        /// 前往城池购买新阵容
        /// </summary>
        private void BtnNewArmyClick()
        {
            GameArmyUICtr.ShowGameArmyUI();
        }
        
    }
}
