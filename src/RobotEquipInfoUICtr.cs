/*
 * Shows one robot equipment item and lets the player take it off, swap it, upgrade its slot or
 * reroll its extra stats. Enter picks the source: one argument is a backpack slot id, two are a
 * gundam id and an equipment position, and UpdateInfo reads the matching model from GamePlayerMng
 * to fill the texts. Button handlers only send requests through QNetMng. The upgrade and refresh
 * replies arrive through handlers registered in Init and removed in End, and these redraw the
 * panel. The static Show methods open the popup with those two argument shapes.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 机战装备信息界面
    /// </summary>
    public class RobotEquipInfoUICtr : QUIPanel
    {
        Text texName;
        Text texQua;
        Text texPos;
        Image imgInfo;
        Image imgXiLian;
        Text texBase;
        Text texAdd;
        Text texUpgradePrice;
        Text texChangePrice;

        /// <summary>
        /// Backpack slot id, or -1 when the panel shows an item fitted to a gundam.
        /// </summary>
        int slotId;
        //判断是高达栏位
        int position;
        /// <summary>
        /// Gundam that owns the shown item, or -1 when viewing a backpack item; every request this
        /// panel sends includes it.
        /// </summary>
        int gundamId;

        public override void Init()
        {
            base.Init();
            texName = GetTex("texName");
            texQua = GetTex("texQua");
            texPos = GetTex("texPos");
            imgInfo = GetImg("imgInfo");
            texBase = GetTex("texBase");
            texAdd = GetTex("texAdd");
            imgXiLian = GetImg("imgXiLian");
            texUpgradePrice = GetTex("texUpgradePrice");
            texChangePrice = GetTex("texChangeInfoPrice");

            InitBtnHaveSound("btnCancle", BtnCancleClick);
            InitBtnHaveSound("btnChangeEquip", BtnChangeEquipClick);
            InitBtnHaveSound("btnUpgrade", BtnUpgradeClick);
            InitBtnHaveSound("btnChangeInfo", BtnChangeInfoPriceClick);

            // Registered once here and removed in End; the button handlers below send the matching
            // requests.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EquipLevelUpgradeRes, EquipLevelUpgradeRes);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.RefreshEquipRes, RefreshEquipRes);
        }

        protected override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.EquipLevelUpgradeRes, EquipLevelUpgradeRes);
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.RefreshEquipRes, RefreshEquipRes);
        }

        /// <summary>
        /// 进入界面
        /// </summary>
        /// <param name="_Arg">0、栏位<para />1、ID、栏位</param>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            // All three are reset on each entry so values from an earlier opening don't carry
            // over; one argument sets slotId, and two set gundamId and position.
            slotId = -1;
            gundamId = -1;
            position = -1;

            if (0 < _Arg.Length)
            {
                if (_Arg.Length == 1)
                {
                    slotId = (int)_Arg[0];
                }
                else if (_Arg.Length == 2)
                {
                    gundamId = (int)_Arg[0];
                    position = (int)_Arg[1];
                }

                UpdatePanel();
            }
            else
            {
                // With no arguments there is nothing to show, so the popup closes at once.
                CloseSelf();
            }
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();

            UpdateInfo();
        }

        void UpdateInfo()
        {
            JsonEquipModel model = null;
            // slotId decides the source: a non-negative slot reads the backpack item, otherwise
            // the item fitted at position on gundamId is read.
            if (-1 < slotId)
            {
                model = Singleton<GamePlayerMng>.Instance.GetRobotEquipBySlotId(slotId);
            }
            else
            {
                model = Singleton<GamePlayerMng>.Instance.GetGundamById(gundamId).GetEquipByPosition(position);
            }

            TplRobotEquip tpl = model.Tpl;

            string info = tpl.GetName() + "Lv" + tpl.levelReq;
            texName.text = info;
            // Quality is shifted up by one before the cast to eFiveQuationType.
            info = "品质:" + QLangeage.TranFiveQuationTypeToStr((eFiveQuationType)(model.Quality + 1));
            texQua.text = info;
            texPos.text = tpl.GetPos();
            //强化属性
            texAdd.text = model.GetExtraPropDesc();

            //基础属性(强化后属性额外展示)
            JsonGundamModel gundamPos = Singleton<GamePlayerMng>.Instance.GetGundamById(gundamId);
            // A null gundam, which the ternary allows for, counts as slot level 0.
            int level = gundamPos == null ? 0 : gundamPos.GetLevelByEquipType(position);
            // Looks one level ahead, capped at maxLevel: slot level 2 gives level 3, so the bonus
            // and the TplItem.rongLianShi cost shown are those of the next upgrade; at the cap,
            // the max level's values are shown.
            level = Math.Min(level + 1, TplRobotEquipUpgrade.maxLevel);
            TplRobotEquipUpgrade upgrade = TplRobotEquipUpgrade.GetTpl(level);
            // add is the bonus that the next-level upgrade template computes for this equipment
            // template, appended after the base info.
            int add = upgrade.GetRealInfo(tpl);

            texBase.text = tpl.GetBaseInfo() + "+" + add;

            TplRobotExp exp = TplRobotExp.GetTpl(level);
            // Shown as the owned count over the count the upgrade at that level requires.
            info = Singleton<GamePlayerMng>.Instance.GetGoodNum(TplItem.rongLianShi) + "/" + exp.equipUpgrade.ToString();
            texUpgradePrice.text = info;

            int xiLianId = tpl.GetXiLianId();
            Sprite spr = SpriteGetTool.GetItemSpr(xiLianId);
            imgXiLian.sprite = spr;
            imgXiLian.SetNativeSize();
            // The reroll cost is shown as one of the xiLianId item, with the owned count before
            // "/1".
            int goodNum = Singleton<GamePlayerMng>.Instance.GetGoodNum(xiLianId);
            info = goodNum + "/1";
            texChangePrice.text = info;
        }

        void BtnCancleClick()
        {
            var _PDic = new { GundamId = gundamId, Position = position };
            // Closes right after sending, without waiting for a reply.
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GundamEquipTakeOffReq, _PDic);

            CloseSelf();
        }

        void BtnChangeEquipClick()
        {
            // Opens the selection popup filtered by the type mapped from position; SelectEnd
            // receives the chosen backpack slot.
            RobotEquipSelectUICtr.SelectEquip(GundamEquipUICtr.tranIndexToType(position), SelectEnd);
        }

        void SelectEnd(int _SlotId)
        {
            // Fits the chosen backpack slot into the same gundam position, then closes this panel.
            var _PDic = new { GundamId = gundamId, SlotId = _SlotId, Position = position };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GundamEquipTakeOnReq, _PDic);

            CloseSelf();
        }

        void BtnUpgradeClick()
        {
            var _PDic = new { GundamId = gundamId, Position = position };
            // The panel stays open; EquipLevelUpgradeRes redraws it when the reply arrives.
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EquipLevelUpgradeReq, _PDic);
        }

        void EquipLevelUpgradeRes(JToken _Token)
        {
            int result = _Token["Result"].ToObject<int>();
            // Only a successful result stores the returned gundam in GamePlayerMng before
            // redrawing, so the next-level values are recomputed from the new level; any other
            // result is ignored.
            if (result == (int)eEquipLevelUpgradeRes.Successed)
            {
                JsonGundamModel gundam = _Token["Gundam"].ToObject<JsonGundamModel>();
                Singleton<GamePlayerMng>.Instance.UpdateGundam(gundam);
                UpdateInfo();
            }
        }

        void RefreshEquipRes(JToken _Token)
        {
            // The handler stays registered while the panel is hidden, so it redraws only when the
            // panel is active.
            if (gameObject.activeInHierarchy)
            {
                UpdateInfo();
            }
        }

        void BtnChangeInfoPriceClick()
        {
            // Requests a reroll of the equipment at position on gundamId; the reply comes back
            // through RefreshEquipRes.
            var _PDic = new { Type = 2, Index = position, GundamId = gundamId };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.RefreshEquipReq, _PDic);
        }

        /// <summary>
        /// 查看背包内装备信息
        /// </summary>
        /// <param name="_SlotId">SlotId</param>
        public static void ShowEquipByNormal(int _SlotId)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.RobotEquipInfoUICtr.ToString(), _SlotId);
        }

        /// <summary>
        /// 查看机甲装备信息
        /// </summary>
        /// <param name="_GundamId">gundamId</param>
        /// <param name="_Position">装备栏位置</param>
        public static void ShowEquipBySlot(int _GundamId, int _Position)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.RobotEquipInfoUICtr.ToString(), _GundamId, _Position);
        }
    }
}
