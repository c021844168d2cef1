/*
 * The settings panel. Init finds its controls and wires the buttons and audio toggles, and Enter
 * refreshes the name, head icon and toggle states through UpdatePanel. Its buttons open the rename
 * and avatar popups or the activity screen, or sign out.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 设置界面
    /// </summary>
    public class SettingUICtr : QUIPanel
    {
        #region Field

        // 音乐和音效开关
        Toggle togMusic, togEffect;

        Image imgHead;
        Text texName;

        #endregion

        #region Unity

        public override void Init()
        {
            base.Init();

            InitSomeInfo();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            // 头像姓名
            texName.text = Singleton<GamePlayerMng>.Instance.GetName();
            imgHead.sprite = Singleton<GamePlayerMng>.Instance.GetHeadIcon();
            imgHead.SetNativeSize();

            // 音量
            togMusic.isOn = Singleton<QGameSetupSingleton>.Instance.GetAudioSetting(true);
            // Setting isOn raises onValueChanged when the value differs, so the stored setting
            // passes back through BtnMusicChange and BtnEffectChange. The true argument selects
            // music and false selects effects, matching ChangeSetting.
            togEffect.isOn = Singleton<QGameSetupSingleton>.Instance.GetAudioSetting(false);
        }

        #endregion Unity

        #region Custom

        void InitSomeInfo()
        {
            texName = GetTex("texName");
            imgHead = GetImg("imgHead");
            // Both the head background and btnChangeIcon open the avatar picker.
            InitBtnHaveSound("btnHeadBg", BtnChangeHeadClick);

            InitBtnHaveSound("btnClose", CloseSelf);

            InitBtnHaveSound("btnReward", BtnRewardClick);

            InitBtnHaveSound("btnActivity", BtnConnectClick);

            InitBtnHaveSound("btnExit", BtnExitClick);
            InitBtnHaveSound("btnChangeName", BtnChangeNameClick);
            InitBtnHaveSound("btnChangeIcon", BtnChangeHeadClick);

            togEffect = this.GetGo<Toggle>("togEffect");
            togMusic = this.GetGo<Toggle>("togMusic");

            // The listeners are added here, so any isOn change made later in UpdatePanel also
            // reaches them.
            togMusic.onValueChanged.AddListener(BtnMusicChange);
            togEffect.onValueChanged.AddListener(BtnEffectChange);
        }

        void BtnMusicChange(bool _Music)
        {
            MonoSingleton<QAudioSingleton>.Instance.ChangeSetting(_Music, true);
        }

        void BtnEffectChange(bool _Effect)
        {
            MonoSingleton<QAudioSingleton>.Instance.ChangeSetting(_Effect, false);
        }

        void BtnRewardClick()
        {
        }

        void BtnConnectClick()
        {
            ActivityUICtr.OpenActivity();
        }

        void BtnExitClick()
        {
            // Sign-out runs in this order: the SDK profile is signed off with the player id, then
            // the network client closes, then the game reinitialises.
            MonoSingleton<QSDKManager>.Instance.OnProfileSignOff(Singleton<GamePlayerMng>.Instance.model.Id);
            MonoSingleton<QNetMng>.Instance.CloseClient();
            MonoSingleton<QApp>.Instance.InitGame();
        }

        void BtnChangeNameClick()
        {
            // The popup opens with no arguments; the rename popup clears its own field on Enter.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePopup, QUIName_Game.SettingChangeNameUICtr.ToString());
        }

        void BtnChangeHeadClick()
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.GamePopup, QUIName_Game.SettingChangeIconUICtr.ToString());
        }

        #endregion Custom
    }
}
