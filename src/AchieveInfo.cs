/*
 * Plain achievement data: an integer list, nested integer lists and a point total.
 */
using System.Collections.Generic;
using UnityEngine;


namespace JiangHu
{
    [XLua.Hotfix]
    public class AchieveInfo
    {
        public List<int> Achievement { get; set; }
        public List<List<int>> DreamlandAchieve { get; set; }
        public int AchievePoint { get; set; }
    }
}
