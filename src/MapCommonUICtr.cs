/*
 * A popup without a mask that shows the player's food, gold, attack, defence, ap, hp with a fill
 * bar, and head icon, all read from DreamPlayerMng and GamePlayerMng. Init subscribes three update
 * handlers to the event singleton, and End removes the same three. Enter fills every field once
 * and adds a caller-supplied extra amount to the displayed food.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class MapCommonUICtr : QUIPanel
    {
        protected Text texFood;
        protected Text texGold;

        private Text texHp;
        private Text texAtk;
        private Text texDef;
        private Text texAp;

        private Image imgHp;
        private Image imgHead;

        private List<Graphic> fades;
        private GameObject goTop;
        /// <summary>
        /// extraFood是额外的增加的食物,为了在商店买东西时显示计算出当前有多少食物
        /// </summary>
        private int extraFood;
        public override void Init()
        {
            texFood = GetTex("TexFood");
            texGold = GetTex("TexGold");

            texHp = GetTex("texHp");
            texAtk = GetTex("texAtk");
            texDef = GetTex("texDef");
            texAp = GetTex("texAp");

            imgHp = GetImg("imgHp");
            imgHead = GetImg("imgHead");

            if (goTop != null)
            {
                fades = new List<Graphic>();
                QExtend.GetGraphics(goTop.transform, fades);

            }

            // Each handler added here has a matching RemoveEvent in End, so the subscriptions last
            // only as long as the panel.
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.foodUpdate, UpdateFood);
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.goldUpdate, UpdateGold);
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.atkdefapUpdate, UpdateAtkDef);
        }
       
        protected override void End()
        {
            base.End();
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.foodUpdate, UpdateFood);
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.goldUpdate, UpdateGold);
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.atkdefapUpdate, UpdateAtkDef);
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // _Arg[0] must be present, and OpenInfo always passes one. Example: food 10 with extra
            // 5 shows 15 until a foodUpdate event arrives, after which UpdateFood shows 10 because
            // it does not add the extra.
            extraFood=QTool.TranToInt(_Arg[0]);
            texFood.text = (Singleton<DreamPlayerMng>.Instance.GetFood()+extraFood).ToString();
            UpdateAtkDef();
            UpdateGold();
        }
        private void UpdateAtkDef()
        {
            DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
            // All the stat fields are skipped when texAtk is absent, so the other stat references
            // are only used in layouts that have it.
            if (texAtk != null)
            {
                texAtk.text = mng.GetAtk().ToString();
                texDef.text = mng.GetDef().ToString();
                texAp.text = mng.GetAp().ToString();
                texHp.text = mng.GetCurHp() + "/" + mng.GetMaxHp();
                // The float cast keeps the division fractional, so a current hp of 30 against a
                // max of 120 fills 0.25 rather than 0.
                imgHp.fillAmount = (float)mng.GetCurHp() / mng.GetMaxHp();
                imgHead.sprite = Singleton<GamePlayerMng>.Instance.GetHeadIcon();
            }
        }
        private void UpdateFood()
        {
            texFood.text = Singleton<DreamPlayerMng>.Instance.GetFood().ToString();
        }

        private void UpdateGold()
        {
            texGold.text = Singleton<DreamPlayerMng>.Instance.GetGold().ToString();
        }

        public static void OpenInfo(int _ExtraFood)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.DreamPopup, QUIName_Dream.MapCommonUICtr.ToString(), new object[] { _ExtraFood });
        }
        public static void CloseInfo()
        {
            MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(eABType.DreamPopup, QUIName_Dream.MapCommonUICtr.ToString());
        }
    }
}
