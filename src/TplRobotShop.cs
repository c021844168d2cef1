/*
 * Holds two arrays of shop entries for a robot shop row and maps each shop type to the item id of
 * the currency it uses.
 */
namespace JiangHu
{
    public class TplRobotShop : TplData
    {
        int[] _shop1;
        public int[] shop1 { get { return _shop1;} set {_shop1 = value; } }

        int[] _shop2;
        public int[] shop2 { get { return _shop2;} set {_shop2 = value; } }

        /// <summary>
        /// Expedition maps to tongQian and Arena to wuDouBi; any other type returns 0.
        /// </summary>
        public static int GetGoldId(eRobotShopType _Type)
        {
            int result = 0;
            switch (_Type)
            {
                case eRobotShopType.Expedition:
                    result = TplItem.tongQian;
                    break;
                case eRobotShopType.Arena:
                    result = TplItem.wuDouBi;
                    break;
            }

            return result;
        }

        public static TplRobotShop GetTpl(int _Id)
        {
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotShop, _Id) as TplRobotShop;
        }
    }


}
