/*
 * Runs the stone-tablet panel, which has three tabs: a card sub-panel, a study sub-panel, and a
 * third tab that hides both. Init finds the child widgets, hands each sub-controller its red-dot
 * image, wires the tab and close buttons, builds the Spine animations and subscribes to the
 * guide-end and card-star-upgrade events. Enter reselects the last tab, or the card tab on first
 * entry, and refreshes both sub-panels and the collection progress bar. It then plays tablet
 * animation "1" unless the tablet tutorial is running, in which case GuideInfo plays it after that
 * guide step ends. BtnInfo is the only place where the selected tab changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class GameShiBeiUICtr : QUIPanel
    {
        /// <summary>
        /// None is only the starting value of shiBeiType before any tab is clicked; BtnInfo's
        /// switch does nothing for it.
        /// </summary>
        public enum eShiBeiType
        {
            None,
            Card,
            Study,
            JiGuanShou,
        }

        Button btnOne;
        Button btnTwo;
        Button btnThree;
        /// <summary>
        /// The currently highlighted tab button; it stays null until the first BtnInfo call, and
        /// Enter uses that null to detect the first entry.
        /// </summary>
        Button btnPre;

        /// <summary>
        /// Kept alongside btnPre so Enter can reapply the same tab on later entries.
        /// </summary>
        eShiBeiType shiBeiType;

        ShiBeiCardUICtr cardUICtr;
        ShiBeiStudyUICtr studyUICtr;
        /// <summary>
        /// The two red-dot images are fetched before the sub-controllers' Init calls because those
        /// calls receive them; the event handlers added at the end are removed in End.
        /// </summary>
        public override void Init()
        {
            base.Init();
            imgCardPoint = GetImg("imgCardPoint");
            imgStudyPoint = GetImg("imgStudyPoint");

            cardUICtr = GetGo<ShiBeiCardUICtr>("Card");
            cardUICtr.Init(imgCardPoint);
            studyUICtr = GetGo<ShiBeiStudyUICtr>("Study");
            studyUICtr.Init(imgStudyPoint);

            traAnimShaker = GetTra("shibeiAnim");
            btnOne = InitBtnHaveSound("BtnOne", BtnOneClick);
            btnTwo = InitBtnHaveSound("BtnTwo", BtnTwoClick);
            btnThree = InitBtnHaveSound("BtnThree", BtnThreeClick);
            InitBtnHaveSound("btnClose", CloseSelf);

            IniSpine();

            texNum = GetTex("texNumInfo");
            imgProgress = GetImg("imgProgress");

            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.GuideEnd, new System.Action<object>(GuideInfo));
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.cardUpgradeStar, new System.Action(EventUpgradeStar));
        }

        QSpineNormalCtr bgCtr;
        QSpineNormalCtr shibeiCtr;
        QSpineNormalCtr shiBing1Ctr;
        QSpineNormalCtr shiBing2Ctr;
        Text texNum;

        Image imgCardPoint;
        Image imgStudyPoint;

       
        int allNum = 200;//共计200张卡牌图 在有神装备之前

        /// <summary>
        /// Any exception inside the block is only logged, so every controller after the failing
        /// step stays unassigned.
        /// </summary>
        void IniSpine()
        {
            try
            {
                bgCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.GameSpineCommon, "qie_SkeletonData", GetTra("traYun"));
                bgCtr.PlayAnim("animation", true, false);
                // Moving the cloud background to first sibling makes it draw beneath its siblings
                // in UI order.
                bgCtr.transform.SetAsFirstSibling();

                shibeiCtr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.GameSpineCommon, "qie3_SkeletonData", GetTra("traShiBei"));
                shibeiCtr.ShowOrHide(true);
                // Looping "3" is the resting tablet pose; PlayShibeiAnim plays no sound for it.
                PlayShibeiAnim("3", true);

                shiBing1Ctr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.GameSpineCommon, "shibing_SkeletonData", GetTra("traShiBing1"));
                shiBing1Ctr.PlayAnim("standby", true, false);

                shiBing2Ctr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.GameSpineCommon, "shibing2_SkeletonData", GetTra("traShiBing2"));
                shiBing2Ctr.PlayAnim("standby", true, false);
            }
            catch
            {
                Debug.Log("石碑初始化动画失败");
            }
        }

        Image imgProgress;

        Transform traAnimShaker;
        protected override void End()
        {
            studyUICtr.End();
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.GuideEnd, new System.Action<object>(GuideInfo));
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.cardUpgradeStar, new System.Action(EventUpgradeStar));
        }

        /// <summary>
        /// A null btnPre goes through BtnOneClick, which also triggers the first tablet tutorial;
        /// otherwise the stored button and type are reapplied without triggering any tutorial.
        /// </summary>
        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            if (btnPre == null)
            {
                BtnOneClick();
            }
            else
            {
                BtnInfo(btnPre, shiBeiType);
            }
            UpdatePanel();

            bool result = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideShiBei, eTplType.Tutorial_ShiBei1);//指引中
            // When Guiding reports the tablet guide is in progress, the animation is left to
            // GuideInfo instead.
            if (result == false)//过场动画石碑
            {
                PlayShibeiAnim("1");
            }
        }

        public override void UpdatePanel()
        {
            
            cardUICtr.UpdatePanel();
            studyUICtr.UpdatePanel();

            // Progress counts the entries in the player's Cards collection.
            int num = Singleton<GamePlayerMng>.Instance.model.Cards.Count;
            // With 50 cards the bar fills 50/200 = 0.25 and the label reads "50/200"; casting both
            // sides to float avoids integer division, which would give 0.
            imgProgress.fillAmount = (float)num / (float)allNum;
            texNum.text = num + "/" + allNum;
        }

        string curName = string.Empty;
        /// <summary>
        /// curName starts empty, so the first call always plays. Asking again for the animation
        /// already recorded is ignored, so a second request for "1" does not restart it or replay
        /// its sound.
        /// </summary>
        void PlayShibeiAnim(string _Name,bool _Loop = false)
        {
            if (curName != _Name)
            {
                shibeiCtr.PlayAnim(_Name, _Loop, false);
                if(_Name != "3")
                {
                    MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.game_shibeiAnim, 1);
                }
                curName = _Name;
            }
        }

        /// <summary>
        /// The previous button is reset to the normal sprite before the new one gets the pressed
        /// sprite. SetNativeSize follows each swap because the two sprites may differ in size.
        /// Clicking the active tab again resets and re-presses it and re-enters its sub-panel,
        /// which rebuilds that sub-panel's list.
        /// </summary>
        private void BtnInfo(Button _Btn, eShiBeiType _Type)
        {

            if (btnPre != null)
            {
                btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnNormal");
                btnPre.image.SetNativeSize();
            }
            btnPre = _Btn;
            btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnPress");
            btnPre.image.SetNativeSize();

            shiBeiType = _Type;
            switch (_Type)
            {
                case eShiBeiType.Card:
                    cardUICtr.Enter();
                    studyUICtr.Exit();
                    break;
                case eShiBeiType.Study:
                    cardUICtr.Exit();
                    studyUICtr.Enter();
                    break;
                case eShiBeiType.JiGuanShou:
                    cardUICtr.Exit();
                    studyUICtr.Exit();
                    break;
            }
        }

        private void BtnOneClick()
        {
            // The tutorial is triggered before the tab switch, on every click including the
            // automatic one from Enter.
            MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_ShiBei1);
            BtnInfo(btnOne, eShiBeiType.Card);
        }
        private void BtnTwoClick()
        {
            MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_ShiBei2);
            BtnInfo(btnTwo, eShiBeiType.Study);
        }
        private void BtnThreeClick()
        {
            BtnInfo(btnThree, eShiBeiType.JiGuanShou);
        }

        //当卡牌升级 友情提醒
        void EventUpgradeStar()
        {
            Sprite spr = QLoad.LoadSprite(eABType.GameSprite, "AddCard");
            MonoSingleton<QHudTextMng>.Instance.ShowIconInfo(spr, texNum.rectTransform, 1, Vector3.zero, "#FFFFFFFF");
            Singleton<SharkMng>.Instance.StartShark(traAnimShaker, 1, 0.5f);
            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("石碑即将碎裂");
        }

        //方法过场动画
        void GuideInfo(object _Info)
        {
            // The payload is read as a list of ints, with element 0 the tutorial type and element
            // 1 the guide step.
            List<int> info = _Info as List<int>;
            eTplType type = (eTplType)info[0];

            switch (type)
            {
                case eTplType.Tutorial_ShiBei1:
                    // The delayed animation runs only for the first tablet tutorial ending at the
                    // guideShiBei step; every other type or step is ignored.
                    if (info[1] == QGuideManager.guideShiBei)
                    {
                        QTool.WaitTime(0.5f, delegate
                        {
                            PlayShibeiAnim("1");
                        }, string.Empty);
                        return;
                    }
                    break;
            }
        }

    }
}
