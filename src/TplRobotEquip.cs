/*
 * Describes one robot equipment template row and derives display data from its codes: qua picks
 * one of three TplItem XiLian ids, type picks a slot label and a stat label, and GetTpl fetches a
 * row by id from the loaded RobotEquip table.
 */
namespace JiangHu
{
    public class TplRobotEquip : TplData
    {
        public static int ItemAdd = 31000;
        public string name { get; set;}
        public int type { get; set;}
        public int levelReq { get; set; }
        public int basicProp { get; set; }
        public int extraProp { get; set; }
        public int qua { get; set; }
        public string GetName()
        {
            return name;
        }
        /// <summary>
        /// Maps qua in bands of three: 1–3 low, 4–6 middle, 7–9 high, so qua 5 returns
        /// TplItem.middleXiLian; any other value, such as 0 or 10, keeps the low default.
        /// </summary>
        public int GetXiLianId() {
            int result = TplItem.lowXiLian;
            switch (qua)
            {
                case 1:
                case 2:
                case 3:
                    result = TplItem.lowXiLian;
                    break;
                case 4:
                case 5:
                case 6:
                    result = TplItem.middleXiLian;
                    break;
                case 7:
                case 8:
                case 9:
                    result = TplItem.highXiLian;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Types 1, 2, 3 and 5 share one label and type 4 gets the other; any other type returns an
        /// empty string.
        /// </summary>
        public string GetBaseInfo() {
            string result = string.Empty;
            switch (type)
            {
                case 1:
                    result = "防御";
                    break;
                case 2:
                    result = "防御";
                    break;
                case 3:
                    result = "防御";
                    break;
                case 4:
                    result = "攻击";
                    break;
                case 5:
                    result = "防御";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Codes 1 to 5 each get their own label; any other code yields an empty string.
        /// </summary>
        public static string TranRobotTypeToStr(int _Type) {
            string result = string.Empty;
            switch (_Type)
            {
                case 1:
                    result = "能源系统";
                    break;
                case 2:
                    result = "传动系统";
                    break;
                case 3:
                    result = "装甲系统";
                    break;
                case 4:
                    result = "武器系统";
                    break;
                case 5:
                    result = "总控系统";
                    break;
            }
            return result;
        }
        public string GetPos()
        {
            return TranRobotTypeToStr(type);
        }
        /// <summary>
        /// Returns null when the stored row is not a TplRobotEquip, since the cast uses as;
        /// GetTplList throws first if the RobotEquip table was never registered.
        /// </summary>
        public static TplRobotEquip GetTpl(int _Id)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotEquip, _Id) as TplRobotEquip;
        }
    }
}
