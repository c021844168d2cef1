/*
 * Describes one weapon row, keyed by the inherited id, with stats, costs and per-stat levels, and
 * gets its icons and button state from that id through the static settings declared here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using XLua;
namespace JiangHu
{
/// <summary>
    /// 兵器
    /// </summary>
    public class TplWeapon : TplData
    {
        /// <summary>
        /// Offset added to id to pick the item icon, so weapon 6 loads sprite 6 as its normal icon
        /// and sprite 306 as its item icon.
        /// </summary>
        public static int WeaponItemAdd = 300;
        public static int MaxStar = 5;

        /// <summary>
        /// Static and shared by all instances, so IsBtnUse returns false for ids 6 and 11 only.
        /// </summary>
        public static List<int> noUseWeaponIds = new List<int>() {6,11};

        public string name { get; set; }


        public string skillDesc { get; set; }


        public int hp { get; set; }


        public int atk { get; set; }


        public int ap { get; set; }


        public int def { get; set; }


        public int gold { get; set; }


        public int food { get; set; }


        public int[] ore { get; set; }


        public float[] value { get; set; }

        public int hpLevel { get; set; }


        public int atkLevel { get; set; }

        public int apLevel { get; set; }

        public int goldLevel { get; set; }

        public int foodLevel { get; set; }


		public override string GetTplName() { return "weapon"; }

        public Sprite GetNormalIcon() { return SpriteGetTool.GetWeaponSpr(id); }

        public Sprite GetItemIcon() { return SpriteGetTool.GetWeaponSpr(id+ WeaponItemAdd); }

        public bool IsBtnUse() { return !noUseWeaponIds.Contains(id); }

    }
}
