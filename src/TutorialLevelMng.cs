/*
 * Runs a scripted tutorial battle. Enter takes the event from ITutorialData, loads the dream scene
 * resources and then map 1 with the hero and NPC ids. LoadMapFinsh spawns the hero spine for the
 * left side and the NPC spine for the right, and LoadPeopleFinsh starts the battle once both
 * callbacks have arrived. StartBattling opens the dreamland window, places the spines and builds
 * both actors from the tutorial's stats and decks. A loss restarts the fight. BattlingFinsh either
 * sends a progress request, whose reply re-enters BattlingFinsh through TeachingEndRes, or enters
 * the Game scene.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 教学卡关管理
    /// </summary>
    public class TutorialLevelMng : Singleton<TutorialLevelMng>, ISceneCtr
    {
        public DreamlandUICtr bgUICtr;
        private List<QSpinePeopleCtr> leftsCtr;//左边的spine
        private QSpinePeopleCtr rightsCtr;//右边的spine
        private TplTutorialEvent tutor = null;//教学数据
        private int loadingCount = 0;//加载完成个数

        private TutorialLevelMng() : base()
        { }

        //初始化一次
        private void Init()
        {
            // leftsCtr doubles as the first-run flag, so the TeachingEndRes handler is registered
            // only once. Exit clears the list but never sets it back to null.
            if (leftsCtr == null)
            {
                leftsCtr = new List<QSpinePeopleCtr>();
                MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.TeachingEndRes, TeachingEndRes);
            }
        }

        //每次镜头进入
        public void Enter(ISceneData _Data)
        {
            // Scene data of any other type is ignored, and no state changes.
            ITutorialData first = _Data as ITutorialData;
            if (first != null)
            {
                Init();
                tutor = first.eventData;
                // The counter is reset because LoadPeopleFinsh counts the two spine callbacks for
                // this entry.
                loadingCount = 0;
                var npc = TplNpc.GetTpl(first.eventData.npcId);
                List<int> heros = new List<int>() { first.eventData.heroId, npc.Tpl.id };
                MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.Dream, () =>
                {
                    MonoSingleton<DreamMapMng>.Instance.LoadDreamMap(1, heros, LoadMapFinsh);
                });
            }
        }

        /// <summary>
        /// Drops the spine references and switches back to the background music. The network
        /// handler stays registered.
        /// </summary>
        public void Exit()//退出
        {
            leftsCtr.Clear();
            rightsCtr = null;
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.game_bgSound);
        }

        /// <summary>
        /// Returns the tutorial's fixed card for the player side or the NPC side. Before any
        /// tutorial has been entered it returns 0.
        /// </summary>
        public int GetAutoCard(bool isLeft)
        {
            if (tutor == null) { return 0; }
            if (isLeft) { return tutor.card; }
            else { return tutor.npcCard; }
        }

        

        public void BattlingWin()
        {
            MapBattleWinUICtr.OpInfo(null, false);
        }

        /// <summary>
        /// A loss replays the same fight: StartBattling reopens the window and rebuilds both actors
        /// from the stored tutorial data.
        /// </summary>
        public void BattlingLoser()//失败
        {
            StartBattling();
        }

        public void BattlingFinsh()//战斗结束
        {
            //取当前教学进度和排序
            int curProgress = Singleton<GamePlayerMng>.Instance.DreamlandGetTutorialProgress(tutor.dreamland);
            var tuts = TplTutorialEvent.GetTpls(tutor.dreamland);
            // If the tutorial's id is not found in the list, index stays 0.
            int index = 0;
            for (int i = 0; i < tuts.Count; i++)
            {
                if (tuts[i].id == tutor.id)
                {
                    index = i;
                    break;
                }
            }

            // Progress below index + 1 means this entry is not yet counted. For example, the third
            // tutorial (index 2) with progress 2 gives 2 < 3, so the request is sent. Otherwise
            // the Game scene is entered directly.
            if (curProgress < index + 1)
            {
                //发送一个事件推进进化
                var request = new { Dreamland = tutor.dreamland };
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.TeachingEndReq, request);
            }
            else
            {
                // Enters the Game scene with the dreamland id and TutorialBattling as the previous
                // scene type.
                GameData data = new GameData();
                data.dreamid = tutor.dreamland;
                data.preType = eSceneType.TutorialBattling;
                MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, data);
            }
        }

        private void LoadMapFinsh()//场景地图加载成功
        {
            Singleton<LoadingMng>.Instance.StartLoading(false);

            // Cleared so that a repeated load does not keep a spine from an earlier entry.
            leftsCtr.Clear();

            //左边是玩家的英雄SPine
            MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObjSys(TplHero.GetTpl(tutor.heroId), true, true, true, (QSpinePeopleCtr ctr) =>
            {
                leftsCtr.Add(ctr);
                LoadPeopleFinsh();
            });

            //右边是NPCSPine
            var npc = TplNpc.GetTpl(tutor.npcId);
            MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObjSys(npc.Tpl, true, true, true, (QSpinePeopleCtr ctr) =>
            {
                rightsCtr = ctr;
                LoadPeopleFinsh();
            });
        }

        private void LoadPeopleFinsh()
        {
            loadingCount++;
            // The hero and NPC callbacks can arrive in either order. Only the second one hides the
            // loading screen and starts the battle.
            if (2 <= loadingCount)
            {
                Singleton<LoadingMng>.Instance.HideLoading();
                StartBattling();

                MonoSingleton<QApp>.Instance.CheckHaveNet(2);
            }
        }

        private void StartBattling()
        {
            //先打开Moba场景的UI
            EnterMapSelect();

            //开始准备战斗所需要的资源
            Vector3 pos = Vector3.zero;
            // EnterMapSelect has just replaced bgUICtr, so the spines are parented to, and
            // positioned from, the newly opened window.
            int lefCount = leftsCtr.Count;
            for (int i = 0; i < lefCount; i++)
            {
                QSpinePeopleCtr ctr = leftsCtr[i];
                ctr.SetParent(bgUICtr.GetSpineParent());
                ctr.transform.localScale = Vector3.one;
                // Each left spine takes a people point by its index out of lefCount. With the
                // single hero that is index 0 of 1.
                pos = bgUICtr.GetPos(ePointType.People, i, lefCount);
                ctr.SetPos(pos);
            }

            // The NPC uses a fixed point, 1 of 3 with the extra false argument, and is turned by
            // SetDir(true).
            pos = bgUICtr.GetPos(ePointType.People, 1, 3, false);
            rightsCtr.SetPos(pos);
            rightsCtr.SetDir(true);

            EnterBattling();
        }

        private void EnterMapSelect()//进入地图选择场景
        {
            //获取MoBa游戏场景
            var dream = TplDreamland.GetTpl(tutor.dreamland);

            bgUICtr = MonoSingleton<QUISingleton>.Instance.OpenWindow(
                eABType.DreamPrefab, QUIName_Dream.DreamlandUICtr.ToString()) as DreamlandUICtr;

            //初始化这个地图信息
            bgUICtr.InitMapInfo(dream);
        }

        private void EnterBattling()//进入战斗
        {
            //做战斗的数据
            BattleInitData bid = new BattleInitData();
            // One list is reused. It is filled with the hero's deck for InitCard, then cleared
            // before the NPC deck fills it.
            List<int> list = new List<int>();
            
            bid.SetLeftAnim(leftsCtr).SetRightAnim(rightsCtr);

            //英雄
            BattleActorModel left = new BattleActorModel(Singleton<GamePlayerMng>.Instance.model.Name,
                eHeroFaction.YouXia, 1);
            left.SetMaxHandCount(DreamPlayerMng.maxHandCount);
            left.SetHeadId(tutor.heroId);
            left.SetHpInfo(tutor.hp, tutor.maxHp);
            left.SetAtkInfo(tutor.atk);
            left.SetDefInfo(tutor.def);
            // The player starts with 0 MP, while the NPC's MP is taken from npcAp.
            left.SetMpInfo(0);
            left.SetApInfo(tutor.ap);
            TplNpc.TranNpcAction(tutor.deck, list);
            left.InitCard(list, 1, 1);
            bid.SetLeftAcotr(left);

            //NPC
            var npc = TplNpc.GetTpl(tutor.npcId);
            // The NPC's maximum hand size comes from the hand1 value of deck 1.
            var runner = NpcLoadMng.GetDeck(1);
            BattleActorModel right = new BattleActorModel(npc.Tpl.GetName(), npc.Tpl.GetFaction(),
            1).SetMaxHandCount(runner.hand1);
            right.SetHeadId(npc.Tpl.id);
            right.SetHpInfo(tutor.npcHp);
            right.SetAtkInfo(tutor.npcAtk);
            right.SetDefInfo(tutor.npcDef);
            right.SetMpInfo(tutor.npcAp);
            right.SetApInfo(tutor.npcAp);
            right.SetSkillInfo(npc.featureCard1, eMapEventType.Fighting);
            right.OpSpeicalEffect(eBattleSpecialType.NoSkill, false);

            list.Clear();
            TplNpc.TranNpcAction(tutor.npcDeck, list);
            right.InitCard(list, 1, 1);
            right.SetNpc(npc);
            bid.SetRightActor(right);

            //进行战斗
            MonoSingleton<DreamBattleMng>.Instance.BattlingInit(bid);

            MonoSingleton<DreamBattleMng>.Instance.SetTutorName(tutor.desc);
        }

        private void TeachingEndRes(JToken _Token)
        {
            // The player model's teaching progress is replaced with the reply's list, not merged
            // with it.
            var tut = _Token["TeachingProgress"].ToObject<List<int>>();
            Singleton<GamePlayerMng>.Instance.model.Teaching = tut;
            BattlingFinsh();//进度已推进: 回到Game
        }
    }
}
