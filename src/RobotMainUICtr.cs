/*
 * Drives the robot system's hub screen: it shows the main gundam's power, hero counts and energy,
 * and routes buttons to popups or to the ExploreUICtr child. UpdatePanel reads everything from
 * GamePlayerMng and then calls UpdateEnergy. UpdateEnergy redraws the energy count, restarts the
 * recovery countdown coroutine and forwards the change to the explore child's animation. The
 * explore child is initialised with widgets from this panel in Init and ended in End.
 */
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class RobotMainUICtr : QUIPanel
    {
        ExploreUICtr explore;

        Button btnPower;
        Button btnMain;
        Button btnMinor;
        Button btnAp;

        Text texPower;
        Text texMain;
        Text texMinor;
        Text texAp;
        //倒计时的描述
        Text texApDesc;

        /// <summary>
        /// Handle of the running countdown; at most one runs because UpdateEnergy stops it before
        /// starting another.
        /// </summary>
        Coroutine cor;

        public override void Init()
        {
            base.Init();
            texPower = GetTex("texPower");
            texMain = GetTex("texMain");
            texMinor = GetTex("texMinor");
            texAp = GetTex("texAp");
            texApDesc = GetTex("texApDesc");

            InitBtnHaveSound("btnClose", BtnBackClick);
            InitBtnHaveSound("btnGundam", BtnGundamClick);
            InitBtnHaveSound("btnSports", BtnSportsClick);
            InitBtnHaveSound("btnExpedition", BtnExpeditionClick);
            InitBtnHaveSound("btnExplore", BtnExploreClick);
            InitBtnHaveSound("btnBank", BtnBankClick);
            btnPower = InitBtnHaveSound("imgPower", BtnPowerClick);
            btnMain = InitBtnHaveSound("imgMain", BtnMainClick);
            btnMinor = InitBtnHaveSound("imgMinor", BtnMinorClick);
            btnAp = InitBtnHaveSound("imgAp", BtnApClick);

            GameObject goApAnim = GetGo("goApAnim");
            Text texApAnim = GetTex("texApAnim");
            Image imgApInfo = GetImg("imgApInfo");

            explore = GetGo<ExploreUICtr>("ExploreCtr");
            // The child receives this panel's energy animation widgets, so its animation plays on
            // them.
            explore.Init(goApAnim, imgApInfo, texApAnim);
        }

        protected override void End()
        {
            base.End();

            explore.End();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);

            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            base.UpdatePanel();

            JsonGundamModel gundam = Singleton<GamePlayerMng>.Instance.GetMainGundam();

            texPower.text = RobotMng.TranInfoToPower(gundam.Prop).ToString();
            texMain.text = gundam.GetHero1Num() + "/6";
            texMinor.text = gundam.GetHero2Num().ToString();

            // Passes a change of 0 when simply redrawing.
            UpdateEnergy(Singleton<GamePlayerMng>.Instance.model.Energy, 0);
        }

        void ShowInfo(eRobotSys _Sys)
        {
            explore.EnterRobotSys(_Sys);
        }

        void BtnBackClick()
        {
            MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, null);
        }

        void BtnGundamClick()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.GundamUICtr.ToString());
        }

        void BtnSportsClick()
        {
            ShowInfo(eRobotSys.Arena);
        }

        void BtnExpeditionClick()
        {
            ShowInfo(eRobotSys.Expedition);
        }

        void BtnExploreClick()
        {
            int _Num = Singleton<GamePlayerMng>.Instance.model.Energy.Num;
            // Exploring needs at least one energy, and clicks are ignored while the explore
            // animation is playing.
            if (0 < _Num)
            {
                if (!explore.isAniming)
                    explore.ExploreReq();
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("黑火不足");
            }
        }

        void BtnBankClick()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.UnlessLoginPrefab, QUIName_Robot.RobotPageUICtr.ToString());
        }

        public void UpdateEnergy(JsonApModel _Model, int _Change)
        {
            texAp.text = _Model.Num + "/" + _Model.MaxNum;

            // Stopped first so only one countdown writes to texApDesc.
            if (cor != null)
                StopCoroutine(cor);

            DateTime time = QTool.TranTime(_Model.LastTime);
            TimeSpan span = QApp.GetNowTime() - time;
            // Seconds left until the next recovery. RecoveryTime is in minutes, so a RecoveryTime
            // of 5 with 120 seconds elapsed since LastTime gives 300 - 120 = 180.
            int longTime = _Model.RecoveryTime * 60 - (int)span.TotalSeconds;
            // The countdown starts only while the object is active, since Unity can't start
            // coroutines on an inactive object. It also needs time left and GetCanAdd to allow
            // more energy.
            if (gameObject.activeSelf && 0 < longTime && _Model.GetCanAdd())
            {
                cor = StartCoroutine(IeAp(longTime));
            }

            explore.APAnim(_Change);
        }

        IEnumerator IeAp(int _Timer)
        {
            // Waits one frame before the first label update.
            yield return 0;

            while (0 < _Timer)
            {
                int mimute = _Timer / 60;
                int second = _Timer % 60;
                // Builds a zero-padded mm:ss text digit by digit: 185 seconds gives 3 minutes and
                // 5 seconds, shown as 03:05.
                texApDesc.text = "黑火:" + (mimute / 10) + ((mimute % 10) + ":" + (second / 10) + (second % 10));

                yield return new WaitForSeconds(1);
                _Timer--;
            }

            // When the countdown ends, the label reverts and the handle is cleared.
            texApDesc.text = "黑火";
            cor = null;
        }

        void BtnPowerClick()
        {
            // Each info button passes its topic and its own world position to SkillInfoDescUICtr.
            SkillInfoDescUICtr.OpenInfo(eRobotMain.Power, btnPower.transform.position);
        }

        void BtnMainClick()
        {
            SkillInfoDescUICtr.OpenInfo(eRobotMain.MainHero, btnMain.transform.position);
        }

        void BtnMinorClick()
        {
            SkillInfoDescUICtr.OpenInfo(eRobotMain.MinorHero, btnMinor.transform.position);
        }

        void BtnApClick()
        {
            SkillInfoDescUICtr.OpenInfo(eRobotMain.Ap, btnAp.transform.position);
        }
    }
}
