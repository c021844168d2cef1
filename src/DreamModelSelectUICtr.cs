/*
 * Runs the panel for one dreamland. It shows the dreamland's name, the chosen army, three event
 * lines and a red dot, and sends its buttons to the plot, map, tutorial, army-change and
 * event-list popups. Init finds the widgets, records where the map and tutorial buttons sit and
 * subscribes to the achievement reply, and End unsubscribes. Enter takes a dreamland id and a
 * tutorial flag, then UpdatePanel refreshes the army and red dot and sends an achievement request,
 * whose reply fills the event lines. Every click handler reads `dreamland` and `curTeamIndex`, so
 * Enter must run first.
 */
namespace JiangHu
{
    using Newtonsoft.Json.Linq;
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.UI;

    public class DreamModelSelectUICtr : QUIPanel
    {
        #region 字段

        private ArmyCommon common;
        private Text texDreamlandName;
        private Text tex1, tex2, tex3;
        private Image imgBg1, imgBg2, imgBg3;
        private Image imgRedPoint;
        private TplDreamland dreamland;
        /// <summary>
        /// Index of the army shown. Enter reads it from the game setup, and UpdateArmyInfo changes
        /// it and writes it back.
        /// </summary>
        private int curTeamIndex;
        private Button btnMap;
        private Button btnTutor;
        /// <summary>
        /// Layout position of the map button, captured once in Init. Enter restores it every time
        /// before it shifts any button.
        /// </summary>
        private Vector3 localMap = Vector3.zero;
        /// <summary>
        /// Layout position of the tutorial button. Enter restores it first, so a shift made on one
        /// visit does not carry into the next.
        /// </summary>
        private Vector3 localTutor = Vector3.zero;
        /// <summary>
        /// Number of event lines. It must stay within the three text/image pairs, because
        /// GetTexInfo and GetImgInfo return null for any index above 2.
        /// </summary>
        private int eventLength = 3;
        #endregion 字段

        #region 方法

        #region 父类方法

        public override void Init()
        {
            base.Init();
            // The army component is added at runtime. The plot and map buttons read its hero list
            // to check that an army is set.
            common = base.gameObject.AddComponent<ArmyCommon>();
            common.Init(false);
            texDreamlandName = GetTex("TexDreamName");
            tex1 = GetTex("texEvent1");
            tex2 = GetTex("texEvent2");
            tex3 = GetTex("texEvent3");
            imgBg1 = GetImg("imgEventBg1");
            imgBg2 = GetImg("imgEventBg2");
            imgBg3 = GetImg("imgEventBg3");
            imgRedPoint = GetImg("imgRedPoint");
            InitBtnHaveSound("btnMoreEvent", BtnMoreEventClick);
            InitBtnHaveSound("BtnServer", BtnPlotClick);
            btnMap = InitBtnHaveSound("btnMapModel", BtnMapClick);
            btnTutor = InitBtnHaveSound("btnTutrialModel", BtnTutorClick);
            // The positions are read only after the buttons have been found, so they hold the
            // positions set in the prefab.
            localMap = btnMap.transform.localPosition;
            localTutor = btnTutor.transform.localPosition;
            InitBtnHaveSound("btnChangeArmy", BtnChangeArmyClick);
            InitBtnHaveSound("btnClose", CloseSelf);

            // Paired with RemoveEvent in End, so the handler does not outlive the panel.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);
        }

        protected override void End()
        {
            common.End();
            MonoSingleton<QNetMng>.Instance.RemoveEvent(QNetName.CallBack.GetAchieveRes, CallBackGetAchieve);
        }

        public override void Enter(params object[] _Arg)
        {
            base.Enter(_Arg);
            int id = 0;
            // Starts from the army index last saved in the game setup.
            curTeamIndex = Singleton<QGameSetupSingleton>.Instance.GetPreArmyIndex();
            if (int.TryParse(_Arg[0].ToString(), out id))
            {
                int dreamId = (int)_Arg[0];
                dreamland = TplDreamland.GetTpl(dreamId);
                texDreamlandName.text = dreamland.name;
                bool bl = Singleton<GamePlayerMng>.Instance.DreamlandHaveTutorial(dreamId);
                btnTutor.gameObject.SetActive(bl);
                // Map mode opens only above one star: a max star of 2 shows the map button, while
                // 0 or 1 hides it.
                bool star = 1 < Singleton<GamePlayerMng>.Instance.GetDreamlandMaxStar(dreamId);
                btnMap.gameObject.SetActive(star);
                btnMap.transform.localPosition = localMap;
                btnTutor.transform.localPosition = localTutor;
                // When the map button is hidden, the tutorial button moves into its slot so the
                // layout has no gap.
                if (!star)
                {
                    btnTutor.transform.localPosition = localMap;
                }
                // The second argument only matters when the dreamland has a tutorial; if both
                // hold, the tutorial popup opens at once.
                bool tutorTip = (bool)_Arg[1];
                if (tutorTip && bl)
                {
                    BtnTutorClick();
                }
            }
            UpdatePanel();
        }

        public override void UpdatePanel()
        {
            List<int> heros = Singleton<GamePlayerMng>.Instance.GetArmyHeros(curTeamIndex);
            UpdateArmyInfo(curTeamIndex, heros);
            UpdateRedPoint();
            // The reply comes back to CallBackGetAchieve, which writes the event texts.
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.GetAchieveReq, null);
        }

        #endregion 父类方法

        private void UpdateRedPoint()
        {
            imgRedPoint.gameObject.SetActive(DreamlandEventUICtr.HaveInfo(dreamland.id));
        }

