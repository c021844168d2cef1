/*
 * Shows one arena opponent card. The owning panel calls Init once to cache the child widgets and
 * bind the confirm button. It then calls Show to fill the icon, name, rank and power, and a null
 * model hides the card. The confirm button hands the last shown model back to the owning panel to
 * request a fight.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class HeroInfoItemUICtr : QUIBase
    {
        private Image imgHeroInfo;
        private Text texName;
        private Text texOrder;
        private Text texPower;
        private RobotSportsUICtr root;
        private JsonArenaDataModel model;

        public void Init(RobotSportsUICtr _Root)
        {
            root = _Root;
            imgHeroInfo = GetImg("imgInfo");
            texName = GetTex("texName");
            texOrder = GetTex("texOrder");
            texPower = GetTex("texPower");
            InitBtnHaveSound("btnSure", BtnSureClick);
        }

        public void Show(JsonArenaDataModel _Model)
        {
            if(_Model != null)
            {
                model = _Model;
                // A HeadId of zero or below falls back to icon 1, so HeadId 0 loads icon 1 and
                // HeadId 7 loads icon 7.
                int n = 0 <_Model.HeadId ? _Model.HeadId : 1;
                Sprite sprite = SpriteGetTool.GetHeroIcon(n, eHeroIconType.Yuan);
                imgHeroInfo.sprite = sprite;
                imgHeroInfo.SetNativeSize();
                texName.text = _Model.Name;
                texOrder.text = "排名：" + _Model.Rank;
                texPower.text = "战斗力:" + RobotMng.TranInfoToPower(_Model.Prop);

                gameObject.SetActive(true);
            }
            else
                Hide();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void BtnSureClick()
        {
            // Only a non-null Show sets model, so a click before any such Show passes null.
            root.RequreFighting(model);
        }
    }
}
