/*
 * Holds robot equipment data: a container with a capacity and a slot-keyed dictionary of items,
 * and the items themselves. Each item stores a template id, quality, lock flag and a list of bonus
 * properties. Through IGoodUI it turns those fields, plus the TplRobotEquip template looked up by
 * EquipId, into display text, an icon and a background index, and it formats its bonuses as one
 * line per entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace JiangHu
{
    public class JosnEquipListModel
    {
        /// <summary>
        /// 装备容量
        /// </summary>
        public int Capacity { get; set; }

        /// <summary>
        /// 装备列表
        /// </summary>
        public Dictionary<int, JsonEquipModel> SlotList { get; set; }

    }

    public class JsonEquipModel : IGoodUI
    {
        public JsonEquipModel()
        {

        }

        /// <summary>
        /// Builds an item from a template: only the id is copied, quality starts at 1, and
        /// AddOnProp stays null, which GetExtraPropDesc treats as having no bonuses.
        /// </summary>
        public JsonEquipModel(TplRobotEquip _Equip)
        {
            EquipId = _Equip.id;
            Quality = 1;
        }

        public int Index;

        /// <summary>
        /// 装备ID
        /// </summary>
        public int EquipId { get; set; }

        /// <summary>
        /// 装备品质
        /// </summary>
        public int Quality { get; set; }

        /// <summary>
        /// 属性加成
        /// </summary>
        public List<List<float>> AddOnProp { get; set; }

        /// <summary>
        /// 锁定
        /// </summary>
        public int Lock { get; set; }

        #region 界面数据

        public string GetExtraPropDesc()
        {
            string _ExStr = string.Empty;
            // The null check sits in the loop condition, so a null list yields an empty string
            // instead of throwing.
            for (int i = 0; AddOnProp != null && i < AddOnProp.Count; i++)
            {
                var _Cur = AddOnProp[i];
                // Each entry is read as [property code, value], and entries with fewer than two
                // items are skipped. The separator test uses i, so if the first entry is skipped,
                // the next valid entry still starts with a line break.
                if (_Cur != null && 1 < _Cur.Count)
                {
                    if (0 < i)
                    {
                        _ExStr += "\r\n";
                    }
                    // Flat bonuses truncate the value toward zero, while percentage codes 2 and 4
                    // multiply by 100 first: a value of 0.155 shows as 15%, and 12.7 shows as 12.
                    int _IValue = (int)_Cur[1];
                    int _PValue = (int)(_Cur[1] * 100);
                    switch ((int)_Cur[0])
                    {
                        case 1: _ExStr += "生命+" + _IValue; break;

                        case 2: _ExStr += "生命百分比+" + _PValue + "%"; break;

                        case 3: _ExStr += "能量+" + _IValue; break;

                        case 4: _ExStr += "攻击百分比+" + _PValue + "%"; break;

                        case 5: _ExStr += "最小攻击+" + _IValue; break;

                        case 6: _ExStr += "最大攻击+" + _IValue; break;

                        case 7: _ExStr += "速度+" + _IValue; break;

                        case 8: _ExStr += "命中+" + _IValue; break;

                        case 9: _ExStr += "闪避+" + _IValue; break;

                        case 10: _ExStr += "防御+" + _IValue; break;

                        case 11: _ExStr += "破防+" + _IValue; break;

                        case 12: _ExStr += "暴击+" + _IValue; break;

                        case 13: _ExStr += "韧性+" + _IValue; break;

                        default:
                            break;
                    }
                }
            }
            return _ExStr;
        }

        public void SetIndex(int _Index)
        {
            Index = _Index;
        }
        #endregion


        public TplRobotEquip Tpl
        {
            get
            {
                return TplRobotEquip.GetTpl(EquipId);
            }
        }

        public string GetDesc()
        {
            return "机关甲装备";
        }


        public Sprite GetHeroIcon()
        {
            return SpriteGetTool.GetItemSpr(30004);
        }


        public string GetGoodName()
        {
            return Tpl.name;
        }

        public string GetGoodNum()
        {
            return Tpl.GetName();
        }

        /// <summary>
        /// The background index is quality plus one, so the default quality 1 gives 2.
        /// </summary>
        public int GetBgIndex()
        {
            return Quality + 1;
        }
    }

}