        private void BtnPlotClick()
        {
            List<int> heros = common.GetHeros();
            // A first hero id of 0 is treated as no army chosen, and a hint is shown instead.
            if (heros[0] == 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.DreamSelect_Army));
            }
            else if (TplHero.OpenFaction(heros[0]))
            {
                // While that guide is active, the dream scene starts at once with a type-1 request
                // and no map. Otherwise the difficulty list opens.
                bool bl = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideKillBoss, eTplType.Tutorial);
                if (bl)
                {
                    IDreamData dreamData = new IDreamData(1, dreamland.id, curTeamIndex, 1, null);
                    MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Dream, dreamData);
                }
                else
                {
                    DreamlandProgressRewardUICtr.Opendiff(dreamland.id, curTeamIndex);
                }
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_NoOpen));
            }
        }

        private void BtnMapClick()
        {
            List<int> heros = common.GetHeros();
            if (heros[0] == 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.DreamSelect_Army));
            }
            else
            {
                SelectMap();
            }
        }

        private void BtnTutorClick()
        {
            DreamlandProgressRewardUICtr.OpenTutor(dreamland.id);
        }

        private void BtnChangeArmyClick()
        {
            // The army-select popup gets UpdateArmyInfo as its callback, so picking an army lands
            // back in this panel.
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                                QUIName_Game.ArmySelectUICtr.ToString(), new System.Action<int, List<int>>(UpdateArmyInfo), curTeamIndex);
        }

        #region 更改当前选择的部队

        /// <summary>
        /// Called both from UpdatePanel and as the popup's callback. It saves the index so the next
        /// Enter reopens the same army.
        /// </summary>
        private void UpdateArmyInfo(int _Index, List<int> _Hero)
        {
            curTeamIndex = _Index;
            common.UpdateInfo(_Hero);
            Singleton<QGameSetupSingleton>.Instance.SetArmyIndex(curTeamIndex);
        }

        #endregion 更改当前选择的部队

        #region 选择难度挑战

        private void SelectMap()
        {
            // The maps go to the item-select popup, and the player's pick comes back through
            // SelectMapFinsh.
            List<JsonMapModel> maps = Singleton<GamePlayerMng>.Instance.GetConDreamMaps(dreamland.id);
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                                        QUIName_Game.ItemSelectUICtr.ToString(),
                                        eItemSelectType.Maps, maps, new System.Action<object>(SelectMapFinsh));
        }

        private void SelectMapFinsh(object _Info)
        {
            // The `as` cast gives null for anything that is not a JsonMapModel, and that null
            // model is passed on as it is.
            JsonMapModel model = _Info as JsonMapModel;
            // Type 2 marks a start with a chosen map, unlike the type-1 start in BtnPlotClick.
            IDreamData dreamData = new IDreamData(2, dreamland.id, curTeamIndex, 1, model);
            MonoSingleton<GameMng>.Instance.StartDream(dreamData);
        }

        #endregion 选择难度挑战



        #region 秘境事件

        private void BtnMoreEventClick()
        {
            DreamlandEventUICtr.ShowInfo(dreamland);
        }

        private void CallBackGetAchieve(JToken _Token)
        {
            // The reply can arrive after the panel has been hidden, and in that case it is
            // ignored.
            if (this.gameObject != null && this.gameObject.activeSelf)
            {
                AchieveInfo info = _Token.ToObject<AchieveInfo>();
                Singleton<GamePlayerMng>.Instance.UpdtaeAchieveInfo(info);
                // Type-3 events for this dreamland. With fewer than eventLength of them, say 2,
                // the backgrounds are switched off and the texts stay empty.
                List<TplDreamlandEvent> eventTpls = TplDreamlandEvent.GetTpls(dreamland.id, 3);
                bool bl = eventLength <= eventTpls.Count;
                // ShowOrHide clears every text first, so old descriptions never survive a refresh.
                ShowOrHide(bl);
                if (bl)
                {
                    for (int i = 0; i < eventLength; i++)
                    {
                        var ctr = GetTexInfo(i);
                        var tpl = eventTpls[i];
                        // The player's progress on this event is fed into its description.
                        int value = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfoByEvent(tpl);
                        ctr.text = tpl.GetDesc(value, true);
                    }
                }
                // The red dot is checked again after the achievement data has been updated.
                UpdateRedPoint();
            }
        }

        private void ShowOrHide(bool _Value)
        {
            for (int i = 0; i < eventLength; i++)
            {
                GetTexInfo(i).text = string.Empty;
                GetImgInfo(i).enabled = _Value;
            }
        }

        /// <summary>
        /// Maps the indexes 0, 1 and 2 to the three text fields; any other index gives null.
        /// </summary>
        private Text GetTexInfo(int _Info)
        {
            Text tex = null;
            switch (_Info)
            {
                case 0:
                    tex = tex1;
                    break;

                case 1:
                    tex = tex2;
                    break;

                case 2:
                    tex = tex3;
                    break;
            }
            return tex;
        }

        private Image GetImgInfo(int _Info)
        {
            Image img = null;
            switch (_Info)
            {
                case 0:
                    img = imgBg1;
                    break;

                case 1:
                    img = imgBg3;
                    break;

                case 2:
                    img = imgBg2;
                    break;
            }
            return img;
        }

        /// <summary>
        /// Static entry point. The two values arrive in Enter as `_Arg[0]` and `_Arg[1]`.
        /// </summary>
        public static void ShowInfo(int _DreamId, bool _TutorPanel)
        {
            MonoSingleton<QUISingleton>.Instance.OpenPopupNormal(eABType.Game,
                             QUIName_Game.DreamModelSelectUICtr.ToString(), _DreamId, _TutorPanel);
        }

        #endregion 秘境事件

        #endregion 方法
    }
}
