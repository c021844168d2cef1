/*
 * Shows the main gundam's panel: its name, spine animation, level and experience bar, and three
 * tabbed sub-panels for properties, heroes and equipment, switched by three buttons. Init must run
 * first to look up every widget and initialise each sub-panel. Enter then loads the main gundam
 * through UpdateGundam and either reopens the tab chosen earlier or defaults to the property tab.
 * The fields gundamId, gundamType and btnPre persist across Enter calls, so the panel keeps the
 * chosen gundam and tab while it lives, and BtnInfo passes gundamId to whichever sub-panel it
 * shows.
 */
using DG.Tweening;
using Spine.Unity;
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
namespace JiangHu
{
    public class GundamUICtr : QUIPanel
    {
        Button btnOne;
        Button btnTwo;
        Button btnThree;

        //change
        Text texGundamName;
        Transform traSpine;

        Image imgExp;
        Text texLevel;
        Text texExp;

        //three
        GundamRightCommon properCtr;
        GundamRightCommon heroCtr;
        GundamRightCommon equipCtr;

        QSpineNormalCtr spineCtr;

        Button btnPre;

        eGundamType gundamType;

        /// <summary>
        /// Starts at -1 so the first UpdateGundam call with any real id passes the change check and
        /// loads the model.
        /// </summary>
        int gundamId = -1;

        #region Unity fun
        public override void Init()
        {
            base.Init();
            traSpine = GetTra("spinePoine");
            texGundamName = GetTex("texName");
            InitBtnHaveSound("btnClose", CloseSelf);
            InitBtnHaveSound("btnChange", BtnChangeClick);

            btnOne = InitBtnHaveSound("BtnOne", BtnOneClick) as Button;
            btnTwo = InitBtnHaveSound("BtnTwo", BtnTwoClick) as Button;
            btnThree = InitBtnHaveSound("BtnThree", BtnThreeClick) as Button;

            // Each sub-panel is fetched by name and initialised here, and End tears down the same
            // three, so the two lists must stay in step.
            properCtr = GetGo<GundamRightCommon>("RobotPropertyUICtr");
            properCtr.Init();
            heroCtr = GetGo<GundamRightCommon>("RobotHeroUICtr");
            heroCtr.Init();
            equipCtr = GetGo<GundamRightCommon>("RobotEquipUICtr");
            equipCtr.Init();

            imgExp = GetImg("imgExp");
            texLevel = GetTex("texLevel");
            texExp = GetTex("texExp");
        }

        protected override void End()
        {
            base.End();
            properCtr.End();
            heroCtr.End();
            equipCtr.End();
        }
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdateGundam(GamePlayerMng.Instance.GetMainGundamId());
            // gundamType is None only before any tab has been chosen, so the first Enter selects
            // the property tab; later Enters re-show the remembered tab with the current gundamId.
            if (gundamType != eGundamType.None)
            {
                BtnInfo(btnPre, gundamType);
            }
            else
            {
                BtnOneClick();
            }
        }
        public override void UpdatePanel()
        {
            base.UpdatePanel();
            // Only the property sub-panel is refreshed here; the hero and equipment panels update
            // only when BtnInfo shows them.
            properCtr.UpdatePanel();
        }
        #endregion


        void UpdateExpInfo(JsonGundamModel model)
        {
            // The bar targets the next level's template, so level 4 reads template 5. The id is
            // clamped to the template count, so with 10 RobotExp templates a level-10 gundam reads
            // template 10 rather than a missing 11.
            int lv = model.Level + 1;
            int max = MonoSingleton<TplTool>.Instance.GetTplDatas(eTplType.RobotExp).Count;
            lv = Math.Min(lv, max);
            TplRobotExp tpl = TplRobotExp.GetTpl(lv);
            texLevel.text = model.Level + "级";
            // Without a template the level text still updates, but the bar and exp text keep their
            // previous values.
            if (tpl != null)
            {
                // Both values are cast to float before dividing, so 150 exp out of 300 fills 0.5
                // instead of integer-dividing to 0.
                imgExp.fillAmount = (float)model.Exp / (float)tpl.levelExp;
                texExp.text = model.Exp + "/" + tpl.levelExp;
            }
        }
        void UpdateGundam(int _Id)
        {
            // An unchanged id skips the reload, so re-entering with the same main gundam keeps the
            // current spine and labels.
            if (gundamId != _Id)
            {
                gundamId = _Id;
                JsonGundamModel gundam = GamePlayerMng.Instance.GetGundamById(gundamId);
                if (gundam != null)
                {
                    TplRobotProp tpl = TplRobotProp.GetTpl(gundam.Id);
                    texGundamName.text = tpl.GetName();

                    // The spine object is created once under traSpine; later gundams reuse it by
                    // re-initialising it with the new skeleton asset instead of creating another
                    // object.
                    if (spineCtr == null)
                    {
                        spineCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.RobotSpine, tpl.GetSpineModle(), traSpine);
                    }
                    else
                    {
                        SkeletonDataAsset sda = QLoad.LoadSDA(eABType.RobotSpine, tpl.GetSpineModle());
                        spineCtr.Init(sda);
                    }
                    spineCtr.PlayAnim(RobotAnimName.standby, true, false);
                    UpdateExpInfo(gundam);
                }
            }
        }


        void BtnInfo(Button _Btn, eGundamType _Type)
        {
            if(btnPre != null)
            {
                // The previously pressed button goes back to the normal sprite; SetNativeSize
                // resizes each image to match the sprite it now holds.
                btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnNormal");
                btnPre.image.SetNativeSize();
            }
            btnPre = _Btn;
            btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnPress");
            btnPre.image.SetNativeSize();
            gundamType = _Type;
            // Each tab shows exactly one sub-panel and hides the other two; None matches no case
            // and leaves visibility unchanged.
            switch (_Type)
            {
                case eGundamType.Property:
                    properCtr.Show(gundamId);
                    heroCtr.Hide();
                    equipCtr.Hide();
                    break;
                case eGundamType.Hero:
                    properCtr.Hide();
                    heroCtr.Show(gundamId);
                    equipCtr.Hide();
                    break;
                case eGundamType.Equip:
                    properCtr.Hide();
                    heroCtr.Hide();
                    equipCtr.Show(gundamId);
                    break;
            }
        }




        void BtnOneClick()
        {
            BtnInfo(btnOne, eGundamType.Property);
        }
        void BtnTwoClick()
        {
            BtnInfo(btnTwo, eGundamType.Hero);
        }
        void BtnThreeClick()
        {
            BtnInfo(btnThree, eGundamType.Equip);
        }
        void BtnChangeClick()
        {
            
        }

        public enum eGundamType
        {
            None,
            Property,
            Hero,
            Equip
        }

    }
}
