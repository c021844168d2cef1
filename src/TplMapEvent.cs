/*
 * Holds one map event template: its text, up to three choices (each with a price array, a
 * two-dimensional result table and a character list) and its battle and condition fields. GetTpl
 * looks a record up by id in the MapEvent table of the TplTool singleton. IsFighting sorts event
 * types into combat and non-combat.
 */
using UnityEngine;
using System.Collections.Generic;

namespace JiangHu
{
    public class TplMapEvent : TplData
    {
        public TplMapEvent()
        {
        }

        /// <summary>
        /// Only id, name and type are set, so the arrays and lists stay null and the other ints
        /// stay zero.
        /// </summary>
        public TplMapEvent(int _Id, string _Name, eMapEventType _Type)
        {
            id = _Id;
            name = _Name;
            type = _Type;
        }

        public int icon { get; set; }

        public string name { get; set; }

        public eMapEventType type { get; set; }

        public int condition { get; set; }

        public int isBattle { get; set; }

        public string desc1 { get; set; }

        public string desc2 { get; set; }

        public string choice1 { get; set; }

        public string choice2 { get; set; }

        public string choice3 { get; set; }

        public int[] price1 { get; set; }

        public int[,] result1 { get; set; }

        public int[] price2 { get; set; }

        public int[,] result2 { get; set; }

        public int[] price3 { get; set; }

        public int[,] result3 { get; set; }

        public List<int> charCondition1 { get; set; }

        public List<int> charCondition2 { get; set; }

        public List<int> character1 { get; set; }

        public List<int> character2 { get; set; }

        public List<int> character3 { get; set; }

        public override string GetTplName()
        {
            return "event";
        }

        public static bool IsFighting(eMapEventType _Type)
        {
            return _Type == eMapEventType.Fighting || _Type == eMapEventType.RangeHero || _Type == eMapEventType.Boss || _Type == eMapEventType.MainHero;
        }

        /// <summary>
        /// The int is cast without a range check, so a value with no named enum member gives false.
        /// </summary>
        public static bool IsFighting(int _Type)
        {
            return TplMapEvent.IsFighting((eMapEventType)_Type);
        }

        public static TplMapEvent GetTpl(int _Id)
        {
            // The "as" cast gives null instead of throwing when the entry is not a TplMapEvent.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.MapEvent, _Id) as TplMapEvent;
        }
    }
}
