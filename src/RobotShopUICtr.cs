/*
 * Runs the robot shop popup with two tabs, Arena and Expedition, over a fixed grid of cells found
 * under the layout. Init initialises every RobotShopItem with its position and subscribes to both
 * buy responses, and End removes those handlers. Entering selects the Arena tab. A tab switch
 * records shopType, updates all cells and shows the matching currency icon and amount. A cell's
 * buy goes out through BuyInfo, which chooses the request name by shopType, and either buy
 * response only refreshes the amount shown.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class RobotShopUICtr : QUIPanel
    {
        private Button btnOne;
        private Button btnTwo;
        private Image imgPriceType;
        private Text texPriceNum;
        private RobotShopItem[] arrayUICtr;
        /// <summary>
        /// The cell count is fixed at Init from the grid's children.
        /// </summary>
        private int uiLength;
        private GridLayoutGroup right;
        private eRobotShopType shopType;
        private Button btnPre;

        public override void Init()
        {
            base.Init();
            InitSomeInfo();
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ExpeditionShopBuyRes, ExpeditionShopBuyRes);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.ArenaShopBuyRes, ArenaShopBuyRes);
        }


        protected override void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ExpeditionShopBuyRes, ExpeditionShopBuyRes);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.ArenaShopBuyRes, ArenaShopBuyRes);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            BtnOneClick();
        }

        public void BuyInfo(int _Id)
        {
            // For any type other than the two listed, the request name stays empty.
            string requeStr = string.Empty;
            switch (shopType)
            {
                case eRobotShopType.Expedition:
                    requeStr = QNetName.Requre.ExpeditionShopBuyReq;
                    break;
                case eRobotShopType.Arena:
                    requeStr = QNetName.Requre.ArenaShopBuyReq;
                    break;
            }

            // Only the row id is sent, because the affordability check already happened in the
            // cell.
            var request = new { Id = _Id };
            MonoSingleton<QNetMng>.Instance.RequreInfo(requeStr, request);
        }

        private void InitSomeInfo()
        {
            right = GetGo<GridLayoutGroup>("right");
            // Cells are found once, and their order here sets each cell's index and therefore its
            // table row.
            arrayUICtr = right.GetComponentsInChildren<RobotShopItem>();
            uiLength = arrayUICtr.Length;
            for (int i = 0; i < uiLength; i++)
            {
                arrayUICtr[i].Init(i, this);
            }

            InitBtnHaveSound("BtnDay", BtnMapClick);
            btnOne = InitBtnHaveSound("BtnOne", BtnOneClick);
            btnTwo = InitBtnHaveSound("BtnTwo", BtnTwoClick);
            imgPriceType = GetImg("imgPriceType");
            texPriceNum = GetTex("texPriceNum");
            InitBtnHaveSound("btnClose", CloseSelf);
        }

        private void BtnInfo(Button _Btn, eRobotShopType _Type)
        {
            // Whichever tab was active goes back to the normal sprite, including the one just
            // clicked, before _Btn is marked pressed.
            if(btnPre != null)
            {
                btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnNormal");
                btnPre.image.SetNativeSize();
            }
            _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnPress");
            _Btn.image.SetNativeSize();
            btnPre = _Btn;
            shopType = _Type;

            // Every cell reloads its row for the new type.
            for (int i = 0; i < arrayUICtr.Length ; i++)
            {
                arrayUICtr[i].UpdateInfo(_Type);
            }

            // The icon comes from the same mapping the cells use, so it matches their price icons.
            imgPriceType.sprite = RobotShopItem.GetPriceDiammon(_Type);

            imgPriceType.SetNativeSize();

            UpdatePriceNum();
        }

        /// <summary>
        /// The amount is read from the player manager on each tab switch and after each buy
        /// response.
        /// </summary>
        private void UpdatePriceNum()
        {
            int goldId = TplRobotShop.GetGoldId(shopType);
            texPriceNum.text = Singleton<GamePlayerMng>.Instance.GetGoodNum(goldId).ToString();
        }

        private void BtnMapClick()
        {
            // This button only shows a fixed notice.
            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("暂未开放");
        }

        private void BtnOneClick()
        {
            BtnInfo(btnOne, eRobotShopType.Arena);
        }

        private void BtnTwoClick()
        {
            BtnInfo(btnTwo, eRobotShopType.Expedition);
        }

        private void ExpeditionShopBuyRes(JToken _Token)
        {
            UpdatePriceNum();
        }

        private void ArenaShopBuyRes(JToken _Token)
        {
            UpdatePriceNum();
        }

        /// <summary>
        /// Opens the panel as a normal popup from the robot prefab bundle, using the enum member's
        /// name.
        /// </summary>
        public static void Show()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.RobotPrefab, QUIName_Robot.RobotShopUICtr.ToString());
        }
    }
}
