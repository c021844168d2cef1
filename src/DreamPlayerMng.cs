/*
 * Holds the state of one dream run as a singleton: the heroes in the party, the cards and
 * unequipped equipment collected, and a `CacheDreamlandPlayerData` record with resources, stats,
 * items, tasks and counters. A run starts through one of two `Init` overloads: one builds a new
 * run from roster hero ids, the other restores a cached record. Both fill the same lists and
 * dictionary. Totals such as max HP, attack or power are the base stats in the record plus the sum
 * over heroes. Gameplay code then changes the run through the `Op*`, `Add*` and `Remove*` methods,
 * `SaveDreamlandPlayerJson` writes the record, and `End` clears everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// Lookups are spread over three stores that are kept apart: `listHero` holds heroes and the
    /// equipment they wear, `listCardInfo` holds cards not attached to a hero, and `dicEquipPage`
    /// holds unequipped equipment keyed by `Tid`. Methods that search, such as `GetEquip`,
    /// `RemoveEquip` and `RemoveCardInfo`, check the loose store first and then the heroes.
    /// </summary>
    public class DreamPlayerMng : Singleton<DreamPlayerMng>
    {
        /// <summary>
        /// 每场战斗最大个数
        /// </summary>
        public static int MaxCount = 3;

        /// <summary>
        /// 每场战斗最大手牌数
        /// </summary>
        public static int maxHandCount = 5;

        /// <summary>
        /// 伙伴角色Id
        /// </summary>
        public static List<int> huobanId = new List<int> { 2001, 2002 };

        /// <summary>
        /// Backing record for everything that is saved. It is null before the first `Init` and
        /// again after `End`. Methods that check for null return defaults: `GetAutoCard` and
        /// `GetChar1` return 0, and `GetBofire` returns true. Most other members read it directly,
        /// so they need a run in progress.
        /// </summary>
        private CacheDreamlandPlayerData playerData;
        /// <summary>
        /// 添加的角色
        /// </summary>
        public List<DreamHeroModel> listHero;
        /// <summary>
        /// 额外添加的卡牌
        /// </summary>
        public List<CardModel> listCardInfo;
        /// <summary>
        /// 额外添加的装备
        /// </summary>
        public Dictionary<int, EquipModel> dicEquipPage;

        /// <summary>
        /// Set from the tpl of a roster hero during `Init`. It picks the origin deck, the faction
        /// stat bonuses, and whether `GetPower` reads MP or AP. If no roster hero is found, it
        /// keeps the value it already held from an earlier run.
        /// </summary>
        public eHeroFaction factionType;

        /// <summary>
        /// Buffer reused by `GetAllEquipids`. Every call clears and refills this same list
        /// instance, so a list returned earlier changes when the method is called again.
        /// </summary>
        private List<int> ids = new List<int>();

        /// <summary>
        /// 是否显示提示
        /// </summary>
        private bool isShowEquipTanHao;

        /// <summary>
        /// The constructor is private, so the instance comes only through
        /// `Singleton&lt;DreamPlayerMng&gt;`. It creates the empty collections right away, so list
        /// getters work before any run starts.
        /// </summary>
        private DreamPlayerMng()
        {
            Init();

            // Registers the reply handler for the save request sent in `SaveDreamlandPlayerJson`.
            // The handler `CallBackSavePlayerData` has an empty body, so a reply changes no state
            // here.
            MonoSingleton<QNetMng>.Instance.AddEvent(QNetName.CallBack.SetDreamlandPlayerInfoRes, CallBackSavePlayerData);
        }

        /// <summary>
        /// Replaces the three collections with new empty instances instead of clearing them. Any
        /// list a caller got earlier from `GetHeros` keeps the old contents.
        /// </summary>
        private void Init()
        {
            listHero = new List<DreamHeroModel>();
            listCardInfo = new List<CardModel>();
            dicEquipPage = new Dictionary<int, EquipModel>();
        }

        /// <summary>
        /// Starts a fresh run from roster hero ids. The order of steps matters. `playerData` must
        /// exist before heroes are added, because `AddDreamHeroModel` adds their gold and food to
        /// it. `factionType` must be set before the origin deck and the faction bonuses are read.
        /// `StartHp` is taken only after the HP bonus has been applied.
        /// </summary>
        public void Init(string _Name, List<int> _List, System.Random _Random)
        {
            Init();
            // The new record is seeded from the account's `DreamlandAchieve` data in
            // `GamePlayerMng`.
            playerData = new CacheDreamlandPlayerData(Singleton<GamePlayerMng>.Instance.model.DreamlandAchieve);

            //添加已有角色
            GameHeroModel gameHero = null;

            // Ids that `GamePlayerMng.GetHero` cannot resolve are skipped silently. Each hero that
            // is found overwrites `factionType`, so the last found hero decides the faction.
            for (int i = 0; i < _List.Count; i++)
            {
                gameHero = Singleton<GamePlayerMng>.Instance.GetHero(_List[i]);
                if (gameHero != null)
                {
                    DreamHeroModel heroModel = new DreamHeroModel(gameHero);

                    AddDreamHeroModel(heroModel);

                    factionType = heroModel.GetTplHero().faction;
                }
            }

            //随机添加空余名额
            int max = GetExtraHero(GetHeroLength());
            // Fills the free slots up to `MaxCount` with template heroes taken in order from
            // `huobanId`. Example: with 1 roster hero, `GetExtraHero(1)` returns 2, so ids 2001
            // and 2002 are added.
            for (int i = 0; i < max; i++)
            {
                TplHero tplHero = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, huobanId[i]) as TplHero;
                DreamHeroModel heroModel = new DreamHeroModel(tplHero);
                AddDreamHeroModel(heroModel);
            }

            //添加初始卡牌

            TplOriginDeck tplOriginDeck = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.OriginDeck, (int)factionType) as TplOriginDeck;

            // The starting deck comes from the `OriginDeck` template keyed by the faction's
            // numeric value. Each card id is spawned through `CardLoadMng` and goes into
            // `listCardInfo`.
            List<int> deck = tplOriginDeck.deck;

            for (int i = 0; i < deck.Count; i++)
            {
                CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(deck[i]);
                OpCard(card);
            }

            // Faction bonuses from `GamePlayerMng.GetPlayerExtraInfo` are added on top of the
            // record's base values. They are not assigned over them.
            playerData.baseInfo.UserHp += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Hp);
            playerData.baseInfo.UserAtk += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Atk);

            playerData.baseInfo.Food += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Food);
            playerData.baseInfo.Gold += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Gold);

            playerData.baseInfo.UserAp += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Ap);
            playerData.baseInfo.UserMp += Singleton<GamePlayerMng>.Instance.GetPlayerExtraInfo(factionType, ePlayerProperty.Mp);

            // `GetCurHp` here is `CutHp + GetMaxHp()`. At this point it includes the hero HP and
            // the `UserHp` bonus just added.
            playerData.baseInfo.StartHp = GetCurHp();

            playerData.baseInfo.Name = _Name;






            playerData.baseInfo.Level = 1;


            // Copies the hero list into the record before `ExtraMapDeal` runs. The map extras that
            // follow may give cards and equipment.
            playerData.UpdateHeros(this);

            // Runs last because it uses `GetAllCard` and `AddEquip`, which need the heroes and the
            // starting deck to be in place. The same `_Random` is passed in for every random pick
            // in it.
            ExtraMapDeal(_Random);
        }
        /// <summary>
        /// 根据缓存数据初始化
        /// </summary>
        /// <param name="_PlayerData"></param>
        public void Init(CacheDreamlandPlayerData _PlayerData)
        {
            // Rebuilds the run from a saved record. `playerData` is assigned only at the end. The
            // steps before that use `OpDreamHero` and `OpCard`, which do not touch the record, so
            // the saved gold, food and traits are not added a second time.
            Init();

            for (int i = 0; i < _PlayerData.heros.Count; i++)
            {
                CacheMapHeroInfo testHero = _PlayerData.heros[i];

                // Ids listed in `huobanId` are rebuilt from their template. All other ids must
                // still resolve through `GamePlayerMng.GetHero`; a saved hero whose id no longer
                // resolves is dropped from the run.
                if (huobanId.Contains(testHero.id))
                {
                    TplHero tplHero = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.HeroInfo, testHero.id) as TplHero;
                    DreamHeroModel heroModel = new DreamHeroModel(tplHero);
                    heroModel.SetDreamJsonInfo(testHero);

                    OpDreamHero(heroModel);
                }
                else
                {
                    GameHeroModel gameHero = Singleton<GamePlayerMng>.Instance.GetHero(testHero.id);

                    if (gameHero != null)
                    {
                        DreamHeroModel heroModel = new DreamHeroModel(gameHero);

                        // Among restored heroes, only roster heroes set `factionType`. Template
                        // fill-in heroes never do.
                        factionType = gameHero.GetTplHero().faction;
                        heroModel.SetDreamJsonInfo(testHero);

                        OpDreamHero(heroModel);
                    }
                }
            }

            //装备
            List<CacheMapEquip> equips = _PlayerData.equips;

            // Restored equipment goes straight into `dicEquipPage` through `Dictionary.Add`. Two
            // saved entries with the same `Tid` would make `Add` throw an `ArgumentException`.
            for (int i = 0; i < equips.Count; i++)
            {
                CacheMapEquip cacheEquip = equips[i];
                EquipModel equip = Singleton<MapEquipGenMng>.Instance.SpawnEquip(cacheEquip.suit, cacheEquip.pos, cacheEquip.level);
                equip.SetInfo(cacheEquip);
                // Which hero wears what comes from `SetDreamJsonInfo` on each hero. This loop only
                // rebuilds the unequipped page.
                dicEquipPage.Add(equip.Tid, equip);
            }

            //卡牌

            List<CacheMapCard> cards = _PlayerData.cards;

            // Each saved card is spawned again by id, and then its star, upgrade flag and added
            // effects are applied from the cache entry.
            for (int i = 0; i < cards.Count; i++)
            {
                CacheMapCard cacheCard = cards[i];

                CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(cacheCard.id);

                card.SetStar(cacheCard.star);
                card.SetHaveLevel(cacheCard.haveLevel);

                card.OpSpecialPowers(cacheCard.addEffects);

                OpCard(card);
            }




            // Assigned only after the rebuild, so the record object passed in becomes the live
            // record. Later changes write into that same object.
            playerData = _PlayerData;

            // A saved run whose current HP is already at or below zero ends right away through
            // `CheckDead`.
            CheckDead();
        }

        /// <summary>
        /// Tears down the run. After this, members that read `playerData` without a null check
        /// would throw until `Init` is called again.
        /// </summary>
        public void End()
        {
            playerData = null;

            listCardInfo.Clear();
            listHero.Clear();
            dicEquipPage.Clear();

            // Also resets the flag set in `CheckAddEquip`, so it does not carry over into the next
            // run.
            CancleEquipTanHao();
        }

        #region Hero

        /// <summary>
        /// 获得可用角色
        /// </summary>
        /// <returns></returns>
        public List<DreamHeroModel> GetHeros()
        {
            // Returns the live list, not a copy. Callers that add or remove entries change the
            // party directly.
            return listHero;
        }

        /// <summary>
        /// Used only for new runs. Besides adding the hero, it gives the hero's gold and food and
        /// adds the tpl's `char1`/`char2` values to the run traits.
        /// </summary>
        private void AddDreamHeroModel(DreamHeroModel _Model)
        {
            OpDreamHero(_Model);
            playerData.baseInfo.Gold += _Model.GetGold();
            playerData.baseInfo.Food += _Model.GetFood();

            // Passing `false` makes `OpChar` add to the traits. Example: two heroes with `char1` 2
            // and 3 give `char1` = 5.
            OpChar(1, _Model.GetTplHero().char1, false);
            OpChar(2, _Model.GetTplHero().char2, false);
        }

        /// <summary>
        /// Common add path for both `Init` overloads. A null model is ignored.
        /// </summary>
        private void OpDreamHero(DreamHeroModel _Model)
        {
            if (_Model == null)
                return;

            // Marks the hero's card as seen in `QGuideManager` before the hero joins the list.
            MonoSingleton<QGuideManager>.Instance.SeeCard(_Model.GetTplHero().card);

            listHero.Add(_Model);

        }

        /// <summary>
        /// 获得自动添加卡牌
        /// </summary>
        /// <returns></returns>
        public int GetAutoCard()
        {
            // Holds the id saved by `SetAutoCard`. It is 0 when no run is loaded.
            if (playerData != null)
                return playerData.nexCardId;

            return 0;
        }

        /// <summary>
        /// 角色属性是否达标
        /// </summary>
        /// <param name="_EventId"></param>
        /// <returns></returns>
        public bool CharSuit(int _EventId)
        {
            // Each condition list is read as an inclusive range [min, max] at indices 0 and 1. A
            // null or empty list is not checked. Example: `charCondition1` = [3, 8] with `char1` =
            // 10 fails because 8 < 10; `char1` = 3 passes.
            TplMapEvent tpl = TplMapEvent.GetTpl(_EventId);

            bool result = true;

            // Any non-empty condition list needs at least two entries, since index 1 is read
            // whenever index 0 passes.
            if (tpl.charCondition1 != null && 0 < tpl.charCondition1.Count)
            {
                if (playerData.char1 < tpl.charCondition1[0])
                {
                    result = false;
                }
                else
                    if (tpl.charCondition1[1] < playerData.char1)
                {
                    // Both conditions must hold. Failing either one makes the result false.
                    result = false;
                }
            }

            if (tpl.charCondition2 != null && 0 < tpl.charCondition2.Count)
            {
                if (playerData.char2 < tpl.charCondition2[0])
                {
                    result = false;
                }
                else
                    if (tpl.charCondition2[1] < playerData.char2)
                {
                    result = false;
                }
            }

            return result;
        }
        /// <summary>
        /// 获得角色属性1
        /// </summary>
        /// <returns></returns>
        public int GetChar1()
        {
            if (playerData != null)
                return playerData.char1;

            return 0;
        }
        /// <summary>
        /// 获得角色属性2
        /// </summary>
        /// <returns></returns>
        public int GetChar2()
        {
            if (playerData != null)
                return playerData.char2;

            return 0;
        }
        /// <summary>
        /// 获得所有任务
        /// </summary>
        /// <returns></returns>
        public Dictionary<eMapTaskType, MapTaskModel> GetAllMask()
        {
            return playerData.dicTasks;
        }




        /// <summary>
        /// 获得战斗次数
        /// </summary>
        /// <returns></returns>
        public int GetFightingCount()
        {
            // Adds up the visit counts of only those event ids that `TplMapEvent.IsFighting`
            // accepts. Example: counts {10: 2, 11: 1} where only 10 is a fight give 2.
            int result = 0;
            foreach (KeyValuePair<int, int> dic in playerData.baseInfo.dicEventCount)
            {
                if (TplMapEvent.IsFighting(dic.Key))
                {
                    result += dic.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Appends to the record's `listWin`, so the entry is saved with the run.
        /// </summary>
        public void WinAi(MapBattteInfo _Info)
        {
            playerData.listWin.Add(_Info);
        }

        /// <summary>
        /// Records the event type in `baseInfo` and also keeps a count for each floor in `counts`.
        /// `_Floor` is 1-based: floor 1 uses `counts[0]`.
        /// </summary>
        public void SeeDreamlandEvent(int _Floor, eMapEventType _Type)
        {
            playerData.baseInfo.SeeDreamlandEvent(_Type);

            // Appends at most one new zero per call. The list grows by one floor at a time.
            if (playerData.counts.Count < _Floor)
                playerData.counts.Add(0);

            playerData.counts[_Floor - 1]++;
        }

        /// <summary>
        /// 是否见过该BOSS
        /// </summary>
        /// <param name="_NpcId"></param>
        /// <returns></returns>
        public bool SeedBoss(int _NpcId)
        {
            // Reads the account-level `DefeatBoss` list, not the run record. If that list is null,
            // an empty list is created and stored back, so later calls share it.
            List<int> list = Singleton<GamePlayerMng>.Instance.model.DefeatBoss;

            if (list == null)
            {
                list = new List<int>();
                Singleton<GamePlayerMng>.Instance.model.DefeatBoss = list;
            }

            // `SeeBoss` sends a request for an id but does not add it to this list here, so this
            // check stays false for that id until the list is updated elsewhere.
            return list.Contains(_NpcId);
        }

        /// <summary>
        /// 是否见过合同
        /// </summary>
        /// <returns></returns>
        public bool ShowedHeTong()
        {
            return playerData.baseInfo.haveHeTong;
        }

        /// <summary>
        /// Returns null for a task type that is not in the dictionary. The caller must handle the
        /// missing task.
        /// </summary>
        public MapTaskModel GetTask(eMapTaskType _Type)
        {
            if (playerData.dicTasks.ContainsKey(_Type))
            {
                return playerData.dicTasks[_Type];
            }

            return null;
        }

        /// <summary>
        /// 获得所有卡牌
        /// </summary>
        /// <returns></returns>
        public List<CardModel> GetAllCard()
        {
            // Combines loose cards and hero-attached cards in a new list. The list can be sorted
            // without changing `listCardInfo`.
            List<CardModel> result = new List<CardModel>();

            result.AddRange(listCardInfo);

            result.AddRange(GetHerosCard());

            // Sorts by quality from high to low, then by `Tid` from low to high. Example:
            // qualities 3, 5, 5 with tids 40, 12, 9 come out as (5,9), (5,12), (3,40).
            result.Sort(delegate (CardModel x, CardModel y)
            {
                int tmp = y.GetQuality().CompareTo(x.GetQuality());

                if (tmp == 0)
                    tmp = x.GetTid().CompareTo(y.GetTid());

                return tmp;
            });

            return result;
        }
        /// <summary>
        /// 获得英雄卡牌
        /// </summary>
        /// <returns></returns>
        public List<CardModel> GetHerosCard()
        {
            // Each hero contributes at most one card through `GetCard`. Heroes whose card is null
            // or has a `Tid` of zero or less contribute nothing.
            List<CardModel> result = new List<CardModel>();

            for (int i = 0; i < GetHeroLength(); i++)
            {
                CardModel card = GetHero(i).GetCard();
                if (card != null && 0 < card.GetTid())
                {
                    result.Add(card);
                }
            }

            return result;
        }

        /// <summary>
        /// ID获得角色Model
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        public DreamHeroModel GetHeroById(int _Id)
        {
            // The loop has no break, so when several heroes share an id the last match is
            // returned.
            DreamHeroModel result = null;

            for (int i = 0; i < listHero.Count; i++)
            {
                if (listHero[i].GetId() == _Id)
                {
                    result = listHero[i];
                }
            }
            return result;
        }

        /// <summary>
        /// 是否有角色
        /// </summary>
        /// <param name="_Id">英雄tId</param>
        /// <returns></returns>
        public bool HaveHeroById(int _Id)
        {
            return GetHeroById(_Id) != null;
        }

        /// <summary>
        /// 通过下标获得角色
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public DreamHeroModel GetHero(int _Index)
        {
            // An index at or beyond the hero count returns null.
            if (_Index < listHero.Count)
            {
                return listHero[_Index];
            }

            return null;
        }
        /// <summary>
        /// 获得所有武器
        /// </summary>
        /// <returns></returns>
        public List<WeaponModel> GetWeapons()
        {
            // Uses `GetWeapon(int)`, which reads each hero's dreamland weapon model. Heroes
            // without one are skipped, so list positions do not line up with hero indices.
            List<WeaponModel> result = new List<WeaponModel>();

            for (int i = 0; i < GetHeroLength(); i++)
            {
                WeaponModel weapon = GetWeapon(i);
                if (weapon != null)
                {
                    result.Add(weapon);
                }
            }

            return result;
        }
        /// <summary>
        /// 根据下标获得武器
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public WeaponModel GetWeapon(int _Index)
        {
            // The index overload returns `GetDreamlandWeaponModel`. The type overload below
            // returns `GetGameWeaponModel` instead.
            DreamHeroModel hero = GetHero(_Index);
            if (hero != null)
            {
                return hero.GetDreamlandWeaponModel();
            }

            return null;
        }
        /// <summary>
        /// 根据武器Type获得武器
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public WeaponModel GetWeapon(eWeaponType _Type)
        {
            // Returns the first hero, in list order, for which `IsHaveWeapon(_Type)` is true. The
            // `as` cast gives null when the game weapon object is not a `WeaponModel`.
            WeaponModel tempModel = null;

            for (int i = 0; i < listHero.Count; i++)
            {
                if (listHero[i].IsHaveWeapon(_Type))
                {
                    tempModel = listHero[i].GetGameWeaponModel() as WeaponModel;
                    break;
                }
            }

            return tempModel;
        }

        /// <summary>
        /// 获得角色数量
        /// </summary>
        /// <returns></returns>
        public int GetHeroLength()
        {
            return listHero.Count;
        }
        /// <summary>
        /// 获得流派
        /// </summary>
        /// <returns></returns>
        public bool GetIsMpFaction()
        {
            // Only the `QiZong` faction counts as an MP faction. This choice drives `GetPower`.
            return factionType == eHeroFaction.QiZong;
        }

        /// <summary>
        /// 获得道具
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        public JsonItemModel GetItem(int _Id)
        {
            // Run-scoped items only. The lookup uses the record's `dicItem`.
            if (playerData.dicItem.ContainsKey(_Id))
            {
                return playerData.dicItem[_Id];
            }

            return null;
        }

        /// <summary>
        /// 获得背包物品
        /// </summary>
        /// <returns></returns>
        public List<JsonItemModel> GetAllBag()
        {
            // The bag lists unequipped equipment first, then stacked items, then map entries.
            // Equipment worn by heroes is not included; `GetAllEquip` includes it.
            List<JsonItemModel> result = new List<JsonItemModel>();

            foreach (KeyValuePair<int, EquipModel> kp in dicEquipPage)
            {
                result.Add(dicEquipPage[kp.Key]);
            }

            foreach (KeyValuePair<int, JsonItemModel> kp in playerData.dicItem)
            {
                result.Add(playerData.dicItem[kp.Key]);
            }

            for (int i = 0; i < playerData.maps.Count; i++)
            {
                result.Add(playerData.maps[i]);
            }

            return result;
        }

        /// <summary>
        /// 获得所有装备
        /// </summary>
        /// <returns></returns>
        public List<JsonItemModel> GetAllEquip()
        {
            // Unequipped equipment first, then each hero's worn pieces in hero order.
            List<JsonItemModel> result = new List<JsonItemModel>();

            foreach (KeyValuePair<int, EquipModel> kp in dicEquipPage)
            {
                result.Add(dicEquipPage[kp.Key]);
            }

            for (int i = 0; i < listHero.Count; i++)
            {
                List<EquipModel> es = listHero[i].GetEquips();

                for (int j = 0; j < es.Count; j++)
                {
                    result.Add(es[j]);
                }
            }

            return result;
        }

        /// <summary>
        /// Uses the same order as `GetAllEquip` but collects only the `Tid` values, into the shared
        /// `ids` buffer.
        /// </summary>
        public List<int> GetAllEquipids()
        {
            ids.Clear();

            foreach (KeyValuePair<int, EquipModel> kp in dicEquipPage)
            {
                ids.Add(kp.Key);
            }

            for (int i = 0; i < listHero.Count; i++)
            {
                List<EquipModel> es = listHero[i].GetEquips();

                for (int j = 0; j < es.Count; j++)
                {
                    ids.Add(es[j].Tid);
                }
            }

            return ids;
        }

        /// <summary>
        /// 获得当前血量
        /// </summary>
        /// <returns></returns>
        public int GetCurHp()
        {
            // `CutHp` stores missing HP as zero or a negative number, and `OpCurHp` never lets it
            // go above 0. Example: `UserHp` 20, hero HP 30 and 40 give a max of 90; with `CutHp`
            // -25 the current HP is 65.
            return playerData.baseInfo.CutHp + GetMaxHp();
        }
        /// <summary>
        /// 获得初始化血量
        /// </summary>
        /// <returns></returns>
        public int GetStartHp()
        {
            // Fixed when a new run starts in `Init`. Later changes to max HP do not change it.
            return playerData.baseInfo.StartHp;
        }

        /// <summary>
        /// 获得最大生命值
        /// </summary>
        /// <returns></returns>
        public int GetMaxHp()
        {
            // Base `UserHp` plus each non-null hero's `GetHp`. `GetAp`, `GetDef`, `GetMp` and
            // `GetAtk` use the same sum of base value plus heroes.
            int result = playerData.baseInfo.UserHp;

            for (int i = 0, max = listHero.Count; i < max; i++)
            {
                if (listHero[i] != null)
                {
                    result += listHero[i].GetHp();
                }
            }

            return result;
        }

        /// <summary>
        /// 获得能量
        /// </summary>
        /// <returns></returns>
        public int GetAp()
        {
            int result = playerData.baseInfo.UserAp;

            for (int i = 0, max = listHero.Count; i < max; i++)
            {
                if (listHero[i] != null)
                {
                    result += listHero[i].GetAp();
                }
            }

            return result;
        }
        /// <summary>
        /// 获得防御属性
        /// </summary>
        /// <returns></returns>
        public int GetDef()
        {
            int result = playerData.baseInfo.UserDef;

            for (int i = 0, max = listHero.Count; i < max; i++)
            {
                if (listHero[i] != null)
                {
                    result += listHero[i].GetDef();
                }
            }

            return result;
        }
        /// <summary>
        /// 获得气
        /// </summary>
        /// <returns></returns>
        public int GetMp()
        {
            int result = playerData.baseInfo.UserMp;

            for (int i = 0, max = listHero.Count; i < max; i++)
            {
                if (listHero[i] != null)
                {
                    result += listHero[i].GetMp();
                }
            }

            return result;
        }
        /// <summary>
        /// 获得当前内力
        /// </summary>
        /// <returns></returns>
        public int GetPower()
        {
            // Example: a `QiZong` run with `UserMp` 2 and heroes giving 3 and 1 MP has power 6.
            // Any other faction sums AP instead.
            bool isMp = GetIsMpFaction();

            int power = 0;

            if (isMp)
            {
                power = GetMp();
            }
            else
            {
                power = GetAp();
            }
            return power;
        }
        /// <summary>
        /// 获得攻击属性
        /// </summary>
        /// <returns></returns>
        public int GetAtk()
        {
            int result = playerData.baseInfo.UserAtk;

            for (int i = 0, max = listHero.Count; i < max; i++)
            {
                if (listHero[i] != null)
                {
                    result += listHero[i].GetAtk();
                }
            }

            return result;
        }
        /// <summary>
        /// 获得粮食数量
        /// </summary>
        /// <returns></returns>
        public int GetFood()
        {
            return playerData.baseInfo.Food;
        }
        /// <summary>
        /// 获得银两数量
        /// </summary>
        /// <returns></returns>
        public int GetGold()
        {
            return playerData.baseInfo.Gold;
        }

        /// <summary>
        /// 获得名称
        /// </summary>
        /// <returns></returns>
        public string GetName()
        {
            return playerData.baseInfo.Name;
        }

        public int GetLevel()
        {
            return playerData.baseInfo.Level;
        }

        public int[] GetExp()
        {
            TplExp tpl = GetCurExp();
            // At or above `TplExp.MaxLevel`, the fixed 9999 replaces the template's requirement as
            // the second element.
            int next = TplExp.MaxLevel <= tpl.level ? 9999 : tpl.exp;

            return new int[] { playerData.baseInfo.CurExp, next };
        }
        /// <summary>
        /// 获得祭坛效果
        /// </summary>
        /// <returns></returns>
        public eMapEventEffectType GetAltarEffect()
        {
            eMapEventEffectType result;
            // Any exception while reading, such as `playerData` being null, falls back to `None`.
            try
            {
                result = playerData.baseInfo.SpeicalEffect;
            }
            catch
            {
                result = eMapEventEffectType.None;
            }
            return result;
        }

        /// <summary>
        /// 获得祭坛阵营
        /// </summary>
        /// <returns></returns>
        public ePowerArea GetAltarArea()
        {
            return playerData.baseInfo.Area;
        }

        public string GetPlayerDataJson()
        {
            // Syncs the hero list into the record before serializing, so the JSON matches the
            // current party.
            playerData.UpdateHeros(this);
            return JsonConvert.SerializeObject(playerData);
        }

        /// <summary>
        /// 获得技能
        /// </summary>
        /// <returns></returns>
        public List<SkillModel> GetSkills()
        {
            // One entry per hero index, with null used for a missing hero, so index i matches
            // `GetHero(i)`.
            List<SkillModel> result = new List<SkillModel>();

            for (int i = 0; i < GetHeroLength(); i++)
            {
                DreamHeroModel heroModel = GetHero(i);
                if (heroModel != null)
                {
                    result.Add(heroModel.GetSkill());
                }
                else
                {
                    result.Add(null);
                }
            }

            return result;
        }

        public bool HaveSuit(int _SuitId)
        {
            // A suit counts as complete when the pieces worn plus the unequipped pieces reach
            // `TplSuit.GetSuitCount`. Example: a 4-piece suit with 3 worn and 1 loose is complete.
            int count = HaveSuitCount(_SuitId);

            return TplSuit.GetSuitCount(_SuitId) <= count;
        }

        public int HaveSuitCount(int _SuitId)
        {
            // Starts from the count of worn pieces, then adds loose pieces of the same suit from
            // `dicEquipPage`.
            int count = EquipSuitCount(_SuitId);

            foreach (KeyValuePair<int, EquipModel> kp in dicEquipPage)
            {
                if (kp.Value.suit == _SuitId)
                {
                    count++;
                }
            }

            return count;
        }

        /// <summary>
        /// Sums `GetSuitCount` over heroes, so only worn pieces count here.
        /// </summary>
        private int EquipSuitCount(int _SuitId)
        {
            int count = 0;

            for (int i = 0; i < GetHeroLength(); i++)
            {
                DreamHeroModel hero = GetHero(i);
                if (hero != null)
                {
                    count += hero.GetSuitCount(_SuitId);
                }


            }

            return count;
        }

        public bool HaveEquipSuit(int _SuitId)
        {
            // Like `HaveSuit`, but loose pieces are not counted.
            int count = EquipSuitCount(_SuitId);

            return TplSuit.GetSuitCount(_SuitId) <= count;
        }

        public Dictionary<int, List<EquipModel>> GetHeroEquiped()
        {
            // Keys are hero indices, not hero ids. Heroes wearing nothing are left out.
            Dictionary<int, List<EquipModel>> result = new Dictionary<int, List<EquipModel>>();

            for (int i = 0; i < GetHeroLength(); i++)
            {

                List<EquipModel> tempIds = GetHero(i).GetEquips();

                if (0 < tempIds.Count)
                {
                    result.Add(i, tempIds);
                }
            }

            return result;
        }

        /// <summary>
        /// 设置游戏玩家下一张卡牌
        /// </summary>
        /// <param name="_GenId">卡牌Id</param>
        public void SetAutoCard(int _GenId)
        {
            // Ignored when no run is loaded.
            if (playerData != null)
                playerData.nexCardId = _GenId;
        }

        /// <summary>
        /// 操作角色属性
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Value"></param>
        /// <param name="_Set"></param>
        public void OpChar(int _Type, int _Value, bool _Set = false)
        {
            // Only types 1 and 2 exist. Any other `_Type` is a no-op. With `_Set` the value
            // replaces the trait; without it the value is added.
            if (_Type == 1)
            {
                if (_Set)
                {
                    playerData.char1 = _Value;
                }
                else
                {
                    playerData.char1 += _Value;
                }
            }
            else
            if (_Type == 2)
            {
                if (_Set)
                {
                    playerData.char2 = _Value;
                }
                else
                {
                    playerData.char2 += _Value;
                }
            }
        }

        public bool GetBofire()
        {
            // With no run loaded, this reports true.
            if (playerData != null)
                return playerData.seeBofire;

            return true;
        }

        public void OpBofire(bool _Value)
        {
            // Writes to the record directly, so a run must be loaded.
            playerData.seeBofire = _Value;
        }

        /// <summary>
        /// 添加任务
        /// </summary>
        /// <param name="_Task"></param>
        public void AddTask(MapTaskModel _Task)
        {
            // Forwards to the record, which owns the `dicTasks` dictionary read by `GetTask` and
            // `GetAllMask`.
            playerData.AddTask(_Task);
        }
        /// <summary>
        /// 移除任务
        /// </summary>
        /// <param name="_Task"></param>
        public void RemoveTask(eMapTaskType _Task)
        {
            playerData.RemoveTask(_Task);
        }

        /// <summary>
        /// 看过合同
        /// </summary>
        public void SetShowHeTong()
        {
            playerData.baseInfo.haveHeTong = true;
        }

        public void EnterBattling()
        {
            // Each hero's skill cooldown is reduced by one step first, then each hero's weapon
            // cooldown is reduced.
            CutSkillCutCd(1);
            CutWeaponCd();
        }

        public void CutWeaponCd()
        {
            // Both cooldown loops guard against a null `listHero` and skip heroes without a skill.
            for (int i = 0; listHero != null && i < listHero.Count; i++)
            {
                listHero[i].CutWeaponCd();
            }
        }

        public void CutSkillCutCd(int _Length = 1)
        {
            for (int i = 0; listHero != null && i < listHero.Count; i++)
            {
                SkillModel skill = listHero[i].GetSkill();

                if (skill != null)
                {
                    skill.CutCurCd(_Length);
                }
            }
        }


        /// <summary>
        ///  检查银两
        /// </summary>
        /// <param name="_Gold"></param>
        /// <returns></returns>
        public bool HaveGold(int _Gold)
        {
            // Compares the absolute value, so a cost of -30 and a price of 30 check the same.
            // Example: 20 gold fails for either value.
            return Math.Abs(_Gold) <= playerData.baseInfo.Gold;
        }
        /// <summary>
        /// 检查粮食
        /// </summary>
        /// <param name="_Food"></param>
        /// <returns></returns>
        public bool HaveFood(int _Food)
        {
            return Math.Abs(_Food) <= playerData.baseInfo.Food;
        }

        /// <summary>
        /// 操作 银两
        /// </summary>
        /// <param name="_Gold"></param>
        /// <returns></returns>
        public bool OpGold(int _Gold)
        {
            // A negative amount is a spend and a zero or positive amount is a gain, so zero takes
            // the gain path and returns true.
            bool result = false;
            if (_Gold < 0)
            {
                // A spend larger than the balance fails without changing anything. Example: 10
                // gold with `_Gold` = -15 returns false.
                if (GetGold() < -_Gold)
                {
                    result = false;
                }
                else
                {
                    playerData.baseInfo.Gold += _Gold;
                    result = true;


                    //统计
                    playerData.baseInfo.UseGold -= _Gold;

                    MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_remove_Gold, 1f);
                }
            }
            else
            {

                // Gains also add to the `GetGold` statistic, and spends add their positive amount
                // to `UseGold`, so both totals only grow.
                playerData.baseInfo.GetGold += _Gold;

                playerData.baseInfo.Gold += _Gold;

                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_get_Gold, 1f);

                result = true;
            }

            return result;
        }
        /// <summary>
        /// 操作 粮食
        /// </summary>
        /// <param name="_Food"></param>
        /// <returns></returns>
        public bool OpFood(int _Food)
        {
            // Same sign rules as `OpGold`. A successful spend also changes HP by `foodAddHp *
            // _Food`.
            bool result = false;
            if (_Food < 0)
            {
                if (GetFood() < -_Food)
                {
                    result = false;
                }
                else
                {
                    playerData.baseInfo.Food += _Food;
                    result = true;

                    // `_Food` is negative here, so with a positive `foodAddHp` the product is
                    // negative and `OpCurHp` heals. Example: `foodAddHp` 5 and a spend of 2 give
                    // -10, which raises `CutHp` by 10 (capped at 0), and the shown value is +10.
                    int hp = Singleton<GamePlayerMng>.Instance.foodAddHp * _Food;

                    if (hp != 0)
                    {
                        OpCurHp(hp);
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfoByColor(eMapEventEffectType.CurHp, -hp, "#DF9C1BFF");
                    }
                }

                //统计
                playerData.baseInfo.UseFood -= _Food;

                // For any negative request, this sound and the `UseFood` statistic above are
                // applied whether or not the deduction succeeded.
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_remove_Food, 1f);
            }
            else
            {
                playerData.baseInfo.GetFood += _Food;
                playerData.baseInfo.Food += _Food;

                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_get_Food, 1f);

                result = true;
            }

            return result;
        }
        /// <summary>
        /// 操作用户属性  血量
        /// </summary>
        /// <param name="_Value"></param>
        public void OpUserHp(int _Value)
        {
            // Changes the base stat, which raises or lowers max HP. The base is clamped at 0.
            // `OpUserMp`, `OpUserAp`, `OpUserDefe` and `OpUserAtk` follow the same pattern.
            playerData.baseInfo.UserHp += _Value;
            // The clamp applies only to the base value. Hero contributions are not involved.
            if (playerData.baseInfo.UserHp < 0)
            {
                playerData.baseInfo.UserHp = 0;
            }

            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }

        public void OpUserMp(int _Value)
        {
            playerData.baseInfo.UserMp += _Value;
            if (playerData.baseInfo.UserMp < 0)
            {
                playerData.baseInfo.UserMp = 0;
            }

            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }

        public void OpUserAp(int _Value)
        {
            playerData.baseInfo.UserAp += _Value;
            if (playerData.baseInfo.UserAp < 0)
            {
                playerData.baseInfo.UserAp = 0;
            }

            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }
        public void OpUserDefe(int _Value)
        {
            playerData.baseInfo.UserDef += _Value;
            if (playerData.baseInfo.UserDef < 0)
            {
                playerData.baseInfo.UserDef = 0;
            }

            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }
        public void OpUserAtk(int _Value)
        {
            playerData.baseInfo.UserAtk += _Value;
            if (playerData.baseInfo.UserAtk < 0)
            {
                playerData.baseInfo.UserAtk = 0;
            }

            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }
        /// <summary>
        /// 操作当前要扣除的血量 影响GetHp
        /// </summary>
        /// <param name="_Value"></param>
        public void OpCurHp(int _Value)
        {
            // A positive `_Value` is damage and a negative one heals. Example: `CutHp` -5 with
            // `_Value` -8 becomes 3, which is then clamped to 0, so healing never goes above max
            // HP.
            if (playerData != null)
            {
                playerData.baseInfo.CutHp -= _Value;

                if (0 < playerData.baseInfo.CutHp)
                {
                    playerData.baseInfo.CutHp = 0;
                }

                //检查死亡
                CheckDead();
            }

            // The update event fires even when no run is loaded.
            MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.atkdefapUpdate);
        }
        /// <summary>
        /// 设置死亡
        /// </summary>
        public void SetDead()
        {
            if (playerData != null)
            {
                // Setting the deficit to minus max HP makes `GetCurHp` exactly 0. The run is then
                // saved right away.
                playerData.baseInfo.CutHp = -GetMaxHp();

                SaveDreamlandPlayerJson();
            }
        }

        private void CheckDead()
        {
            // On zero or lower HP, the deficit is set to exactly minus max HP, so an overshoot
            // such as -120 against a max of 90 is stored as -90, and the dream game is ended.
            if (GetCurHp() <= 0)
            {
                playerData.baseInfo.CutHp = -GetMaxHp();
                //结束梦中游戏
                MonoSingleton<DreamMapMng>.Instance.EndDreamGame(false, true, false);

                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(QLangeage.GetStr(QLangeage.Common_HeroDead));
            }
        }
        /// <summary>
        /// Returns the deficit before the reset, zero or negative, so the caller can tell how much
        /// HP was restored. Example: `CutHp` -25 returns -25 and the player is at max.
        /// </summary>
        public int FullHp()
        {
            int result = playerData.baseInfo.CutHp;

            playerData.baseInfo.CutHp = 0;

            return result;
        }
        /// <summary>
        /// 添加装备
        /// </summary>
        /// <param name="_Equip"></param>
        /// <param name="_AutoEquip">是否自动装备</param>
        /// <param name="_Sound"></param>
        public bool AddEquip(EquipModel _Equip, bool _AutoEquip, bool _Sound = false)
        {
            // Returns true only when the equipment already existed and was upgraded. Adding a new
            // piece returns false.
            if (_Equip == null)
                return false;

            // Checked before adding, so the suit-complete message below fires only when this piece
            // completes the suit.
            bool haveSuit = HaveSuit(_Equip.suit);

            if (_Sound)
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_get_Good, 1f);

            // Equipment with the same `Tid` is looked for both in the page and on heroes. If
            // found, the existing piece is upgraded and `_Equip` is not stored.
            EquipModel tempModel = GetEquip(_Equip.Tid);

            bool result = false;

            if (tempModel != null)
            {
                tempModel.UpgradeLevel();

                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(tempModel.GetGoodName().ChangeStrColor("#59E800FF") + " 等级+1");

                result = true;
            }
            else
            {
                // With auto-equip, the whole loose page is redistributed over the heroes. Without
                // it, the piece simply goes into the page.
                if (_AutoEquip)
                {
                    CheckAddEquip(_Equip);
                }
                else
                {
                    dicEquipPage.Add(_Equip.Tid, _Equip);
                }


                // The completion message is shown only on the auto-equip path.
                if (!haveSuit && HaveSuit(_Equip.suit))
                {
                    if (_AutoEquip)
                    {
                        TplSuit tpl = TplSuit.GetTpl(_Equip.suit);

                        string result2 = QExtend.ChangeStrColor(tpl.GetName(), "#59E800FF") + "套装已集齐";

                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(result2);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a new piece and then redistributes all loose equipment. Heroes without a matching
        /// suit take off their pieces, everything loose is grouped by suit, the biggest groups come
        /// first, and each piece goes to the first hero with a free slot at its position.
        /// </summary>
        private void CheckAddEquip(EquipModel _Equip)
        {
            if (_Equip == null)
                return;

            // Becomes true if any hero has an empty slot at the new piece's position. If none
            // does, `isShowEquipTanHao` is raised for `GetIsShowEquipTanHao`.
            bool isTanHao = false;

            eEquipPos pos = _Equip.pos;

            int max = GetHeroLength();

            for (int i = 0; i < max; i++)
            {
                EquipModel tempEquip = GetHero(i).GetEquip(pos);

                if (tempEquip == null)
                {
                    isTanHao = true;
                    break;
                }
            }

            if (!isTanHao)
            {
                isShowEquipTanHao = true;
            }

            // Goes into the page first so it is grouped and placed together with everything else.
            dicEquipPage.Add(_Equip.Tid, _Equip);

            for (int i = 0; i < max; i++)
            {
                DreamHeroModel heroModel = GetHero(i);

                if (heroModel != null)
                {
                    pos = eEquipPos.None;

                    // Heroes without `HaveSuitOne` take off pieces from `WuQi` up to, but not
                    // including, `ZhenQi`. Heroes without `HaveSuitTwo` take off `BaoShi` through
                    // `DianXingShi`, both included.
                    bool haveSuit = heroModel.HaveSuitOne();

                    //换下一阶
                    if (!haveSuit)
                    {
                        for (int p = (int)eEquipPos.WuQi; p < (int)eEquipPos.ZhenQi; p++)
                        {
                            pos = (eEquipPos)p;

                            EquipModel equip = heroModel.DisDressEquip(pos);

                            if (equip != null)
                            {
                                dicEquipPage.Add(equip.Tid, equip);
                            }
                        }
                    }

                    // The two checks are separate, so a hero can lose one range of slots and keep
                    // the other.
                    haveSuit = heroModel.HaveSuitTwo();

                    //换下二阶
                    if (!haveSuit)
                    {
                        for (int p = (int)eEquipPos.BaoShi; p <= (int)eEquipPos.DianXingShi; p++)
                        {
                            pos = (eEquipPos)p;

                            EquipModel equip = heroModel.DisDressEquip(pos);

                            if (equip != null)
                            {
                                dicEquipPage.Add(equip.Tid, equip);
                            }
                        }
                    }
                }
            }

            // `dic` counts pieces per suit and `equips` holds those pieces. After this, every
            // loose piece is removed from the page and placed again.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            Dictionary<int, List<EquipModel>> equips = new Dictionary<int, List<EquipModel>>();

            foreach (KeyValuePair<int, EquipModel> kp in dicEquipPage)
            {
                int suit = kp.Value.suit;

                if (!dic.ContainsKey(suit))
                {
                    dic.Add(suit, 0);
                }

                if (!equips.ContainsKey(suit))
                {
                    equips.Add(suit, new List<EquipModel>());
                }

                dic[suit]++;

                equips[suit].Add(dicEquipPage[kp.Key]);
            }

            // Empties the page. Any piece not placed on a hero is added back later.
            foreach (KeyValuePair<int, List<EquipModel>> kp in equips)
            {
                foreach (EquipModel model in kp.Value)
                {
                    if (dicEquipPage.ContainsKey(model.Tid))
                    {
                        dicEquipPage.Remove(model.Tid);
                    }
                }
            }

            // Suits are ordered by piece count from high to low, then by suit id from high to low.
            // Example: suit 2 with 4 pieces and suits 5 and 7 with 3 each give the order 2, 7, 5.
            List<int> keys = dic.OrderByDescending(dic2 => dic2.Value).ThenByDescending(dic2 => dic2.Key).Select(dic2 => dic2.Key).ToList();

            // The queue keeps that suit order and also the page order inside each suit.
            Queue<EquipModel> queue = new Queue<EquipModel>();

            for (int i = 0; i < keys.Count; i++)
            {
                int key = keys[i];

                for (int j = 0; j < equips[key].Count; j++)
                {
                    queue.Enqueue(equips[key][j]);
                }
            }

            while (0 < queue.Count)
            {
                EquipModel tpl = queue.Dequeue();

                bool flag = true;
                // Pieces go to the first hero by index with an empty slot at the piece's position.
                // Earlier heroes and larger suits fill first.
                for (int i = 0; i < max; i++)
                {
                    DreamHeroModel heroModel = GetHero(i);

                    if (heroModel != null)
                    {
                        EquipModel equip = heroModel.GetEquip(tpl.pos);
                        if (equip == null)
                        {
                            heroModel.DressEquip(tpl);
                            flag = false;
                            break;
                        }
                    }
                }

                // A piece that no hero could take goes back into the page.
                if (flag)
                {
                    if (!dicEquipPage.ContainsKey(tpl.Tid))
                    {
                        dicEquipPage.Add(tpl.Tid, tpl);
                    }
                    else
                    {
                        dicEquipPage[tpl.Tid] = tpl;
                    }
                }
            }
        }

        /// <summary>
        /// 获得装备
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        public EquipModel GetEquip(int _Id)
        {
            // Searches the page first, then each hero's worn pieces by id. It returns the first
            // match or null.
            EquipModel tempEquip = null;

            if (dicEquipPage.ContainsKey(_Id))
            {
                tempEquip = dicEquipPage[_Id];
            }
            else
            {
                for (int i = 0; i < listHero.Count; i++)
                {
                    DreamHeroModel heroModel = listHero[i];
                    if (heroModel.GetEquip(_Id) != null)
                    {
                        tempEquip = heroModel.GetEquip(_Id);
                        break;
                    }
                }
            }

            return tempEquip;
        }

        /// <summary>
        /// 移除一份装备
        /// </summary>
        /// <param name="_Equip"></param>
        public void RemoveEquip(EquipModel _Equip)
        {
            // A piece found in the page is only removed there. Otherwise it is taken off every
            // hero that holds it.
            if (_Equip == null)
                return;

            if (dicEquipPage.ContainsKey(_Equip.Tid))
            {
                dicEquipPage.Remove(_Equip.Tid);
            }
            else
            {
                for (int i = 0; i < listHero.Count; i++)
                {
                    DreamHeroModel heroModel = listHero[i];
                    if (heroModel.IsExiseEquip(_Equip))
                    {
                        heroModel.DisDressEquip(_Equip);
                    }
                }
            }
        }

        #endregion

        #region card

        /// <summary>
        /// 添加卡牌
        /// </summary>
        /// <param name="_CardInfo"></param>
        private void OpCard(CardModel _CardInfo)
        {
            // Adds to the loose card list and marks the card as seen in `QGuideManager`. It is
            // also used while restoring, so it does not write to the record.
            listCardInfo.Add(_CardInfo);

            MonoSingleton<QGuideManager>.Instance.SeeCard(_CardInfo.GetTid());
        }

        /// <summary>
        /// 添加游戏卡牌
        /// </summary>
        /// <param name="_CardInfo"></param>
        public void AddCardInfo(CardModel _CardInfo)
        {
            //添加卡牌
            OpCard(_CardInfo);

            //这个卡牌加到自己身上
            CacheMapCard cacheMap = new CacheMapCard(_CardInfo);
            // Unlike `OpCard`, this path also records the card in `extraCards` in the record.
            playerData.extraCards.Add(cacheMap);


            // If a hero holds a `PanGuan` game weapon, each added card raises base `UserHp` by
            // that weapon's `GetMacCd` value and shows a message.
            WeaponModel wModel = GetWeapon(eWeaponType.PanGuan);
            if (wModel != null)
            {
                int add = wModel.GetMacCd();
                OpUserHp(add);

                string tempStr = QLangeage.GetStr(QLangeage.Battling_WeaponDeal) + ":+" +
                            QLangeage.GetStr(QLangeage.Common_Hp) + add;

                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(tempStr);
            }
        }

        /// <summary>
        /// 尝试获得卡牌
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        public CardModel HaveCard(int _Id)
        {
            // Searches only loose cards and returns the first one with that `Tid`. Cards attached
            // to heroes are not found here.
            CardModel tempModel = null;

            for (int i = 0; i < listCardInfo.Count; i++)
            {
                if (listCardInfo[i].GetTid() == _Id)
                {
                    tempModel = listCardInfo[i];
                    break;
                }
            }

            return tempModel;
        }
        /// <summary>
        /// 移除卡牌信息
        /// </summary>
        /// <param name="_CardInfo"></param>
        public void RemoveCardInfo(JsonCardModel _CardInfo)
        {
            // Anything that is not a `CardModel`, including null, is ignored. Loose cards are
            // checked first; otherwise the card is removed from every hero that holds it.
            CardModel card = _CardInfo as CardModel;

            if (card != null)
            {
                if (listCardInfo.Contains(card))
                {
                    listCardInfo.Remove(card);
                }
                else
                {
                    for (int i = 0; i < listHero.Count; i++)
                    {
                        DreamHeroModel heroModel = listHero[i];
                        if (heroModel.IsHaveCard(card))
                        {
                            heroModel.RemoveCard(card);
                        }
                    }
                }
            }
        }

        #endregion

        #region OtherItme

        /// <summary>
        /// 添加物品
        /// </summary>
        /// <param name="items"></param>
        /// <param name="maps"></param>
        public void AddDreamItem(List<JsonItemModel> items, List<JsonMapModel> maps)
        {
            // Items are merged one by one through the `(int, int)` overload. Map entries are
            // appended as given.
            if (items != null && 0 < items.Count)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    AddDreamItem(items[i].Tid, items[i].Num);
                }
            }

            if (maps != null && 0 < maps.Count)
            {
                playerData.maps.AddRange(maps);
            }
        }

        public void AddDreamItem(int _Tid, int _Num)
        {
            // The pickup sound plays once for each item added.
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_get_Good, 1f);

            int tid = _Tid;

            // Items with the same `Tid` stack through `OpNum`. A new `Tid` creates a new entry.
            if (playerData.dicItem.ContainsKey(tid))
            {
                playerData.dicItem[tid].OpNum(_Num);
            }
            else
            {
                JsonItemModel model = new JsonItemModel(_Tid, _Num);
                playerData.dicItem.Add(tid, model);
            }
        }

        /// <summary>
        /// 使用道具
        /// </summary>
        /// <param name="_Id"></param>
        public JsonItemModel CutDreamItem(int _Id)
        {
            // Uses one unit. Stacks above 1 are decremented, and a stack of 1 or less is removed.
            // Returns null when there is no run or no such item.
            JsonItemModel model = null;
            if (playerData != null && playerData.dicItem.ContainsKey(_Id))
            {
                model = playerData.dicItem[_Id];


                if (1 < model.Num)
                {
                    model.OpNum(-1);
                }
                else
                {
                    // When the entry is removed, the same model is still returned with its `Num`
                    // left as it was.
                    playerData.dicItem.Remove(_Id);
                }

                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_remove_Good, 1f);
            }

            return model;
        }


        #endregion

        #region Other

        /// <summary>
        /// The two overloads write separate fields: `Area` here and `SpeicalEffect` below.
        /// </summary>
        public void SetAltarEffect(ePowerArea _Type)
        {
            playerData.baseInfo.Area = _Type;
        }

        public void SetAltarEffect(eMapEventEffectType _Type)
        {
            playerData.baseInfo.SpeicalEffect = _Type;
        }

        public void UpgradeLevel()
        {
            // The requirement is read through `GetLevel` before the level goes up, so the exp for
            // the current level is used. Example: 130 exp with a requirement of 100 gives 30 exp
            // and the next level.
            playerData.baseInfo.CurExp -= GetCurExp().exp;
            playerData.baseInfo.Level++;

            if (playerData.baseInfo.CurExp < 0)
                playerData.baseInfo.CurExp = 0;
        }

        /// <summary>
        /// Only adds experience and reports whether a level-up is possible. It does not call
        /// `UpgradeLevel` itself.
        /// </summary>
        public bool AddExp(int _Exp)
        {
            // Negative input is treated as a gain.
            _Exp = Math.Abs(_Exp);

            playerData.baseInfo.CurExp += _Exp;

            TplExp tpl = GetCurExp();

            // Example: `CurExp` 100 against a requirement of 100 below `MaxLevel` returns true.
            return tpl.exp <= playerData.baseInfo.CurExp && tpl.level < TplExp.MaxLevel;
        }

        /// <summary>
        /// 记录付出卡牌
        /// </summary>
        /// <param name="_Card"></param>
        public void RecordPlayCard(JsonCardModel _Card)
        {
            // Counts how many times each card `Tid` was played. It does nothing when no run is
            // loaded.
            if (playerData != null)
            {
                int tid = _Card.GetTid();

                if (!playerData.baseInfo.UseCards.ContainsKey(tid))
                {
                    playerData.baseInfo.UseCards.Add(tid, 0);
                }

                playerData.baseInfo.UseCards[tid]++;
            }
        }

        /// <summary>
        /// 保存梦中游戏
        /// </summary>
        public void SaveDreamlandPlayerJson()
        {
            // Syncs heroes, serializes the record, and stores the JSON in `GamePlayerMng` before
            // sending it, so the local copy is written even if the request fails.
            playerData.UpdateHeros(this);
            string info = JsonConvert.SerializeObject(playerData);
            Singleton<GamePlayerMng>.Instance.SetDreamlandPlayer(info);

            QSerDreamlandPlayerInfoReq<string> requre = new QSerDreamlandPlayerInfoReq<string>(info);
            MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.SetDreamlandPlayerInfoReq, requre);
        }

        /// <summary>
        /// 获得经验
        /// </summary>
        /// <returns></returns>
        public TplExp GetCurExp()
        {
            // Looks up the template for the current level. `UpgradeLevel`, `AddExp` and `GetExp`
            // all depend on it.
            return TplExp.GetTpl(GetLevel());
        }

        /// <summary>
        /// 见过BOSS
        /// </summary>
        /// <param name="_Id"></param>
        public void SeeBoss(int _Id)
        {
            List<int> list = Singleton<GamePlayerMng>.Instance.model.DefeatBoss;

            // Sends the `DefeatBoss` request only for ids not already in the account list. A null
            // list also sends the request.
            if (list == null || !list.Contains(_Id))
            {
                QDefeatBossReq<int> requre = new QDefeatBossReq<int>(_Id);
                MonoSingleton<QNetMng>.Instance.RequreInfo(QNetName.Requre.DefeatBoss, requre);

            }
        }

        /// <summary>
        /// 额外地图处理
        /// </summary>
        private void ExtraMapDeal(System.Random _Random)
        {
            // Runs only when a new run starts. Each step reads a map affix value from
            // `DreamMapMng` by its numeric id, as the code uses it.
            List<int> ids = new List<int>();

            //游戏开始时获得卡牌数量
            int thisCount = (int)MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(23);

            // The count comes from affix 23, cast to int. Each card id comes from
            // `SpawnCardRangeByXianJing`.
            for (int i = 0; i < thisCount; i++)
            {
                int cardId = Singleton<CardLoadMng>.Instance.SpawnCardRangeByXianJing();
                ids.Add(cardId);
            }

            // Affix 102 only needs to be present. It adds 2 card ids drawn with the shared random.
            if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(102))
            {
                ids.AddRange(Singleton<CardLoadMng>.Instance.SpawnCardRange(2, false, _Random));
            }

            // All collected ids are spawned and added as loose cards, like the origin deck.
            for (int i = 0; i < ids.Count; i++)
            {
                CardModel card = Singleton<CardLoadMng>.Instance.SpawnCard(ids[i]);
                OpCard(card);
            }


            //游戏开始时随机给地图中卡牌随机增加升种级数量
            thisCount = (int)MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(106);
            if (0 < thisCount)
            {
                // `GetAllCard` is called after the new cards are added, so they and the hero cards
                // can be picked. Indices come from `QTool.RangeIntMore` with the shared random.
                List<CardModel> cards = GetAllCard();

                List<int> rIndexs = QTool.RangeIntMore(cards.Count, thisCount, _Random);

                for (int i = 0; i < rIndexs.Count; i++)
                {
                    cards[rIndexs[i]].SetHaveLevel(true);
                }

            }

            //随机选套装给一个装备
            thisCount = (int)MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(101);
            // For each chosen suit, every equipment id in it is spawned and added with auto-equip,
            // so each piece goes through `CheckAddEquip`.
            if (0 < thisCount)
            {
                List<int> suits = MonoSingleton<DreamMapMng>.Instance.Info.DreamlandInfo.suits;

                List<int> rIndexs = QTool.RangeIntMore(suits.Count, thisCount, _Random);

                for (int i = 0; i < rIndexs.Count; i++)
                {
                    List<int> tempSuit = TplSuit.GetEquipments(suits[rIndexs[i]]);
                    for (int j = 0; j < tempSuit.Count; j++)
                    {
                        EquipModel model = Singleton<MapEquipGenMng>.Instance.SpawnEquip(tempSuit[j]);
                        AddEquip(model, true);
                    }
                }
            }




        }


        #endregion

        /// <summary>
        /// Number of fill-in heroes needed to reach `MaxCount`. Example: 1 hero gives 2; 3 or more
        /// give 0.
        /// </summary>
        public static int GetExtraHero(int _Length)
        {
            int maxCount = 0;

            if (_Length < MaxCount)
            {
                maxCount = MaxCount - _Length;
            }

            return maxCount;
        }

        /// <summary>
        /// Handler registered in the constructor for the save reply. It ignores the token.
        /// </summary>
        private void CallBackSavePlayerData(JToken _Token)
        {
        }


        /// <summary>
        /// Clears the flag raised in `CheckAddEquip`. `End` calls this too.
        /// </summary>
        public void CancleEquipTanHao()
        {
            isShowEquipTanHao = false;
        }

        /// <summary>
        /// True after an auto-equip where every hero already had the slot filled, until it is
        /// cleared.
        /// </summary>
        public bool GetIsShowEquipTanHao()
        {
            return isShowEquipTanHao;
        }

    }
}
