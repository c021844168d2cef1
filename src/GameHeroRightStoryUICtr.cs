/*
 * Drives the story section of a hero detail panel. On Enter it fills a fixed pool of child item
 * controls with the hero's stories and hides any leftover items. Each item shows a description,
 * progress, a reward and one of several visual states read from the player manager. Pressing an
 * item's get button goes through the parent, which remembers that item and sends a fetch-award
 * request. When the network response reports success, the player manager is updated and the
 * remembered item switches to its finished state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace JiangHu
{
    public class GameHeroRightStoryUICtr : GameHeroRightCommonUICtr
    {
        /// <summary>
        /// Child item controls collected once in Init; Enter fills them by index in story order.
        /// </summary>
        private StroyItemUICtr[] arrayStroy;
        /// <summary>
        /// Item that sent the latest award request; the response handler updates only this one, so
        /// a newer click replaces the earlier target.
        /// </summary>
        private StroyItemUICtr requre;

        public override void Init()
        {
            // Items must be initialised before Enter calls Show, since Show writes to the text,
            // image and button references set in each item's Init.
            arrayStroy = GetComponentsInChildren<StroyItemUICtr>();
            int iLenth = arrayStroy.Length;
            for (int i = 0; i < iLenth; i++)
            {
                arrayStroy[i].Init(this);
            }
            base.Init();
            // The handler registered here is removed in End with the same delegate, so each Init
            // should be paired with one End.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.FetchStoryAwardRes, FetchStoryAwardRes);
        }

        public override void End()
        {
            base.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.FetchStoryAwardRes, FetchStoryAwardRes);
        }
        public override void Enter(int _HeroId)
        {
            base.Enter(_HeroId);
            TplHero tpl = TplHero.GetTpl(_HeroId);
            List<TplStory> list = tpl.GetStroys();
            int iLenth = list.Count;
            for (int i = 0; i < iLenth; i++)
            {
                TplStory info = list[i];
                arrayStroy[i].Show(info);
            }
            // Items beyond the story count are hidden, e.g. 3 stories in a pool of 5 leaves items
            // 3 and 4 hidden.
            for (int i = iLenth; i < arrayStroy.Length; i++)
            {
                arrayStroy[i].Hide();
            }
        }


        public void GetHeroStroyReq(StroyItemUICtr _Item, int _StoryId)
        {
            requre = _Item;
            var request = new { StoryId = _StoryId };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.FetchStoryAwardReq, request);
        }

        void FetchStoryAwardRes(Newtonsoft.Json.Linq.JToken _Token)
        {
            // A Result of 1 is the only case acted upon; any other value leaves the player data
            // and the item's state unchanged.
            int iResult = (int)_Token["Result"];
            int iStoryId = (int)_Token["StoryId"];
            if (1 == iResult)
            {
                Singleton<GamePlayerMng>.Instance.FetchStoryStroy(iStoryId);
                requre.FinshSus();
            }
        }

        //有故事可以领取
        public static bool HaveStroyFinsh(int _Hero)
        {
            // Returns true as soon as one story has status 1, the state in which a row shows its
            // get button; false for an unknown hero or when no story is in that state.
            bool have = false;

            TplHero heroHave = TplHero.GetTpl(_Hero);
            if (null != heroHave)  //拥有的武将
            {
                List<TplStory> liststroy = heroHave.GetStroys();
                for (int i = 0; i < liststroy.Count; i++)
                {
                    have = Singleton<GamePlayerMng>.Instance.GetStroyStatus(liststroy[i].id) == 1;
                    if (have)
                        break;
                }
            }
            return have;
        }
    }

    /// <summary>
    /// One story row; its integer state selects which of the progress text, get button, finished
    /// image and not-got marker are visible.
    /// </summary>
    public class StroyItemUICtr : QUIBase
    {
        private GoodUICtr gooduiCtr;
        private Text texDesc;
        private Text texProgress;
        private Image imgFinshed;
        private GameObject goNoGet;
        private Button btnGet;
        private GameHeroRightStoryUICtr rootUi;
        private int storyId;

        public void Init(GameHeroRightStoryUICtr _Del)
        {
            rootUi = _Del;
            texDesc = GetTex("TexDesc");
            texProgress = GetTex("texProgress");
            imgFinshed = GetImg("imgEnd");
            goNoGet = GetGo("goNoGet");
            btnGet = InitBtnHaveSound("btnGet", BtnRewardClick);
            gooduiCtr = this.GetGo<GoodUICtr>("GoodUICtr");
            gooduiCtr.Init(GoodUICtr.NormalShowInfo);
        }

        public void Show(TplStory _Info)
        {
            storyId = _Info.id;
            texDesc.text = _Info.desc;
            JsonStoryModel rModel = Singleton<GamePlayerMng>.Instance.GetStroyModel(_Info.id);
            string progress = string.Empty;
            // Without a story model the progress text stays empty; otherwise it reads e.g. "3/10"
            // from the finish and target counts.
            if (null != rModel)
            {
                progress = rModel.FinishNum + "/" + rModel.TargetNum;
            }
            texProgress.text = progress;

            gooduiCtr.ShowInfo(_Info.GetReward());

            int iStates = Singleton<GamePlayerMng>.Instance.GetStroyStatus(_Info.id);
            UpdateStates(iStates);
            gameObject.SetActive(true);
        }

        public void FinshSus()
        {
            // Switches the row straight to state 2 (finished image shown, button hidden) after a
            // successful fetch, without re-reading the status.
            UpdateStates(2);
        }


        public void Hide()
        {
            gameObject.SetActive(false);
        }

        void UpdateStates(int state)
        {
            // State 2 shows the finished image and hides the not-got marker, which is visible for
            // every other value; state 1 also shows the get button and state 0 the progress text.
            imgFinshed.gameObject.SetActive(state == 2);
            goNoGet.SetActive(!(state == 2));
            btnGet.gameObject.SetActive(state == 1);
            texProgress.gameObject.SetActive(state == 0);
        }

        private void BtnRewardClick()
        {
            // Passes the story id stored by the last Show call, so Show must run before the button
            // can send a valid request.
            rootUi.GetHeroStroyReq(this, storyId);
        }
    }
}
