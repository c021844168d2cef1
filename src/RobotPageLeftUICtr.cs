/*
 * Shows the detail panel for one robot equipment slot and offers decompose and refine actions.
 * Init caches the widgets, binds both buttons and subscribes to the equipment-refresh network
 * callback; End must be called to unsubscribe. Show by slot looks the equipment up in the player
 * manager, then the model overload fills the name, level requirement, quality, position and
 * properties. Both actions confirm through a dialog before sending a request keyed by the stored
 * slotId, and the refresh response redraws the panel from the returned equipment.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace JiangHu
{
    public class RobotPageLeftUICtr : QUIBase
    {
        private Text texName;
        private Text texQua;
        private Text texPos;
        private Image imgInfo;
        private Text texBase;
        private Text texAdd;
        /// <summary>
        /// This is the slot last passed to Show(int). The model overload leaves it unchanged, so
        /// decompose and refine keep targeting that slot.
        /// </summary>
        private int slotId;
        private JsonEquipModel model;

        public void Init()
        {
            texName = GetTex("texName");
            texQua = GetTex("texQua");
            texPos = GetTex("texPos");
            imgInfo = GetImg("imgInfo");
            texBase = GetTex("texBase");
            texAdd = GetTex("texAdd");
            InitBtnHaveSound("btnDecompose", BtnDecomposeClick);
            InitBtnHaveSound("btnChangeInfo", BtnChangeInfoPriceClick);

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.RefreshEquipRes, RefreshEquipRes);
        }

        public void End()
        {
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.RefreshEquipRes, RefreshEquipRes);
        }

        public void Show(int _Index)
        {
            slotId = _Index;
            model = Singleton<GamePlayerMng>.Instance.GetRobotEquipBySlotId(slotId);
            Show(model);
         }

        public void Show(JsonEquipModel model)
        {
            this.model = model;
            gameObject.SetActive(true);
            // Precondition: model must be non-null, because Tpl is read without a check.
            TplRobotEquip tpl = model.Tpl;
            string str = tpl.GetName() + "Lv" + tpl.levelReq;
            texName.text = str;
            // Quality is shifted by one before the enum cast, so Quality 0 maps to enum value 1.
            str = "品质:" + QLangeage.TranFiveQuationTypeToStr( (eFiveQuationType)(model.Quality+1));
            texQua.text = str;
            texPos.text = tpl.GetPos();
            texBase.text = tpl.GetBaseInfo() + "+" + tpl.basicProp;
            texAdd.text = model.GetExtraPropDesc();
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        private void BtnDecomposeClick()
        {
            string str = "确认要分解装备:";
            // The item name is wrapped in a fixed colour inside the confirmation text.
            str += QExtend.ChangeStrColor(model.GetGoodName(), "" + "#59E800FF" + "") + "吗?";
            CommonSureUICtr.ShowInfo(str, "确定", () =>
            {
                // The request is sent only after the player confirms in the dialog.
                var request = new { Type = 1, SlotId = slotId };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EquipDecomposeReq, request);
            }, true, "取消", null, true);
        }

        private void BtnChangeInfoPriceClick()
        {
            string str = "确认要洗练装备:";
            str += QExtend.ChangeStrColor(model.GetGoodName(), "" + "#59E800FF" + "") + "吗?";
            CommonSureUICtr.ShowInfo(str, "确定", () =>
            {
                var request = new { Type = 1, Index = slotId, GundamId = 0 };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.RefreshEquipReq, request);
            }, true, "取消", null, true);
        }

        private void RefreshEquipRes(JToken _Token)
        {
            // Responses are ignored while the panel is hidden, because Show would otherwise
            // activate it.
            if(gameObject.activeInHierarchy)
            {
                // The response is expected to carry an Equip object.
                JsonEquipModel model = _Token["Equip"].ToObject<JsonEquipModel>();
                Show(model);
            }
        }
    }
}
