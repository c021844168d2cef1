/*
 * Holds per-level bonus values for robot equipment and applies the one matching an equipment's
 * type to its basicProp.
 */
namespace JiangHu
{
    public class TplRobotEquipUpgrade : TplData
    {
        public static int maxLevel = 60;
        public int value1 { get; set; }
        public int value2 { get; set; }
        public int value3 { get; set; }
        public float value4 { get; set; }
        public float value5 { get; set; }

        /// <summary>
        /// Types 1–3 add a flat bonus: basicProp 100 with value1 20 gives 120. Types 4 and 5 scale
        /// instead: with value4 0.15 the float 100 * 1.15 goes through QTool.FloatCelling. Other
        /// types return basicProp unchanged.
        /// </summary>
        public int GetRealInfo(TplRobotEquip _Equip) {
            int result = _Equip.basicProp;
            switch (_Equip.type)
            {
                case 1:
                    result += value1;
                    break;
                case 2:
                    result += value2;
                    break;
                case 3:
                    result += value3;
                    break;
                case 4:
                    result = QTool.FloatCelling(result * (1.0f + value4));
                    break;
                case 5:
                    result = QTool.FloatCelling(result * (1.0f + value5));
                    break;
            }
            return result;
        }
        public static TplRobotEquipUpgrade GetTpl(int _Id) {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotEquipUpgrade, _Id) as TplRobotEquipUpgrade;
        }
    }
}
