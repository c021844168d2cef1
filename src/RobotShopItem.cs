/*
 * Fills one shop cell from the robot shop table and handles its buy button. The shop calls Init
 * once with the cell's position, then calls UpdateInfo on each tab switch. The cell reads table
 * row index + 1 and picks that row's array for the shop type. The first two entries build the item
 * model and the third is the price. Buying checks the player's currency for that shop type and
 * either asks the shop to send the request or shows a shortfall message.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class RobotShopItem : QUIBase
    {
        private GoodUICtr good;
        private Text texName;
        private Text texPrice;
        private Image imgType;
        private int index;
        private int id;
        private eRobotShopType type;
        private RobotShopUICtr shop;
        private int[] info;

        public void Init(int _Index,RobotShopUICtr _UICtr)
        {
            index = _Index;
            shop = _UICtr;
            good = GetGo<GoodUICtr>("GoodUICtr");
            good.Init(GoodUICtr.NormalShowInfo);
            texName = GetTex("texName");
            texPrice = GetTex("texPrice");
            imgType = GetImg("imgDiammon");
            InitBtnHaveSound("btnBuy", BtnBuyClick);
        }

        public void UpdateInfo(eRobotShopType _Type)
        {
            type = _Type;
            // Rows are 1-based, so the cell at index 0 shows row 1.
            id = index + 1;


            TplRobotShop tpl = TplRobotShop.GetTpl(id);

            // For any other type, info keeps its value from the previous call, or stays null on
            // the first call.
            switch(_Type)
            {
                case eRobotShopType.Expedition:
                    info = tpl.shop2;
                    break;
                case eRobotShopType.Arena:
                    info = tpl.shop1;
                    break;
            }

            JsonItemModel model = new JsonItemModel(info[0],info[1]);
            good.ShowInfo(model);
            texPrice.text = info[2].ToString();
            texName.text = model.GetGoodName();
            imgType.sprite = GetPriceDiammon(_Type);
            imgType.SetNativeSize();
        }

        private void BtnBuyClick()
        {
            int goldId = TplRobotShop.GetGoldId(type);
            int num = Singleton<GamePlayerMng>.Instance.GetGoodNum(goldId);
            // A price equal to the held amount is enough; for example, price 50 with 50 held goes
            // through.
            if(info[2] <= num)
            {
                shop.BuyInfo(id);
            }
            else
            {
                TplItem tpl = TplItem.GetTpl(goldId);
                string str = tpl.GetName() + "不足，无法购买";
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(str);
            }
        }

        /// <summary>
        /// The shop panel's currency icon also uses this method, and any other type yields null.
        /// </summary>
        public static Sprite GetPriceDiammon(eRobotShopType _Type)
        {
            Sprite sprite = null;
            switch(_Type)
            {
                case eRobotShopType.Expedition:
                    sprite = QLoad.LoadSprite(eABType.RobotSprite, "tongQian");
                    break;
                case eRobotShopType.Arena:
                    sprite = QLoad.LoadSprite(eABType.RobotSprite, "wuDouBi");
                    break;
            }
            return sprite;
        }
    }
}
