/*
 * Runs one dream-map session: scene entry, map building, clicks on map cells, battles, floor
 * changes, server sync, the end-of-run screen and the reward animations. Init registers the
 * network and guide callbacks. Enter clears per-session state, loads resources through
 * LoadDreamMap, then calls FirstEnterMap for a new run or AgainEnterMap to rebuild from cached map
 * and player data. MapEventClick walks the party to a cell, then EventStart either starts a
 * prepared battle or opens an event popup. FinshMapEvent syncs opened cells and checks for a win,
 * which leads to EndDreamGame and ShowEndDreamland. Info, mapTool, spines, curClickData, data1,
 * token and the reward queues are shared by all these steps, and ClearInfo resets them.
 */
using DG.Tweening;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace JiangHu
{
    /// <summary>
    /// As a MonoSingleton it can run coroutines, and other code reaches it through Instance; as an
    /// ISceneCtr it is driven by the scene system through Enter and Exit.
    /// </summary>
    public class DreamMapMng : MonoSingleton<DreamMapMng>, ISceneCtr
    {
        /// <summary>
        /// The map select popup opened by EnterMapSelect. It is null until the first
        /// EnterMapSelect, and the fade, reward check and gold/food target-position code all read
        /// it.
        /// </summary>
        private MapSelectUICtr uiCtr;
        /// <summary>
        /// Created on the first RealEnterNoChange and reused afterwards through ResetMapInfo; its
        /// DicMapInfo holds every cell of the current floor.
        /// </summary>
        private MapGenTool mapTool;
        /// <summary>
        /// Non-null exactly while a dream is active, which is what OnDreaming tests; FirstEnterMap
        /// and AgainEnterMap set it and ClearInfo nulls it.
        /// </summary>
        public DreamInfo Info
        {
            get { return blk; }
            private set { blk = value; }
        }
        public MapGenTool GenTool
        {
            get { return mapTool; }
        }

        /// <summary>
        /// Reassigned each time EnterMapSelect or MapEventClick opens the dreamland window;
        /// UpdateSpinePos, GetBBPos and GetBattleInitData need it to be set.
        /// </summary>
        public DreamlandUICtr DreamlandUICtr;

        /// <summary>
        /// Copied from the entry data in FirstEnterMap and stamped into every CacheDreamlandMapData
        /// that GetDreamMapData builds; AgainEnterMap and ClearInfo leave it unchanged.
        /// </summary>
        private int dreamlandType;
        /// <summary>
        /// Party spine controllers shown on the left. Main heroes come first (InitSpineInfo) and
        /// companions are appended after them (AddHuoBan); the list index decides each one's slot
        /// in UpdateSpinePos.
        /// </summary>
        private List<QSpinePeopleCtr> spines;

        /// <summary>
        /// Boss npc id read from the tutorial map data; it keeps the same default of 1 that
        /// GetNpcBossId returns when no boss entry is found.
        /// </summary>
        private int guideNpcId = 1;
        /// <summary>
        /// True when Enter received IDreamData. It makes AgainEnterMap open the companion talk
        /// instead of adding companions directly, and makes FinshHuoBan show the entry dialog;
        /// FinshHuoBan then clears it.
        /// </summary>
        private bool isJustEnterDream;

        /// <summary>
        /// Frame lists filled lazily by the Load* methods; ClearInfo nulls them so the next session
        /// loads them again.
        /// </summary>
        private List<Sprite> infoPetFind;
        private List<Sprite> infoBossFind;
        private List<Sprite> infoSkillBtn;
        private List<Sprite> infoTurn;
        private List<Sprite> infoNextFloor;

        private Dictionary<eHeroSubFaction, List<Sprite>> dicBulletInfo;

        /// <summary>
        /// These four are written by EndDreamGame and read later by ShowEndDreamland, once the end
        /// response has arrived.
        /// </summary>
        private bool changeView;
        private bool isGuide;
        private bool winner;
        /// <summary>
        /// A value of -1 means no target dream; EndDreamGame resets it, so SetWangId has to be
        /// called after EndDreamGame and before the end screen closes.
        /// </summary>
        private int wantId = -1;
        private int changeAp;

        /// <summary>
        /// Set by EnterNextFloor so the floor-init response plays the black screen, the fade and
        /// the floor dialog.
        /// </summary>
        private bool showNext;
        private MapItemData curClickData;
        /// <summary>
        /// Battle setup prepared by EventClick; when it is null, EventStart opens an event popup
        /// instead of starting a battle.
        /// </summary>
        private BattleInitData data1;

        /// <summary>
        /// The EndDreamlandRes payload, held until ShowEndDreamland consumes it and sets it back to
        /// null.
        /// </summary>
        private Newtonsoft.Json.Linq.JToken token;
        /// <summary>
        /// Pending fade requests, played one at a time by the IeAnim coroutine that cor points to.
        /// </summary>
        private Queue<bool> que = new Queue<bool>();
        private Coroutine cor;

        private DreamInfo blk;

        /// <summary>
        /// Initializes the map sub-managers and the pool, then registers the five server response
        /// handlers and the guide-end listener. It creates the spines list that the other methods
        /// assume is non-null, so it must run before Enter.
        /// </summary>
        public void Init()
        {
            spines = new List<QSpinePeopleCtr>();

            Singleton<MapEventLoadMng>.Instance.Init();

            Singleton<MapEventGenMng>.Instance.Init();

            MonoSingleton<MapEventDealMng>.Instance.Init();

            Singleton<MapEquipGenMng>.Instance.Init();

            Singleton<MapFoodGenMng>.Instance.Init();

            MonoSingleton<QPoolSingleton>.Instance.Init();

            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EnterDreamlandRes, CallBackEnterDreamland);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.InitDreamlandFloorRes, CallBackInitDreamlandFloor);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetDreamlandOpInfoRes, CallBackSetDreamlandOpInfoRes);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetDreamlandPlayerInfoRes, CallBackSetDreamlandPlayerInfo);
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.EndDreamlandRes, CallBackEndDreamlandRes);

            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.GuideEnd, GuideEndTrigger);
        }

        /// <summary>
        /// Resets everything belonging to one session; both Enter and Exit call it. Coroutines are
        /// stopped because they use UI objects and fields that are reset here.
        /// </summary>
        private void ClearInfo()
        {
            isJustEnterDream = false;
            showNext = false;
            changeAp = 0;

            if (this.spines != null)
            {
                for (int i = 0; i < this.spines.Count; i++)
                {
                    if (this.spines[i] != null)
                    {
                        // Each spine is ended before the list is cleared.
                        this.spines[i].End();
                    }
                }
                this.spines.Clear();
            }

            // Once Info is null, OnDreaming is false, so a late EndDreamlandRes shows the end
            // screen right away instead of waiting for reward animations.
            Info = null;
            if (que != null)
            {
                que.Clear();
            }
            // A stopped coroutine never runs the line that nulls its own handle, so each handle is
            // nulled here by hand; otherwise the null checks in DoFade, CheckAddCardAnim,
            // OpGoldAnim and OpFoodAnim would never start a new coroutine.
            if (cor != null)
            {
                StopCoroutine(cor);
            }
            cor = null;
            if (corCardAnim != null)
            {
                StopCoroutine(corCardAnim);
            }
            corCardAnim = null;
            if (cardUICtr != null)
            {
                DestroyObject(cardUICtr.gameObject);
            }
            cardUICtr = null;

            if (goFood != null)
            {
                DestroyObject(goFood.gameObject);
            }
            if (corFoodAnim != null)
            {
                StopCoroutine(corFoodAnim);
            }
            corFoodAnim = null;

            if (goGold != null)
            {
                DestroyObject(goGold.gameObject);
            }
            if (corGoldAnim != null)
            {
                StopCoroutine(corGoldAnim);
            }
            corGoldAnim = null;

            if (corGoodAnim != null)
            {
                StopCoroutine(corGoodAnim);
            }
            corGoodAnim = null;

            this.infoPetFind = null;
            this.infoBossFind = null;
            this.infoSkillBtn = null;
            this.infoTurn = null;
            this.infoNextFloor = null;
            this.dicBulletInfo = null;

            // Reset so that a reward panel callback that never fires cannot keep CheckAddItemAnim
            // blocked in the next session.
            this.animing = false;

            if (this.listItems != null)
            {
                this.listItems.Clear();
            }
            if (this.listMaps != null)
            {
                this.listMaps.Clear();
            }

            this.token = null;
            this.firstPassDream = null;

            // The player manager and the object pool are ended last, after every object that uses
            // them has been released.
            Singleton<DreamPlayerMng>.Instance.End();
            MonoSingleton<QPoolSingleton>.Instance.End();
        }

        /// <summary>
        /// 加载梦境关数据
        /// </summary>
        /// <param name="_MapId"></param>
        /// <param name="_Heros"></param>
        /// <param name="_Finsh"></param>
        public void LoadDreamMap(int _MapId, List<int> _Heros, Action _Finsh)
        {
            // The bullet prefab is registered as a pool before anything else is loaded.
            GameObject bullet = QLoad.LoadGo(eABType.DreamAndGamePrefab, "BulletCtr");
            MonoSingleton<QPoolSingleton>.Instance.AddSpawnPool(QPoolName.bulletCtr, bullet);

            // Fills the sprite frame caches now; each loader returns its cached list if it was
            // already filled.
            LoadSkillBtn();
            LoadPetAnim();
            LoadBossAnim();
            LoadTurnAnim();
            LoadNextAnim();

            Singleton<LoadingMng>.Instance.StartLoading(true);
            TplDreamland tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Dreamland, _MapId) as TplDreamland;
            List<string> abs = new List<string>();
            List<int> heroIdes = new List<int>();
            // Only hero ids greater than zero are kept from the team list.
            if (_Heros != null)
            {
                for (int i = 0; i < _Heros.Count; i++)
                {
                    int id = _Heros[i];
                    if (id > 0)
                    {
                        heroIdes.Add(id);
                    }
                }
            }
            // Pads the team with companion ids from huobanId, starting at index 0, up to MaxCount.
            // For example, if MaxCount were 4 and two valid heroes were given, huobanId[0] and
            // huobanId[1] would be added.
            if (heroIdes.Count < DreamPlayerMng.MaxCount)
            {
                for (int i = 0, need = DreamPlayerMng.MaxCount - heroIdes.Count; i < need; i++)
                {
                    heroIdes.Add(DreamPlayerMng.huobanId[i]);
                }
            }

            for (int i = 0; i < heroIdes.Count; i++)
            {
                TplHero tpla = TplHero.GetTpl(heroIdes[i]);
                // Ids without a hero template are skipped, so no asset bundle name is requested
                // for them.
                if (tpla != null)
                {
                    abs.Add(tpla.GetABName());
                }
            }


            // Each loading stage gets a share of the progress bar: the dreamland bundle covers 0.5
            // to 0.625, the hero spine bundles 0.625 to 0.75, and the dream UI 0.75 to 1. For
            // example, a spine progress of 0.5 shows 0.6875.
            MonoSingleton<QNormalAssetMng>.Instance.LoadAssetBundle(tpl.GetAssetBundleName(), (progress) =>
            {
                Singleton<LoadingMng>.Instance.UpdtaeProgress(progress * 0.125f + 0.5f);
            }, () =>
            {
                MonoSingleton<QSpineMng>.Instance.LoadAbs(abs, (pro1) =>
                {
                    Singleton<LoadingMng>.Instance.UpdtaeProgress(pro1 * 0.125f + 0.5f + 0.125f);
                }, () =>
                {
                    Singleton<LoadingMng>.Instance.UpdtaeProgress(0.75f);
                    MonoSingleton<QUISingleton>.Instance.LoadABProgrss(eSceneType.Dream, (_Progress) =>
                    {
                        Singleton<LoadingMng>.Instance.UpdtaeProgress(0.75f + _Progress * 0.25f);
                    }, () =>
                    {
                        // The caller's completion runs before the map music starts.
                        _Finsh();
                        MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.dream_map_bgsound, 0.5f);
                    });
                });
            });
        }

        /// <summary>
        /// A non-null IDreamData means a new run; null means resuming from the cached map and
        /// player data.
        /// </summary>
        public void Enter(ISceneData _Data)
        {
            ClearInfo();
            IDreamData data = _Data as IDreamData;
            if (data != null)
            {
                this.isJustEnterDream = true;
            }

            MonoSingleton<QResourceMng>.Instance.LoadScenesRes(eSceneType.Dream, () =>
            {
                CacheDreamlandMapData map = Singleton<GamePlayerMng>.Instance.GetDreamlandMap();
                // Uses the cached map's dreamland id when cached data exists, otherwise the entry
                // data's id.
                int dreamId = map != null ? map.dreamlandId : data.Id;
                List<int> heros = null;
                if (data != null)
                {
                    // A new run takes its heroes from the chosen army team; a resumed run takes
                    // them from the cached dream player.
                    heros = Singleton<GamePlayerMng>.Instance.GetArmyHeros(data.TeamIndex);
                }
                else
                {
                    CacheDreamlandPlayerData p = Singleton<GamePlayerMng>.Instance.GetDreamlandPlayer();
                    heros = p.GetHeros();
                }
                LoadDreamMap(dreamId, heros, () =>
                {
                    // A resumed run rebuilds from the cached map, and AgainEnterMap hides the
                    // loading screen itself; a new run calls StartLoading(false) and then builds a
                    // fresh map.
                    if (data == null)
                    {
                        AgainEnterMap(map);
                    }
                    else
                    {
                        Singleton<LoadingMng>.Instance.StartLoading(false);
                        FirstEnterMap(data);
                    }
                });
            }, 2);
        }

        /// <summary>
        /// Ends the session and switches back to the main game music.
        /// </summary>
        public void Exit()
        {
            ClearInfo();
            MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.game_bgSound, 0.5f);
        }

        /// <summary>
        /// 战斗胜利(处理奖励, 掉血, 显示结果, ai相关)
        /// </summary>
        /// <param name="item"></param>
        /// <param name="_CutHp"></param>
        public void BattlingWin(MapItemData item, int _CutHp)
        {
            // Applies the HP cut, then opens the fighting result UI when the event template is a
            // battle (isBattle 1), or the battle win UI otherwise; WinAi always runs last with the
            // battle info.
            TplMapEvent eventMap = item.EventData.BattleInfo.EventMap;
            Singleton<DreamPlayerMng>.Instance.OpCurHp(_CutHp);
            if (eventMap != null && eventMap.isBattle == 1)
            {
                MapFightingUICtr.OpenInfo(item);
            }
            else
            {
                MapBattleWinUICtr.OpInfo(item.EventData, true);
            }
            Singleton<DreamPlayerMng>.Instance.WinAi(item.EventData.BattleInfo);
        }

        public bool OnDreaming()
        {
            return Info != null;
        }

        /// <summary>
        /// True only while in a dream whose Info also carries map data; the affix lookups depend on
        /// this check.
        /// </summary>
        public bool HaveMap()
        {
            return OnDreaming() && this.Info.Map != null;
        }

        /// <summary>
        /// 加载子弹图(其中大部分目录以颜色来进行分类, 但是武侠不包括, 这里只能以武侠流加载)
        /// </summary>
        /// <returns></returns>
        public Dictionary<eHeroSubFaction, List<Sprite>> LoadBulletInfo()
        {
            // Unlike the other loaders, this one rebuilds the dictionary on every call. Each
            // sprite goes to the first subfaction from 1 to 8 whose enum name appears in the
            // sprite's name, and the break stops it from joining more than one group. Sprites that
            // match none are dropped, and subfactions with no sprites get no key.
            dicBulletInfo = new Dictionary<eHeroSubFaction, List<Sprite>>();
            List<Sprite> sprs = QLoad.LoadSprites(eABType.DreamAndGameEffectHit);
            for (int i = 0; i < sprs.Count; i++)
            {
                Sprite spr = sprs[i];
                for (int j = 1; j < 9; j++)
                {
                    eHeroSubFaction type = (eHeroSubFaction)j;
                    if (spr.name.Contains(type.ToString()))
                    {
                        if (!dicBulletInfo.ContainsKey(type))
                        {
                            dicBulletInfo.Add(type, new List<Sprite>());
                        }
                        dicBulletInfo[type].Add(spr);
                        break;
                    }
                }
            }
            return dicBulletInfo;
        }

        public List<Sprite> LoadPetAnim()
        {
            if (infoPetFind == null)
            {
                infoPetFind = new List<Sprite>();
                string strSprName = string.Empty;
                // Tries frames 0 to 26 with zero-padded two-digit names, so frame 5 is "yanwu_05"
                // and frame 12 is "yanwu_12". Frames that fail to load are skipped, so the list
                // can hold fewer than 27 sprites.
                for (int i = 0; i < 27; i++)
                {
                    strSprName = "yanwu_" + ((i < 10) ? ("0" + i) : i.ToString());
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSpriteAnim, strSprName);
                    if (spr != null)
                    {
                        infoPetFind.Add(spr);
                    }
                }
            }
            return infoPetFind;
        }

        public List<Sprite> LoadBossAnim()
        {
            if (infoBossFind == null)
            {
                infoBossFind = new List<Sprite>();
                string strSprName = string.Empty;
                // Uses the same 27-frame, zero-padded pattern as LoadPetAnim, with the "nuqi_"
                // prefix.
                for (int i = 0; i < 27; i++)
                {
                    strSprName = "nuqi_" + ((i < 10) ? ("0" + i) : i.ToString());
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSpriteAnim, strSprName);
                    if (spr != null)
                    {
                        infoBossFind.Add(spr);
                    }
                }
            }
            return infoBossFind;
        }

        public List<Sprite> LoadSkillBtn()
        {
            if (infoSkillBtn == null)
            {
                infoSkillBtn = new List<Sprite>();
                string strSprName = string.Empty;
                // Tries only the even frames from 0 to 28, which is 15 names from "cjb_00" to
                // "cjb_28".
                for (int i = 0; i <= 28; i += 2)
                {
                    strSprName = "cjb_" + ((i < 10) ? ("0" + i) : i.ToString());
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSpriteAnim, strSprName);
                    if (spr != null)
                    {
                        infoSkillBtn.Add(spr);
                    }
                }
            }
            return infoSkillBtn;
        }

        public List<Sprite> LoadTurnAnim()
        {
            if (infoTurn == null)
            {
                infoTurn = new List<Sprite>();
                string strSprName = string.Empty;
                // Tries frames 1 to 16 without padding, for example "xuanyun_1" and "xuanyun_16".
                for (int i = 1; i <= 16; i++)
                {
                    strSprName = "xuanyun_" + i;
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSpriteAnim, strSprName);
                    if (spr != null)
                    {
                        infoTurn.Add(spr);
                    }
                }
            }
            return infoTurn;
        }

        public List<Sprite> LoadNextAnim()
        {
            if (infoNextFloor == null)
            {
                infoNextFloor = new List<Sprite>();
                string strSprName = string.Empty;
                for (int i = 0; i <= 18; i++)
                {
                    // Tries frames 0 to 18, zero-padded and with no underscore, for example
                    // "shandian00"; that is 19 names at most.
                    strSprName = "shandian" + ((i < 10) ? ("0" + i) : i.ToString());
                    Sprite spr = QLoad.LoadSprite(eABType.DreamSpriteAnim, strSprName);
                    if (spr != null)
                    {
                        infoNextFloor.Add(spr);
                    }
                }
            }
            return infoNextFloor;
        }

        public MapItemData GetEndPointData()
        {
            return mapTool.GetEndData();
        }

        public MapItemUICtr GetItemByMapEventType(eMapEventType _Type)
        {
            // (-1, -1) is the result when no opened cell matches, and it is passed on to
            // GetItemUIByPos as it is.
            MapItemPos mappos = new MapItemPos(-1, -1);
            foreach (KeyValuePair<MapItemPos, MapItemData> pair in mapTool.DicMapInfo)
            {
                MapEventData eventData = pair.Value.EventData;
                if (eventData != null && eventData.State == eMapEventState.Opened)
                {
                    // A request for Fighting matches any type that TplMapEvent.IsFighting accepts.
                    // The first match in dictionary enumeration order wins.
                    if (eventData.Type == _Type || (_Type == eMapEventType.Fighting && TplMapEvent.IsFighting(eventData.Type)))
                    {
                        mappos = pair.Key;
                        break;
                    }
                }
            }
            return uiCtr.GetItemUIByPos(mappos);
        }

        /// <summary>
        /// Stores the dream id that ShowEndDreamland selects when it does not change the view.
        /// </summary>
        public void SetWangId(int _Id)
        {
            wantId = _Id;
        }

        /// <summary>
        /// A negative value is shown once by the next AgainEnterMap and then reset to zero.
        /// </summary>
        public void SetChangeAp(int _Ap)
        {
            changeAp = _Ap;
        }

        /// <summary>
        /// 梦境游戏结支
        /// </summary>
        /// <param name="_Win">结果胜利还是失败</param>
        /// <param name="_ChangeView">是否需要切换场景</param>
        public void EndDreamGame(bool _Win, bool _ChangeView = true, bool Guide = false)
        {
            // The flags are kept for ShowEndDreamland, which runs only after EndDreamlandRes
            // arrives.
            this.wantId = -1;
            this.changeView = _ChangeView;
            this.isGuide = Guide;
            this.winner = _Win;

            // The request is built from the cached player and map data held by GamePlayerMng; the
            // wait overlay shown before it is hidden in CallBackEndDreamlandRes.
            CacheDreamlandPlayerData player = Singleton<GamePlayerMng>.Instance.GetDreamlandPlayer();
            CacheDreamlandMapData map = Singleton<GamePlayerMng>.Instance.GetDreamlandMap();

            List<int> cards = player.GetAllCard();
            List<int> equips = player.GetAllEquip();
            List<int> heros = player.GetHeros();
            List<int> weapons = player.GetWeapons();
            var obj = new
            {
                cardList = cards,
                equipList = equips,
                heroList = heros,
                weaponList = weapons,
                maps = map.Map,
                isWin = _Win,
            };
            Singleton<QWaitSerUIMng>.Instance.Show();
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EndDreamlandReq, obj);
        }

        public MapItemPos GetStartPos()
        {
            return mapTool.GetStartPos();
        }

        /// <summary>
        /// Only a star of 1 is remapped, and only for dream ids 1 to 4; every other value passes
        /// through unchanged. For example, dream 3 with star 1 gives 1.3, dream 5 with star 1 gives
        /// 1, and dream 2 with star 2 gives 2.
        /// </summary>
        private float GetSimpleStar(int _DreamId, int _Star)
        {
            float star = _Star;
            if (_Star == 1)
            {
                switch (_DreamId)
                {
                    case 1:
                        star = 0.7f;
                        break;
                    case 2:
                        star = 1;
                        break;
                    case 3:
                        star = 1.3f;
                        break;
                    case 4:
                        star = 1.6f;
                        break;
                }
            }

            return star;
        }

        /// <summary>
        /// 第一次进入地图
        /// </summary>
        /// <param name="_Data"></param>
        private void FirstEnterMap(IDreamData _Data)
        {
            this.dreamlandType = _Data.Type;
            // Without stored map data, the seed comes from the current time's ticks; otherwise the
            // stored map's seed is reused.
            long seed = _Data.Map == null ? QApp.GetNowTime(false).Ticks : _Data.Map.Seed;
            float star = GetSimpleStar(_Data.Id, _Data.Star);
            Info = new DreamInfo(_Data.Id).SetSeed(seed).SetFloor(1).SetMap(star, _Data.Map);

            GamePlayerMng model = Singleton<GamePlayerMng>.Instance;
            List<int> heros = model.GetArmyHeros(_Data.TeamIndex);
            string name = model.GetName();
            // The player model receives the random source owned by Info.
            Singleton<DreamPlayerMng>.Instance.Init(name, heros, Info.GetDreamlandRandom());
            // OpBofire receives false only when the dream id is 2, here and again in
            // EnterNextFloor.
            Singleton<DreamPlayerMng>.Instance.OpBofire(_Data.Id != 2);
            // The map grid must exist before GetDreamMapJsonData serializes it.
            RealEnterNoChange();

            string mapJson = GetDreamMapJsonData();

            // During this tutorial step, the generated map JSON is replaced by the guide's map
            // data, and the guide boss id is remembered.
            if (MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideMainMenuIndex[2], eTplType.Tutorial))
            {
                string str = MonoSingleton<QGuideManager>.Instance.GetMapData();
                if (!string.IsNullOrEmpty(str))
                {
                    mapJson = str;
                    guideNpcId = GetNpcBossId(str);
                }
            }

            // The player JSON is cached locally before the same text is sent to the server.
            string playerJson = Singleton<DreamPlayerMng>.Instance.GetPlayerDataJson();

            Singleton<GamePlayerMng>.Instance.SetDreamlandPlayer(playerJson);

            int index = model.GetMapIndex(_Data.Map);
            // When the map is not found, GetMapIndex returns -1, which is sent as index 0.
            index = index == -1 ? 0 : index;
            var obj = new
            {
                dreamlandType = _Data.Type,
                dreamlandId = _Data.Id,
                dreamlandIndex = index,
                HeroTeamIndex = _Data.TeamIndex,
                dreamlandInfo = mapJson,
                dreamlandPlayer = playerJson
            };
            Singleton<QWaitSerUIMng>.Instance.Show();
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.EnterDreamlandReq, obj);
        }

        /// <summary>
        /// Returns the npc id of the last valid Boss entry in the parsed map data, or 1 when there
        /// is none.
        /// </summary>
        private int GetNpcBossId(string _Str)
        {
            int npcId = 1;
            CacheDreamlandMapData pInfo = Singleton<GamePlayerMng>.Instance.TranMapInfo(_Str);
            for (int i = 0; i < pInfo.opInfo.Count; i++)
            {
                CacheOpInfo op = pInfo.opInfo[i];
                if (op.valid && op.type == eMapEventType.Boss)
                {
                    npcId = op.battleInfo.npcId;
                }
            }

            return npcId;
        }

        /// <summary>
        /// Overwrites, in place, the npc id of every valid Boss entry in the cached data.
        /// </summary>
        private void SetNpcBossId(CacheDreamlandMapData _Info, int _NpcId)
        {
            for (int i = 0; i < _Info.opInfo.Count; i++)
            {
                CacheOpInfo op = _Info.opInfo[i];
                if (op.valid && op.type == eMapEventType.Boss)
                {
                    op.battleInfo.npcId = _NpcId;
                }
            }
        }

        /// <summary>
        /// The order here matters. Guide boss ids are patched before the data is read. The player
        /// comes from the cache. Spines are built only when the list is empty. Info is rebuilt from
        /// the cached seed, floor and star, and the grid is regenerated. The cached per-cell ops
        /// then override it, the path is designed from the restored start and end, and only then
        /// are the UI and spines placed.
        /// </summary>
        private void AgainEnterMap(CacheDreamlandMapData _Info)
        {
            bool isFinsh = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
            CheckGuideBossId(isFinsh, _Info);

            CacheDreamlandPlayerData player = Singleton<GamePlayerMng>.Instance.GetDreamlandPlayer();
            DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
            mng.Init(player);
            InitSpineInfo();
            int dreamId = _Info.dreamlandId;
            Info = new DreamInfo(dreamId).SetSeed(_Info.seed).SetFloor(_Info.floor).SetMap(_Info.GetStar(), _Info.Map);
            RealEnterNoChange();

            int infoCount = _Info.opInfo.Count;
            for (int i = 0; i < infoCount; i++)
            {
                CacheOpInfo op = _Info.opInfo[i];
                // Each cached op position must exist in the grid regenerated from the same seed;
                // the Dictionary indexer throws KeyNotFoundException otherwise.
                mapTool.DicMapInfo[op.pos].LoadData(op);
                if (op.valid)
                {
                    // A valid Boss cell becomes the path end and a valid Altar cell becomes the
                    // start, and DesignPath below relies on both.
                    if (op.type == eMapEventType.Boss)
                    {
                        mapTool.SetEndPos(op.pos);
                    }
                    else if (op.type == eMapEventType.Altar)
                    {
                        mapTool.SetStartPos(op.pos);
                    }
                }
            }
            mapTool.DesignPath();

            EnterMapSelect();

            // UpdateSpinePos runs after EnterMapSelect because it parents the spines to the window
            // that EnterMapSelect just opened.
            UpdateSpinePos();

            Singleton<LoadingMng>.Instance.HideLoading();
            // A fresh entry opens the companion talk event, while a resume or a floor change adds
            // companion spines directly.
            if (isJustEnterDream)
            {
                SeeHuoBan();
            }
            else
            {
                AddHuoBan();
            }

            if (changeAp < 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowApInfo(changeAp);
                changeAp = 0;
            }
            MonoSingleton<QApp>.Instance.CheckHaveNet(2);
        }

        /// <summary>
        /// While the tutorial is unfinished, the boss ids in the cached map are replaced with the
        /// boss from the guide's map data, so the restored boss matches the guide.
        /// </summary>
        private void CheckGuideBossId(bool _IsFinsh, CacheDreamlandMapData _Info)
        {
            if (!_IsFinsh)
            {
                guideNpcId = GetNpcBossId(MonoSingleton<QGuideManager>.Instance.GetMapData());
                SetNpcBossId(_Info, guideNpcId);
            }
        }

        public void EnterNextFloor()
        {
            // During the kill-boss guide step, changing floor is refused and a message is shown
            // instead.
            bool isGuide = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideKillBoss, eTplType.Tutorial);
            if (!isGuide)
            {
                // Rewards are granted while the floor number is still the old one; an altar effect
                // in the Cur area is then cleared.
                NextFloorInfoAdd();
                ePowerArea area = Singleton<DreamPlayerMng>.Instance.GetAltarArea();
                if (area == ePowerArea.Cur)
                {
                    Singleton<DreamPlayerMng>.Instance.SetAltarEffect(eMapEventEffectType.None);
                }
                Singleton<DreamPlayerMng>.Instance.OpBofire(Info.DreamlandId != 2);
                // Advances the floor, regenerates the grid, saves the player, and sends the new
                // map. showNext makes the floor-init callback play the transition.
                Info.NextFloor();
                RealEnterNoChange();
                Singleton<DreamPlayerMng>.Instance.SaveDreamlandPlayerJson();
                string mapJson = GetDreamMapJsonData();
                var obj = new
                {
                    dreamlandInfo = mapJson,
                };
                Singleton<QWaitSerUIMng>.Instance.Show();
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.InitDreamlandFloorReq, obj);
                this.showNext = true;
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("非法操作,您新手引导未完成，请退出重进");
            }
        }

        private void NextFloorInfoAdd()
        {
            // The amount is 4 plus the Lan altar effect count, so a count of 2 gives 6; it is
            // passed to OpFoodAnim with state 2, which plays the fly animation.
            int exp = 4;
            exp += Singleton<GamePlayerMng>.Instance.GetAltarEffectNum(eMapEventEffectType.Lan);
            OpFoodAnim(exp, 2);
            // Without map affix 25, FullHp runs; a negative return is shown as its absolute value,
            // so -30 appears as 30.
            if (!HaveMapAffixValue(25))
            {
                int value = Singleton<DreamPlayerMng>.Instance.FullHp();
                if (value < 0)
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, System.Math.Abs(value), "#DF9C1BFF");
                }
            }
        }

        /// <summary>
        /// The run counts as won only when the end point is open and the current floor has reached
        /// the dream's max floor. For example, with a max of 3, floor 3 wins and floor 2 does not.
        /// </summary>
        private bool IsWinDream()
        {
            bool over = GenTool.GetEndPointOpen();
            if (over)
            {
                over = Singleton<GamePlayerMng>.Instance.GetDreamlandMaxFloor(Info.DreamlandId) <= Info.CurFloor;
            }
            return over;
        }

        /// <summary>
        /// Info must already be set, since the grid is built from it and affix 26 is read from its
        /// map; the first call creates the tool and later calls reset it.
        /// </summary>
        public void RealEnterNoChange()
        {
            if (mapTool == null)
            {
                mapTool = new MapGenTool();
                mapTool.Init(Info, HaveMapAffixValue(26));
            }
            else
            {
                mapTool.ResetMapInfo(Info, HaveMapAffixValue(26));
            }
        }

        /// <summary>
        /// Opens the dreamland window and the map select popup again and stores both, so later
        /// calls always use the current instances.
        /// </summary>
        private void EnterMapSelect()
        {
            this.DreamlandUICtr = MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.DreamPrefab, QUIName_Dream.DreamlandUICtr.ToString()) as DreamlandUICtr;
            this.DreamlandUICtr.InitMapInfo(this.Info.DreamlandInfo);
            this.uiCtr = MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.DreamPrefab, QUIName_Dream.MapSelectUICtr.ToString()) as MapSelectUICtr;
        }

        public void UpdateUIInfo()
        {
            uiCtr.UpdateInfo();
        }

        /// <summary>
        /// 获取地图词条相应卡牌特效
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public float GetMapAffixValue(int _Type)
        {
            float value = 0;
            if (HaveMap())
            {
                Dictionary<int, TplMapAffix> dic = this.Info.Map.GetMapAffix();
                foreach (KeyValuePair<int, TplMapAffix> pair in dic)
                {
                    if (pair.Value.type == _Type)
                    {
                        value += pair.Value.value;
                    }
                }
            }
            return value;
        }

        /// <summary>
        /// 地图是否有词条
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public bool HaveMapAffixValue(int _Type)
        {
            bool have = false;
            if (HaveMap())
            {
                Dictionary<int, TplMapAffix> dic = this.Info.Map.GetMapAffix();
                have = dic.ContainsKey(_Type);
            }
            return have;
        }

        /// <summary>
        /// Needs DreamlandUICtr to be set, since the right-side spines come from it.
        /// </summary>
        public BattleInitData GetBattleInitData(MapItemData _MapEventData)
        {
            MapEventData data = _MapEventData.EventData;
            BattleInitData bid = new BattleInitData();
            bid.SetMapEvent(_MapEventData);
            bid.SetLeftAnim(this.spines).SetRightAnims(this.DreamlandUICtr.GetRightSpineCtr());
            DreamPlayerMng model = Singleton<DreamPlayerMng>.Instance;
            // The hand limit grows by one while the altar effect is MoreHandCard.
            int needMaxHand = DreamPlayerMng.maxHandCount;
            if (model.GetAltarEffect() == eMapEventEffectType.MoreHandCard)
            {
                needMaxHand++;
            }

            int curHp = model.GetCurHp();
            BattleActorModel leftAi = new BattleActorModel(model.GetName(), model.factionType, model.GetLevel()).SetMaxHandCount(needMaxHand);
            leftAi.SetHeadId(Singleton<GamePlayerMng>.Instance.model.HeadId).SetHpInfo(curHp, model.GetMaxHp()).SetAtkInfo(model.GetAtk()).SetDefInfo(model.GetDef()).SetMpInfo(model.GetMp()).SetApInfo(model.GetAp()).SetSkillInfo(model.GetSkills());
            leftAi.SetSpeicalEffect(Singleton<DreamPlayerMng>.Instance.GetAltarEffect());
            leftAi.InitCard(model.GetAllCard());
            bid.SetLeftAcotr(leftAi);
            MapBattteInfo mapInfo = data.BattleInfo;
            // The enemy is built from the event's npc, level and HP info together with the dream
            // star and floor info; affix 1 then adds to its max HP.
            BattleActorModel ai = Singleton<NpcLoadMng>.Instance.SpawnNpcModel(data.Type, mapInfo.npcId, Info.GetStar(), mapInfo.level, Info.FloorInfo, mapInfo.hpInfo);
            NpcDealMapAffix(ai);
            // During the skill guide step, the enemy gets OpSpeicalEffect(NoSkill, false).
            if (MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.skillHaveIndex, eTplType.Tutorial))
            {
                ai.OpSpeicalEffect(eBattleSpecialType.NoSkill, false);
            }

            bid.SetRightActor(ai);

            return bid;
        }

        private void NpcDealMapAffix(BattleActorModel _Model)
        {
            float value = GetMapAffixValue(1);
            _Model.AddMaxHp(value);
        }

        public void MapEventClick(MapItemData _Data, int _ExtraFood = 0)
        {
            DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
            // Clicks are refused while current HP is zero or below.
            if (mng.GetCurHp() <= 0)
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("非法操作");
                return;
            }
            curClickData = _Data;
            // Cleared so that a non-battle event cannot start a battle prepared by an earlier
            // click.
            data1 = null;
            MapEventData _EventData = curClickData.EventData;
            eMapEventType type = _EventData.Type;
            MapBattteInfo battInfo = _Data.EventData.BattleInfo;
            // Resolves the event template lazily, once per battle info. RangeHero always uses
            // template 101; MainHero uses the npc's first event that CharSuit accepts, or its
            // first event when none is accepted. EventClick reads the result for MainHero, so this
            // has to run first.
            if (battInfo != null && battInfo.EventMap == null)
            {
                TplMapEvent emap = null;
                if (type == eMapEventType.RangeHero)
                {
                    emap = TplMapEvent.GetTpl(101);
                }
                else if (type == eMapEventType.MainHero)
                {
                    TplNpc npc = TplNpc.GetTpl(battInfo.npcId);
                    int eventId = -1;
                    for (int i = 0; i < npc.events.Count; i++)
                    {
                        if (mng.CharSuit(npc.events[i]))
                        {
                            eventId = npc.events[i];
                            break;
                        }
                    }
                    if (eventId == -1)
                    {
                        eventId = npc.events[0];
                    }
                    emap = TplMapEvent.GetTpl(eventId);
                }

                if (emap != null)
                {
                    battInfo.SetEventMap(emap);
                }
            }

            DreamlandUICtr = MonoSingleton<QUISingleton>.Instance.OpenWindow(eABType.DreamPrefab, QUIName_Dream.DreamlandUICtr.ToString()) as DreamlandUICtr;
            // A fighting event shows the npc's spine on the right; a Boss also records that it has
            // been seen.
            if (TplMapEvent.IsFighting(type))
            {
                int npcId = _EventData.BattleInfo.npcId;
                TplNpc tplNpc = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Npc, npcId) as TplNpc;
                QSpinePeopleCtr infoSpine = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(tplNpc.Tpl, true, true, true);
                DreamlandUICtr.SetGoSprite(infoSpine, true);

                if (type == eMapEventType.Boss)
                {
                    Singleton<DreamPlayerMng>.Instance.SeeBoss(npcId);
                }
            }
            else if (type == eMapEventType.HuoBanTalk)
            {
                List<QSpinePeopleCtr> huobanSpines = new List<QSpinePeopleCtr>();
                // The companion count depends on how many party spines exist, and companion ids
                // are taken from huobanId starting at index 0.
                int beginId = spines.Count;
                int huobanCount = DreamPlayerMng.GetExtraHero(beginId);
                for (int i = 0; i < huobanCount; i++)
                {
                    TplHero hero = TplHero.GetTpl(DreamPlayerMng.huobanId[i]);
                    QSpinePeopleCtr spinePeople = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(hero, true, true, false);
                    huobanSpines.Add(spinePeople);
                }

                DreamlandUICtr.SetGoSprites(huobanSpines, false);
                for (int i = 0; i < huobanSpines.Count; i++)
                {
                    huobanSpines[i].SetDir(true);
                }
            }
            else
            {
                // Other events show a normal skeleton named from the event type's text plus
                // "_SkeletonData", played at 0.7 speed.
                string skeName = QLangeage.TranInfoToStr(type) + "_SkeletonData";
                QSpineNormalCtr spineItem = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamSpine, skeName, null);
                spineItem.SetTimeScale(0.7f);
                spineItem.PlayAnim("standby", true, false);
                DreamlandUICtr.SetGoSprite(spineItem, false);
                spineItem.SetDir(false);
            }

            UpdateSpinePos();

            MapCommonUICtr.OpenInfo(_ExtraFood);

            // The battle data is prepared before the move starts, so EventStart knows which path
            // to take when the move ends.
            EventClick(type);
            for (int i = 0; i < spines.Count; i++)
            {
                spines[i].PlayAnim(eAnimState.Move, null);
            }
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_people_run, 1);
            // When the walk ends, the run sound stops, the other audio resumes, the spines return
            // to standby, and the event starts.
            DreamlandUICtr.StartMove(() =>
            {
                MonoSingleton<QAudioSingleton>.Instance.StopAudio(false);
                MonoSingleton<QAudioSingleton>.Instance.ContinuAudio();
                for (int i = 0; i < spines.Count; i++)
                {
                    spines[i].PlayAnim(eAnimState.Standby);
                }
                EventStart(type);
            });
        }

        private void EventClick(eMapEventType _Type)
        {
            // Only these four cases build battle data; other types that IsFighting accepts take
            // the popup path.
            if (_Type == eMapEventType.Fighting
                || _Type == eMapEventType.Boss
                || _Type == eMapEventType.RangeHero
                || (_Type == eMapEventType.MainHero && curClickData.EventData.BattleInfo.EventMap.isBattle == 1))
            {
                data1 = MonoSingleton<DreamMapMng>.Instance.GetBattleInitData(curClickData);
                DreamlandUICtr.SetIsFighting(true);
            }
            else
            {
                DreamlandUICtr.SetIsFighting(false);
            }
        }

        /// <summary>
        /// Builds fresh battle data and starts the battle at once, without the walk.
        /// </summary>
        public void StartBattling(MapItemData _ClickData)
        {
            data1 = MonoSingleton<DreamMapMng>.Instance.GetBattleInitData(_ClickData);
            MonoSingleton<DreamBattleMng>.Instance.BattlingInit(data1);
        }

        private void EventStart(eMapEventType _Type)
        {
            if (data1 != null)
            {
                MapCommonUICtr.CloseInfo();
                MonoSingleton<DreamBattleMng>.Instance.BattlingInit(data1);
            }
            else
            {
                // The popup prefab name is the event type's translated text.
                string strTp = QLangeage.TranInfo(_Type);
                var clickuictr = MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.DreamPrefab, strTp) as MapEventUICtr;
                clickuictr.UpdateInfo(curClickData);
                clickuictr.WriteEffectAnim();
            }
        }

        public void FinshMapEvent()
        {
            DreamlandUICtr.FinshMapEvent();
            // Synthetic cells marked with SetNoSendServer, such as the companion talk, send
            // nothing. Otherwise the cell is sent together with every neighbour in NoOpen or
            // OpenHalf, which are switched to Opened first; neighbours that were already Opened
            // are not sent again.
            if (curClickData.IsSendServer)
            {
                List<CacheOpInfo> list = new List<CacheOpInfo>();
                CacheOpInfo curr = new CacheOpInfo(curClickData);
                list.Add(curr);
                Dictionary<eMapDir, MapItemPos> neighbours = curClickData.GetRealNeighbours();
                if (neighbours != null && 0 < neighbours.Count)
                {
                    foreach (KeyValuePair<eMapDir, MapItemPos> pair in neighbours)
                    {
                        MapItemData item = mapTool.GetItemData(pair.Value);
                        eMapEventState state = item.EventData.State;
                        if (state == eMapEventState.NoOpen || state == eMapEventState.OpenHalf)
                        {
                            item.EventData.SetState(eMapEventState.Opened);
                            CacheOpInfo opItem = new CacheOpInfo(item);
                            list.Add(opItem);
                        }
                    }
                }
                SaveMapInfo(list);
            }
            EnterMapSelect();
            Singleton<DreamPlayerMng>.Instance.SaveDreamlandPlayerJson();
            // The win check runs after saving, and a win ends the run with a view change.
            if (IsWinDream())
            {
                EndDreamGame(true, true);
            }
        }

        private void InitSpineInfo()
        {
            // Runs only when the list is empty, and skips companion ids so that main heroes fill
            // the first slots.
            if (this.spines.Count <= 0)
            {
                DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
                int heroCount = mng.GetHeroLength();
                QSpinePeopleCtr spinePeople = null;
                for (int i = 0; i < heroCount; i++)
                {
                    DreamHeroModel heroModel = mng.GetHero(i);
                    if (!DreamPlayerMng.huobanId.Contains(heroModel.GetId()))
                    {
                        spinePeople = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(heroModel.GetTplHero(), true, true, true);
                        this.spines.Add(spinePeople);
                    }
                }
            }
        }

        private void AddHuoBan()
        {
            // Uses the spine count as the starting hero index, so heroes are assumed to be ordered
            // main first, then companions. For example, with 2 spines and 4 heroes, indices 2 and
            // 3 are checked.
            int beginId = this.spines.Count;

            DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
            int heroCount = mng.GetHeroLength();
            QSpinePeopleCtr spinePeople = null;
            for (int i = beginId; i < heroCount; i++)
            {
                DreamHeroModel heroModel = mng.GetHero(i);
                if (DreamPlayerMng.huobanId.Contains(heroModel.GetId()))
                {
                    spinePeople = MonoSingleton<QSpineMng>.Instance.GetPeopleAnimObj(heroModel.GetTplHero(), true, true, true);
                    this.spines.Add(spinePeople);
                }
            }
            UpdateSpinePos();
        }

        private void UpdateSpinePos()
        {
            int peopleCount = this.spines.Count;
            for (int i = 0; i < peopleCount; i++)
            {
                QSpinePeopleCtr ctr = this.spines[i];
                ctr.SetParent(DreamlandUICtr.GetSpineParent());
                ctr.transform.localScale = UnityEngine.Vector3.one;
                // Each spine's position depends on both its index and the total count, so adding a
                // spine moves the others too.
                UnityEngine.Vector3 pos = DreamlandUICtr.GetPos(ePointType.People, i, peopleCount);
                ctr.SetPos(pos);
                ctr.PlayAnim(eAnimState.Standby);
            }
        }

        /// <summary>
        /// 获取战斗点位置
        /// </summary>
        /// <param name="_IsLeft"></param>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public UnityEngine.Vector3 GetBBPos(bool _IsLeft, int _Index)
        {
            UnityEngine.Vector3 pos;
            // Always asks for a single BB slot at the given index.
            pos = DreamlandUICtr.GetPos(ePointType.BB, _Index, 1, _IsLeft);
            return pos;
        }

        public void SaveMapInfo(List<CacheOpInfo> _Info)
        {
            // The op list is serialized to a string first and then wrapped as opinfoList, so it is
            // sent as a JSON string inside the payload; the result arrives in
            // CallBackSetDreamlandOpInfoRes.
            string str = JsonConvert.SerializeObject(_Info);
            var obj = new
            {
                opinfoList = str,
            };
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetDreamlandOpInfoReq, obj);
        }

        public string GetDreamMapJsonData()
        {
            return JsonConvert.SerializeObject(GetDreamMapData());
        }

        /// <summary>
        /// Snapshots every grid cell together with Info and dreamlandType.
        /// </summary>
        public CacheDreamlandMapData GetDreamMapData()
        {
            List<CacheOpInfo> opctrs = new List<CacheOpInfo>();
            foreach (KeyValuePair<MapItemPos, MapItemData> pair in mapTool.DicMapInfo)
            {
                CacheOpInfo opInfo = new CacheOpInfo(pair.Value);
                opctrs.Add(opInfo);
            }

            CacheDreamlandMapData _new = new CacheDreamlandMapData(dreamlandType);
            _new.SetMap(Info);
            _new.SetOp(opctrs);
            return _new;
        }

        private void CallBackEnterDreamland(Newtonsoft.Json.Linq.JToken _Token)
        {
            // Animation state 0 changes the gold without a text popup or a fly animation.
            int addGold = _Token["LastDreamlandGold"].ToObject<int>();
            MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(addGold, 0);
            if (uiCtr != null)
            {
                uiCtr.UpdateUIInfo();
            }
        }

        private void CallBackInitDreamlandFloor(Newtonsoft.Json.Linq.JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();

            // The response's DreamInfo is cached before BlackMng.Hide receives its two callbacks:
            // one rebuilds the map from that cache and fades out on a floor change, the other runs
            // the floor dialog.
            string dreamInfo = _Token["DreamInfo"].ToString();
            if (showNext)
            {
                MonoSingleton<BlackMng>.Instance.Show(true);
            }

            Singleton<GamePlayerMng>.Instance.SetDreamlandMap(dreamInfo);

            MonoSingleton<BlackMng>.Instance.Hide(() =>
            {
                CacheDreamlandMapData map = Singleton<GamePlayerMng>.Instance.GetDreamlandMap();
                AgainEnterMap(map);
                if (showNext)
                {
                    DoFade(false);
                }
            }, () =>
            {
                RealInitDreamlandFloor(dreamInfo);
            });
        }

        /// <summary>
        /// The parameter is replaced by the floor text, for example "第3层" for floor 3; after the
        /// dialog, the fade back runs only once the tutorial is finished. Nothing happens unless
        /// showNext is set.
        /// </summary>
        private void RealInitDreamlandFloor(string str)
        {
            bool isFinshGuide = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
            if (showNext)
            {
                str = "少年步入" + Info.GetDreamName() + "第" + Info.CurFloor + "层";
                MonoSingleton<DialogMng>.Instance.ShowInfo(str, () =>
                {
                    if (isFinshGuide)
                    {
                        DoFade(true);
                    }
                });
            }
        }

        private void CallBackSetDreamlandOpInfoRes(Newtonsoft.Json.Linq.JToken _Token)
        {
            // On Result 1, the full current map is cached locally as JSON; any other result shows
            // a message.
            bool suc = (int)_Token["Result"] == 1;
            if (suc)
            {
                Singleton<GamePlayerMng>.Instance.SetDreamlandMap(GetDreamMapJsonData());
            }
            else
            {
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("非法操作");
            }
        }

        private void CallBackSetDreamlandPlayerInfo(Newtonsoft.Json.Linq.JToken _Token)
        {
        }

        private void CallBackEndDreamlandRes(Newtonsoft.Json.Linq.JToken _Token)
        {
            Singleton<QWaitSerUIMng>.Instance.Hide();
            token = _Token;
            // Outside a dream the end screen opens now; inside one, reward animations run first,
            // and CheckAddItemAnim(Vector3) calls ShowEndDreamland once nothing is left to play.
            if (!OnDreaming())
            {
                ShowEndDreamland();
            }
            else
            {
                CheckAddItemAnim();
            }
        }

        /// <summary>
        /// Does nothing without a stored token, and clears the token at the end so that a repeated
        /// call does not show the screen twice.
        /// </summary>
        public void ShowEndDreamland()
        {
            if (token != null)
            {
                var drop = token["Drop"].ToObject<JosnDreamlandReward>();
                var achieves = token["DreamlandAchieve"].ToObject<List<List<int>>>();
                int gold = token["LastDreamlandGold"].ToObject<int>();
                Singleton<GamePlayerMng>.Instance.model.DreamlandAchieve = achieves;
                // The guide path clears the cached map and player and returns straight to the game
                // scene.
                if (isGuide)
                {
                    Singleton<GamePlayerMng>.Instance.SetDreamlandMap(string.Empty);
                    Singleton<GamePlayerMng>.Instance.SetDreamlandPlayer(string.Empty);
                    MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, null);
                }
                else
                {
                    CacheDreamlandPlayerData player = Singleton<GamePlayerMng>.Instance.GetDreamlandPlayer();
                    CacheDreamlandMapData map = Singleton<GamePlayerMng>.Instance.GetDreamlandMap();
                    List<TplDreamlandEvent> events = TplDreamlandEvent.GetTpls(map.dreamlandId, 1);
                    List<TplDreamlandEvent> eventReal = new List<TplDreamlandEvent>();
                    for (int i = 0; i < events.Count; i++)
                    {
                        // Each event's type minus one picks the achievement slot, and the dream id
                        // minus one picks the world row. An event is listed when its value changed
                        // and the old value did not pass GetCan. For example, old 2 to new 3 is
                        // listed if GetCan(2) is false, and not listed if GetCan(2) is true.
                        int index = events[i].type - 1;
                        int worldIndex = map.dreamlandId - 1;
                        int newAchieve = achieves[worldIndex][index];
                        int oldAchieve = player.dreamlandAchieve[worldIndex][index];
                        TplDreamlandEvent data = events[i];
                        bool newBool = data.GetCan(newAchieve);
                        bool oldBool = data.GetCan(oldAchieve);
                        if (newAchieve != oldAchieve)
                        {
                            if ((!newBool && !oldBool) || (!oldBool && newBool))
                            {
                                eventReal.Add(events[i]);
                            }
                        }
                    }
                    int id = map.dreamlandId;
                    EndDreamlandUICtr.Open(() =>
                    {
                        // Checks the tutorial of the next dream id.
                        CheckDreamTutri(id + 1);
                        if (changeView)
                        {
                            GameData dt = new GameData();
                            bool means = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
                            if (means)
                            {
                                // The game scene receives the dream id only when the main tutorial
                                // is finished.
                                dt.dreamid = id;
                            }
                            MonoSingleton<QApp>.Instance.EnterScene(eSceneType.Game, dt);
                        }
                        else
                        {
                            MonoSingleton<QUISingleton>.Instance.ClosePopupPanel(true);
                            // A target set by SetWangId overrides the current dream in the
                            // selection panel.
                            if (-1 < wantId)
                            {
                                id = wantId;
                            }
                            DreamModelSelectUICtr.ShowInfo(id, false);
                        }
                    }, drop, winner, eventReal, gold);
                }
            }
            token = null;
        }

        public Dictionary<MapItemPos, MapItemData> GetAllItemData()
        {
            return mapTool.DicMapInfo;
        }

        public int GetTopOffest(int _Row)
        {
            return mapTool.GetTopOffest(_Row);
        }

        public int GetBottomOffest(int _Row)
        {
            return mapTool.GetBottomOffest(_Row);
        }

        public bool GetEdageInfo(MapItemPos _Pos, eMapDir _Dir)
        {
            return mapTool.GetEdageInfo(_Pos, _Dir);
        }

        public Dictionary<MapItemPos, MapItemData> GetMapInfo()
        {
            return mapTool.DicMapInfo;
        }

        /// <summary>
        /// 骆驼小伙伴处理完
        /// </summary>
        public void FinshHuoBan()
        {
            // Companions are added before FinshMapEvent so that the reopened window positions
            // them.
            AddHuoBan();
            FinshMapEvent();
            MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("小伙伴加入队伍");
            if (isJustEnterDream)
            {
                bool isFinshGuide = MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
                if (isFinshGuide)
                {
                    DoFade(false);
                    // The shown count is the stored event info 16 plus one, so a stored 4 is shown
                    // as 5, colored.
                    int num = Singleton<GamePlayerMng>.Instance.GetDreamlandEventInfo(Info.DreamlandId, 16);
                    num++;
                    string str = "少年第" + QTool.ChangeStrColor(num, "#E28F00FF") + "次进入" + Info.GetDreamName();
                    MonoSingleton<DialogMng>.Instance.ShowInfo(str, () =>
                    {
                        if (isFinshGuide)
                        {
                            DoFade(true);
                        }
                    });
                }
            }
            isJustEnterDream = false;
        }

        private void SeeHuoBan()
        {
            // Opens the talk only while the party has fewer spines than MaxCount; the synthetic
            // cell is marked so that nothing is sent to the server.
            if (spines.Count < DreamPlayerMng.MaxCount)
            {
                MapItemData data = new MapItemData();
                data.SetNoSendServer();
                MapEventData eventData = new MapEventData();
                eventData.Type = eMapEventType.HuoBanTalk;
                data.SetEventData(eventData);
                MapEventClick(data, 0);
            }
        }

        private void GuideEndTrigger(object _Info)
        {
            // The payload is a list of ints: the template type first, the guide id second.
            List<int> infos = _Info as List<int>;
            eTplType type = (eTplType)infos[0];
            if (type != eTplType.Tutorial)
            {
                return;
            }
            int guideId = infos[1];
            if (guideId == QGuideManager.guideXiaoHuoBan)
            {
                FinshHuoBan();
            }
            else if (guideId == QGuideManager.guideKillBoss)
            {
                // The kill-boss guide ends the run as a loss with the guide flag, and only when
                // the map popup exists.
                if (uiCtr != null)
                {
                    EndDreamGame(false, true, true);
                }
            }
        }

        /// <summary>
        /// Maps dream ids 2 to 6 to their tutorial types; any other id gives None.
        /// </summary>
        private eTplType GetTuType(int _Id)
        {
            eTplType type = eTplType.None;
            switch (_Id)
            {
                case 2://华山论剑
                    type = eTplType.Tutorial_HuaShan;
                    break;
                case 3://大漠孤烟
                    type = eTplType.Tutorial_Damo;
                    break;
                case 4://古墓派
                    type = eTplType.Tutorial_GuMu;
                    break;
                case 5://冰火岛
                    type = eTplType.Tutorial_BingHuoDao;
                    break;
                case 6://竹林
                    type = eTplType.Tutorial_ZhuLin;
                    break;
            }
            return type;
        }

        private void CheckDreamTutri(int _Id)
        {
            // Triggers a tutorial only for ids up to MaxDreamlandId whose progress is not
            // negative.
            if (_Id <= TplDreamland.MaxDreamlandId)
            {
                int star = Singleton<GamePlayerMng>.Instance.GetDreamlandProgress(_Id);
                if (-1 < star)
                {
                    MonoSingleton<QGuideManager>.Instance.TriggerTutorial(GetTuType(_Id));
                }
            }
        }

        /// <summary>
        /// Requests are queued and played by a single coroutine. For example, three quick calls
        /// play at the first frame and then 1.2 s and 2.4 s after it.
        /// </summary>
        public void DoFade(bool _Show)
        {
            que.Enqueue(_Show);
            if (cor == null)
            {
                cor = StartCoroutine(IeAnim());
            }
        }

        private IEnumerator IeAnim()
        {
            // Waits one frame first, so requests queued in the same frame are all played by this
            // run.
            yield return 0;
            while (0 < que.Count)
            {
                uiCtr.DoFade(que.Dequeue());
                yield return new UnityEngine.WaitForSeconds(1.2f);
            }
            cor = null;
        }

        /// <summary>
        /// True while the reward panel opened by CheckAddItemAnim(Vector3) is showing.
        /// </summary>
        private bool animing;

        /// <summary>
        /// Asks the map popup to check its reward animation, which passes its target position back
        /// into CheckAddItemAnim(Vector3).
        /// </summary>
        public void CheckAddItemAnim()
        {
            uiCtr.CheckGetRewardAnim();
        }

        public void CheckAddCardAnim(Vector3 _Pos)
        {
            // The target is always stored, but a new card coroutine starts only when cards are
            // pending and none is running.
            tarCardPos = _Pos;
            if (0 < cards.Count && corCardAnim == null)
            {
                corCardAnim = StartCoroutine(IeCardUIAnim());
            }
        }

        public void CheckAddItemAnim(Vector3 _Pos)
        {
            // Pending items and maps go to one panel at a time. When it closes, the callback
            // clears the flag and checks again.
            if (!animing)
            {
                tarItemPos = _Pos;
                if (0 < listItems.Count || 0 < listMaps.Count)
                {
                    animing = true;
                    GetNormalRewardUICtr.DreamShowInfo(listItems, listMaps, () =>
                    {
                        animing = false;
                        CheckAddItemAnim();
                    });
                    listItems.Clear();
                    listMaps.Clear();
                }
            }
            bool show = !animing;
            // A first-pass reward is shown only when nothing else is playing and the map select
            // popup is the topmost panel.
            if (!animing && firstPassDream != null)
            {
                if (QGuideManager.CheckIsLastPanel(QUIName_Dream.MapSelectUICtr.ToString()))
                {
                    FirstPassDreamUICtr.Show(firstPassDream, uiCtr.CheckGetRewardAnim);
                    firstPassDream = null;
                    show = false;
                }
            }
            // Reached when nothing else is shown; ShowEndDreamland does nothing unless an end
            // response is waiting.
            if (show)
            {
                MonoSingleton<DreamMapMng>.Instance.ShowEndDreamland();
            }
        }

        /// <summary>
        /// Rewards are collected here between animations and emptied when they are handed to the
        /// reward panel or the card animation.
        /// </summary>
        private List<JsonItemModel> listItems = new List<JsonItemModel>();
        private List<JsonMapModel> listMaps = new List<JsonMapModel>();
        private List<CardModel> cards = new List<CardModel>();
        private JsonItemModel firstPassDream;
        /// <summary>
        /// Rewards are always recorded in DreamPlayerMng, but the animation starts only when the
        /// map select popup is topmost; otherwise they wait for a later check.
        /// </summary>
        public void AddGoodAnim(List<JsonItemModel> items, List<JsonMapModel> maps)
        {
            if (items != null && 0 < items.Count)
            {
                listItems.AddRange(items);
            }
            if (maps != null && 0 < maps.Count)
            {
                listMaps.AddRange(maps);
            }
            Singleton<DreamPlayerMng>.Instance.AddDreamItem(items, maps);

            if (QGuideManager.CheckIsLastPanel(QUIName_Dream.MapSelectUICtr.ToString()))
            {
                CheckAddItemAnim();
            }
        }

        public void AddCardAnim(CardModel _Card)
        {
            // Only cards with a template id above zero are recorded and queued; the animation
            // itself starts in CheckAddCardAnim.
            if (_Card != null && 0 < _Card.GetTid())
            {
                Singleton<DreamPlayerMng>.Instance.AddCardInfo(_Card);
                cards.Add(_Card);
            }
        }

        public void AddGoodAnim(JsonItemModel _Item)
        {
            listItems.Add(_Item);
            // Records item id 3001 with count 1 in DreamPlayerMng, whatever _Item contains.
            Singleton<DreamPlayerMng>.Instance.AddDreamItem(3001, 1);

            if (QGuideManager.CheckIsLastPanel(QUIName_Dream.MapSelectUICtr.ToString()))
            {
                CheckAddItemAnim();
            }
        }

        public void FirstPassDream(JsonItemModel _Item)
        {
            firstPassDream = _Item;
        }

        public void AddEqupAnim(EquipModel _Model)
        {
            if (_Model == null)
            {
                return;
            }
            // The equipment is queued in the item list, but no check is triggered here.
            Singleton<DreamPlayerMng>.Instance.AddEquip(_Model, true);
            listItems.Add(_Model);
        }

        public void GoodUIAnim(Transform _CurTra, Transform _Parent)
        {
            // Nothing is queued while this object is inactive in the hierarchy, since a coroutine
            // cannot be started on it then.
            if (!this.gameObject.activeInHierarchy)
            {
                return;
            }
            if (queAnim == null)
            {
                queAnim = new Queue<Transform>();
            }
            queAnim.Enqueue(_CurTra);
            // The last parent passed in is used for every queued transform when its tween ends.
            traParent = _Parent;
            _CurTra.SetParent(QTool.GetUIParent());
            _CurTra.SetAsLastSibling();
            if (corGoodAnim == null)
            {
                corGoodAnim = StartCoroutine(IeGoodUIAnim());
            }
        }

        /// <summary>
        /// Gold changes whenever OpGold allows it. State 1 shows popup text, state 2 flies an icon
        /// unless one is already flying, and any other state shows nothing. A zero amount never
        /// shows anything.
        /// </summary>
        public bool OpGoldAnim(int _Gold, int _AnimState = 1)
        {
            bool canAdd = Singleton<DreamPlayerMng>.Instance.OpGold(_Gold);
            if (canAdd && _Gold != 0)
            {
                if (_AnimState == 1)
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.Gold, _Gold, "#F7E355FF");
                }
                else if (_AnimState == 2)
                {
                    if (corGoldAnim == null)
                    {
                        corGoldAnim = StartCoroutine(IeGoldUIAnim(_Gold));
                    }
                }
            }
            return canAdd;
        }

        /// <summary>
        /// Uses the same rules as OpGoldAnim, with food and white popup text.
        /// </summary>
        public bool OpFoodAnim(int _Food, int _AnimState = 1)
        {
            bool canAdd = Singleton<DreamPlayerMng>.Instance.OpFood(_Food);
            if (canAdd && _Food != 0)
            {
                if (_AnimState == 1)
                {
                    MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.OpFoodPower, _Food, "#FFFFFFFF");
                }
                else if (_AnimState == 2)
                {
                    if (corFoodAnim == null)
                    {
                        corFoodAnim = StartCoroutine(IeFoodUIAnim(_Food));
                    }
                }
            }
            return canAdd;
        }

        /// <summary>
        /// The move-up, pause and move-to-target steps add up to the 0.6 s that GetCardAnimTimer
        /// returns.
        /// </summary>
        private float timer = 0.3f;
        private float waitTimer = 0.1f;
        private float moveUpTimer = 0.2f;
        private Vector3 tarItemPos = Vector3.zero;
        private Vector3 tarCardPos = Vector3.zero;
        private Queue<Transform> queAnim;
        private Coroutine corGoodAnim;
        private Transform traParent;
        private IEnumerator IeGoodUIAnim()
        {
            yield return 0;
            // The loop has no yield, so every queued transform gets its sequence in the same frame
            // and they all animate together. The coroutine then waits one sequence length before
            // clearing its handle.
            while (0 < queAnim.Count)
            {
                Transform tra = queAnim.Dequeue();
                Sequence seq = DOTween.Sequence();
                var tween1 = tra.DOLocalMoveY(tra.localPosition.y + 20, moveUpTimer).SetEase(Ease.OutCirc);
                seq.Append(tween1);
                int value = 0;
                // Tweening a throwaway int over waitTimer only inserts a 0.1 s pause in the
                // sequence.
                var tween2 = DOTween.To(() => value, (x) => value = x, 100, waitTimer);
                seq.Append(tween2);
                var tween3 = tra.DOMove(tarItemPos, timer).SetEase(Ease.Linear);
                var tween4 = tra.DOScale(0.4f, timer).SetEase(Ease.InCirc).OnComplete(() =>
                {
                    if (traParent != null)
                    {
                        tra.SetParent(traParent);
                    }
                });
                seq.Append(tween3);
                seq.Join(tween4);
            }
            yield return new UnityEngine.WaitForSeconds(GetCardAnimTimer());
            corGoodAnim = null;
        }

        public float GetCardAnimTimer()
        {
            return moveUpTimer + waitTimer + timer;
        }

        private Coroutine corCardAnim;
        private CardUICtr cardUICtr;
        private IEnumerator IeCardUIAnim()
        {
            yield return 0;
            // The card view is created once and reused; ClearInfo destroys it.
            if (cardUICtr == null)
            {
                GameObject preCard = QLoad.LoadGo(eABType.DreamAndGamePrefab, "MapCard");
                GameObject gocard = Instantiate(preCard, QTool.GetUIParent());
                cardUICtr = gocard.GetComponent<CardUICtr>();
                cardUICtr.Init();
            }
            // Only the first pending card is shown, but every pending card is cleared at the end.
            cardUICtr.ShowInfo(cards[0], null);
            Transform tra = cardUICtr.transform;
            tra.localScale = Vector3.one;
            tra.SetAsLastSibling();
            tra.localPosition = Vector3.up * 100;
            tra.rotation = Quaternion.identity;
            tra.gameObject.SetActive(true);

            Sequence seq = DOTween.Sequence();
            var tweem1 = tra.DOLocalMoveY(tra.localPosition.y + 20, moveUpTimer).SetEase(Ease.OutCirc);
            seq.Append(tweem1);
            int value = 0;
            var tweem2 = DOTween.To(() => value, (x) => value = x, 100, waitTimer);
            seq.Append(tweem2);
            float length = Vector3.Distance(tarCardPos, tra.position);
            // The fly time grows with distance at 240 units per second, so 480 units takes 2 s;
            // the rotation takes half that time.
            float tarTime = length / 240;
            var tweem3 = tra.DOScale(0, tarTime).SetEase(Ease.OutCirc);
            seq.Append(tweem3);
            var tweem4 = tra.DOLocalRotate(Vector3.forward * 60, tarTime / 2).SetEase(Ease.Linear);
            seq.Join(tweem4);
            var tweem5 = tra.DOMove(tarCardPos, tarTime).SetEase(Ease.Linear).OnComplete(() =>
            {
                tra.gameObject.SetActive(false);
            });
            seq.Join(tweem5);
            yield return new UnityEngine.WaitForSeconds(GetCardAnimTimer());
            corCardAnim = null;
            cards.Clear();
        }

        private Coroutine corGoldAnim;
        private IconMoveInfoItem goGold;
        private Coroutine corFoodAnim;
        private IconMoveInfoItem goFood;
        /// <summary>
        /// Matches the GoldFoodAnim sequence: 0.2 + 0.2 + 0.4 = 0.8 s.
        /// </summary>
        private float goldFoodTimer = 0.8f;
        private IEnumerator IeGoldUIAnim(int _Gold)
        {
            yield return 0;
            // The icon object is created once and reused for every later gold animation.
            if (goGold == null)
            {
                GameObject prefab = QLoad.LoadGo(eABType.UnlessLoginPrefab, "IconMoveItem");
                GameObject gold = Instantiate(prefab, QTool.GetUIParent());
                goGold = gold.AddComponent<IconMoveInfoItem>();
                goGold.Init(eMapEventEffectType.Gold);
            }
            goGold.UpdateInfo(_Gold);
            Transform tra = goGold.transform;
            GoldFoodAnim(tra, uiCtr.GetGoldPos());
            yield return new UnityEngine.WaitForSeconds(goldFoodTimer);
            // After the flight, the icon is hidden and goldUpdate is raised so listeners refresh
            // the gold display.
            tra.gameObject.SetActive(false);
            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.goldUpdate);
            corGoldAnim = null;
        }

        private IEnumerator IeFoodUIAnim(int _Food)
        {
            yield return 0;
            if (goFood == null)
            {
                GameObject prefab = QLoad.LoadGo(eABType.UnlessLoginPrefab, "IconMoveItem");
                GameObject gold = Instantiate(prefab, QTool.GetUIParent());
                goFood = gold.AddComponent<IconMoveInfoItem>();
                goFood.Init(eMapEventEffectType.OpFoodPower);
            }
            goFood.UpdateInfo(_Food);
            Transform tra = goFood.transform;
            GoldFoodAnim(tra, uiCtr.GetFoodPos());
            yield return new UnityEngine.WaitForSeconds(goldFoodTimer);
            // Unlike the gold version, foodUpdate is raised before the icon is hidden.
            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.foodUpdate);
            tra.gameObject.SetActive(false);
            corFoodAnim = null;
        }

        private void GoldFoodAnim(Transform _Tra, Vector3 _Pos)
        {
            _Tra.gameObject.SetActive(true);
            _Tra.localScale = Vector3.one;
            _Tra.localPosition = Vector3.zero;
            _Tra.rotation = Quaternion.identity;
            _Tra.SetAsLastSibling();
            // Rises to local y 100, holds for 0.2 s because the second tween targets the same y,
            // then moves to the target while scaling to 0.6.
            DOTween.Sequence()
                .Append(_Tra.DOLocalMoveY(100, 0.2f).SetEase(Ease.OutQuint))
                .Append(_Tra.DOLocalMoveY(100, 0.2f))
                .Append(_Tra.DOMove(_Pos, 0.4f).SetEase(Ease.Linear))
                .Join(_Tra.DOScale(0.6f, 0.4f).SetEase(Ease.Linear));
        }
    }
}
