/*
 * Drives the hero detail popup by picking a left-hand tab (info, card, mai, story) and handing the
 * current hero model id to a left and a right child controller that draw the content. Both
 * children get UpdateHeroInfo as a callback, so picking a card on either side changes heroModelId
 * and redraws both sides with the current tab kept. The chosen tab lives in btnPre and preHeroInfo
 * and is restored by later Enter calls. Red dots and tutorial triggers come from static checks
 * keyed by the hero id.
 */
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// 详情界面:左侧按钮控制
    /// </summary>
    public class GameHeroInfoUICtr : QUIPanel
    {
        private Button btnInfo;
        private Button btnCard;
        private Button btnMai;
        private Button btnStory;

        private GameHeroLeftUICtr leftUICtr;
        private GameHeroRightUICtr rightUICtr;
        /// <summary>
        /// Tab shown last; it is None only until the first tab is chosen, which UpdatePanel uses to
        /// fall back to the info tab.
        /// </summary>
        private eBagType preHeroInfo;

        private int heroModelId;

        private Image imgMaiPoint;
        private Image imgStroyPoint;

        private GameObject goNormal;
        private GameObject goNoMai;

        private Button btnPre;

        public enum eBagType
        {
            None = 0,
            Info = 1,
            Card = 2,
            Mai = 3,
            Story = 4
        }


        public override void Init()
        {
            InitSomeInfo();
        }

        protected override void End()
        {
            leftUICtr.End();
            rightUICtr.End();
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            // Arguments are read only when the first one is an int, and the second must then be a
            // bool or the cast throws; otherwise the id and tab visibility from the previous open
            // stay in place.
            if (_Arg[0] is int)
            {
                heroModelId = (int) _Arg[0]; //模版对应的ID
                var isMai = (bool) _Arg[1];
                // Without mai, both the mai and story tabs are hidden and goNoMai is shown instead
                // of goNormal.
                btnMai.gameObject.SetActive(isMai);
                btnStory.gameObject.SetActive(isMai);

                goNormal.SetActive(isMai);
                goNoMai.SetActive(!isMai);
            }
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            // Re-selecting the stored button and tab redraws both sides for the possibly new hero
            // id.
            if (preHeroInfo != eBagType.None)
            {
                BtnInfo(btnPre, preHeroInfo);
            }
            else
            {
                BtnInfoClick();
            }
            UpdateRedState();
        }

        /// <summary>
        /// 初始化数据
        /// </summary>
        private void InitSomeInfo()
        {
            leftUICtr = GetGo<GameHeroLeftUICtr>("Left");
            rightUICtr = GetGo<GameHeroRightUICtr>("Right");
            // Either side reports a newly picked card through UpdateHeroInfo, which keeps the
            // current tab.
            leftUICtr.Init(UpdateHeroInfo);
            rightUICtr.Init(UpdateHeroInfo);

            btnInfo = InitBtnHaveSound("BtnInfo", BtnInfoClick);
            btnCard = InitBtnHaveSound("BtnCard", BtnCardClick);
            btnMai = InitBtnHaveSound("BtnMai", BtnMaiClick);
            btnStory = InitBtnHaveSound("BtnStory", BtnStroyClick);
            goNormal = GetGo("goNormal");
            goNoMai = GetGo("goNoMai");
            InitBtnHaveSound("BtnClose", CloseSelf);

            imgMaiPoint = GetImg("imgRedPoint");
            imgStroyPoint = GetImg("imgStroyRedPoint");
        }

        /// <summary>
        /// 点击界面上面的某个卡片时候刷新界面
        /// </summary>
        /// <param name="_Model"></param>
        private void UpdateHeroInfo(int _Model)
        {
            heroModelId = _Model;
            leftUICtr.ShowHeroInfo(heroModelId, false);
            //右侧保持点击状态不变,卡片的ID发生变化
            rightUICtr.ShowInfo(preHeroInfo, heroModelId);
        }

        /// <summary>
        /// 切换btn:左侧结构变化相同,唯一改变的是右侧
        /// </summary>
        /// <param name="_Btn"></param>
        /// <param name="_Type"></param>
        private void BtnInfo(Button _Btn, eBagType _Type)
        {
            // The left side is hidden only while the mai tab is active.
            leftUICtr.ShowHide(_Type != eBagType.Mai);

            // The old tab gets the normal sprite before the new one gets the pressed sprite, so
            // clicking the same tab again resets it and presses it again.
            if (btnPre != null)
            {
                btnPre.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnNormal");
                btnPre.image.SetNativeSize();
            }
            _Btn.image.sprite = QLoad.LoadSprite(eABType.UnlessLoginSpriteCommon, "bigLeftBtnPress");
            _Btn.image.SetNativeSize();
            btnPre = _Btn;

            // The tab must be stored before UpdateHeroInfo runs, because that call passes
            // preHeroInfo to the right side.
            preHeroInfo = _Type;
            UpdateHeroInfo(heroModelId);
        }

        private void BtnInfoClick()
        {
            BtnInfo(btnInfo, eBagType.Info);
            // The upgrade tutorial fires only when the left side reports info for this hero.
            if (GameHeroLeftUICtr.HaveInfo(heroModelId))
            {
                MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_HeroUpgrade);
            }    
        }

        private void BtnCardClick()
        {
            BtnInfo(btnCard, eBagType.Card);
        }

        private void BtnMaiClick()
        {
            BtnInfo(btnMai, eBagType.Mai);
            if (GameHeroRightMaiUICtr.HaveInfo(heroModelId))
            {
                MonoSingleton<QGuideManager>.Instance.TriggerTutorial(eTplType.Tutorial_Mai);
            }    
        }

        private void BtnStroyClick()
        {
            BtnInfo(btnStory, eBagType.Story);
        }

        private void UpdateRedState()
        {
            if (QApp.GetGameType() != eGameType.Version)
            {
                // Red dots are not touched at all for the Version game type.
                imgMaiPoint.gameObject.SetActive(GameHeroRightMaiUICtr.ArmyHaveInfo(heroModelId));
                imgStroyPoint.gameObject.SetActive(GameHeroRightStoryUICtr.HaveStroyFinsh(heroModelId));
            }
        }

        #region 外部展示的方法

        /// <summary>
        /// 展示一个请求详情
        /// </summary>
        /// <param name="_HeroId"></param>
        /// <param name="_CanMai"></param>
        public static void ShowHero(int _HeroId, bool _CanMai)
        {
            // The id and the flag are passed in the order Enter reads them: the int first, then
            // the bool.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.DreamAndGamePrefab,
                QUIName_DreamAndGame.GameHeroInfoUICtr.ToString(), _HeroId, _CanMai);
        }

        public static bool HaveInfo(int _HeroId)
        {
            // Returns true as soon as any of the three checks finds something for the hero; each
            // later check runs only while the result is still false.
            var res = GameHeroRightMaiUICtr.ArmyHaveInfo(_HeroId);
            if (!res)
            {
                res = GameHeroLeftUICtr.HaveInfo(_HeroId);
            }
            if (!res)
            {
                res = GameHeroRightStoryUICtr.HaveStroyFinsh(_HeroId);
            }

            return res;
        }

        #endregion
    }
}
