/*
 * Stores one robot's progress record: level and experience, per-slot equipment levels and items,
 * two trait id lists, and a property array indexed by eRobotProperty. The accessors read these
 * lists by position, and slot lookups fall back to defaults when the position is past the end of
 * the list.
 */
using System;
using System.Collections.Generic;

namespace JiangHu
{
    public class JsonGundamModel
    {
        /// <summary>
        /// 角色Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 机关甲经验
        /// </summary>
        public int Exp { get; set; }

        /// <summary>
        /// 机机关甲等级
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// 机关甲装备等级
        /// </summary>
        public List<int> EquipLevel { get; set; }

        /// <summary>
        /// 装备
        /// </summary>
        public List<JsonEquipModel> Equip { get; set; }

        /// <summary>
        /// 特性1
        /// </summary>
        public List<int> Hero1 { get; set; }

        /// <summary>
        /// 特性2
        /// </summary>
        public List<int> Hero2 { get; set; }

        /// <summary>
        /// 属性
        /// </summary>
        public List<int> Prop { get; set; }
        #region 接口

        public int GetLevelByEquipType(int _Pos)
        {
            // Slots beyond the stored levels count as level 1; for example, with three levels
            // stored, position 5 returns 1.
            if (EquipLevel.Count <= _Pos)
            {
                return 1;
            }
            else
            {
                return EquipLevel[_Pos];
            }
        }

        public JsonEquipModel GetEquipByPosition(int _Pos)
        {
            // A position past the end means there is no equipment there and returns null, which
            // callers must check.
            if (Equip.Count <= _Pos)
            {
                return null;
            }
            else
            {
                return Equip[_Pos];
            }
        }

        public int GetNumByType(eRobotProperty _Pro)
        {
            // There is no range check here, so the enum value must be a valid index into Prop.
            return Prop[(int)_Pro];
        }

        public void UpdateExp(int _Level, int _Exp)
        {
            Level = _Level;
            Exp = _Exp;
        }

        public int GetHero1Num()
        {
            int _Num = 0;
            // Only positive ids are counted, so [3, 0, 7] gives 2.
            for (int i = 0; i < Hero1.Count; i++)
            {
                if (0 < Hero1[i])
                {
                    _Num += 1;
                }
            }
            return _Num;
        }

        public int GetHero2Num()
        {
            int _Num = 0;
            for (int i = 0; i < Hero2.Count; i++)
            {
                if (0 < Hero2[i])
                {
                    _Num += 1;
                }
            }
            return _Num;
        }
        #endregion
    }

}
