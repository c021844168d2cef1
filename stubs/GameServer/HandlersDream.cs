// Stands in for the JiangHu game server: the dreamland run (enter, floors, saves, end, bosses, contracts) and its milestone awards.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>Action points a run costs (the client's JsonApModel.dreamUse).</summary>
        public const int DreamUse = 2;

        /// <summary>Events of one dreamland in the dreamland_event table: an event's type is its id modulo this (TplDreamlandEvent.oneDreamLength).</summary>
        const int OneDreamLength = 14;

        /// <summary>
        /// EnterDreamlandReq {dreamlandType, dreamlandId, dreamlandIndex, HeroTeamIndex, dreamlandInfo, dreamlandPlayer}: spends the
        /// run's action points, and for a run on a map item (type 2) that map (Maps[dreamlandIndex]: RemoveMapsRes {NewMaps}); keeps
        /// the run (DreamlandData: map, player). Pushes ChangeAPRes, answers InitDreamlandFloorRes {DreamInfo} (the client builds
        /// the map from it), then EnterDreamlandRes {LastDreamlandGold}: the gold the last run left.
        /// </summary>
        void EnterDreamlandReq(JToken _Body)
        {
            Recover((JObject)Player["Ap"]);
            JObject ap = (JObject)Player["Ap"];
            if ((int)ap["Num"] < DreamUse)
            {
                Warning("体力不足");
                return;
            }
            ap["Num"] = (int)ap["Num"] - DreamUse;
            PushAp();
            JArray maps = (JArray)Player["Maps"];
            int index = (int)Field(_Body, "dreamlandIndex");
            if ((int)Field(_Body, "dreamlandType") == 2 && index < maps.Count)
            {
                maps.RemoveAt(index);
                Reply("RemoveMapsRes", new JObject { ["NewMaps"] = maps.DeepClone() });
            }
            string info = (string)Field(_Body, "dreamlandInfo");
            Player["DreamlandData"] = new JArray(info, (string)Field(_Body, "dreamlandPlayer"));
            Reply("InitDreamlandFloorRes", new JObject { ["DreamInfo"] = info });
            Reply("EnterDreamlandRes", new JObject { ["LastDreamlandGold"] = (int?)Player["LastDreamlandGold"] ?? 0 });
            Player["LastDreamlandGold"] = 0;
        }

        /// <summary>InitDreamlandFloorReq {dreamlandInfo}: keeps the next floor's map and answers InitDreamlandFloorRes {DreamInfo}.</summary>
        void InitDreamlandFloorReq(JToken _Body)
        {
            string info = (string)Field(_Body, "dreamlandInfo");
            Player["DreamlandData"][0] = info;
            Reply("InitDreamlandFloorRes", new JObject { ["DreamInfo"] = info });
        }

        /// <summary>
        /// SetDreamlandOpInfoReq {opinfoList}: the cells an event changed (json list of the client's CacheOpInfo); each replaces the
        /// kept map's cell at its pos. SetDreamlandOpInfoRes {Result} is 0 while no run is kept.
        /// </summary>
        void SetDreamlandOpInfoReq(JToken _Body)
        {
            JObject map = RunPart(0);
            if (map == null)
            {
                Reply("SetDreamlandOpInfoRes", new JObject { ["Result"] = 0 });
                return;
            }
            JArray cells = (JArray)map["opInfo"];
            foreach (JToken op in JArray.Parse((string)Field(_Body, "opinfoList")))
            {
                JToken old = cells.FirstOrDefault(c => JToken.DeepEquals(c["pos"], op["pos"]));
                if (old != null)
                {
                    old.Replace(op);
                }
                else
                {
                    cells.Add(op);
                }
            }
            Player["DreamlandData"][0] = map.ToString(Newtonsoft.Json.Formatting.None);
            Reply("SetDreamlandOpInfoRes", new JObject { ["Result"] = 1 });
        }

        /// <summary>SetDreamlandPlayerInfoReq {DreamlandPlayer}: keeps the run's player (json) and answers SetDreamlandPlayerInfoRes.</summary>
        void SetDreamlandPlayerInfoReq(JToken _Body)
        {
            Player["DreamlandData"][1] = (string)Field(_Body, "DreamlandPlayer");
            Reply("SetDreamlandPlayerInfoRes", new JObject());
        }

        /// <summary>
        /// EndDreamlandReq {cardList, equipList, heroList, weaponList, maps, isWin}: ends the kept run. Its counts go into the
        /// dreamland's achievements (dreamland_event types); the run's gold is left for the next run; a win of a level above the
        /// dreamland's progress raises it (ProgressChangeRes, the next dreamland opens) and gives that level's first-pass reward
        /// (dreamland progressN: AddItemsRes, FirstLootAwardRes {Item}). Answers EndDreamlandRes {Drop: the run's items and maps,
        /// DreamlandAchieve, LastDreamlandGold}.
        /// </summary>
        void EndDreamlandReq(JToken _Body)
        {
            JObject map = RunPart(0);
            JObject run = RunPart(1);
            if (map == null || run == null)
            {
                Warning("没有进行中的幻境");
                return;
            }
            int id = (int)map["dreamlandId"];
            int floor = (int)map["floor"];
            CountAchieve(id, map, run);

            JObject baseInfo = (JObject)run["baseInfo"];
            int gold = (int?)baseInfo["Gold"] ?? 0;
            Player["LastDreamlandGold"] = gold;

            JToken win = Field(_Body, "isWin");
            if (win != null && (bool)win)
            {
                JObject land = (JObject)Player["Dreamlands"][id.ToString()];
                int progress = (int)land["Progress"];
                float star = (float)map["diff"];
                int level = 3 < progress ? (star < 2 ? 1 : (int)star) + 3 : floor - 1;
                if (progress < level)
                {
                    land["Progress"] = level;
                    JObject next = (JObject)Player["Dreamlands"];
                    if (next[(id + 1).ToString()] == null && Tpl("dreamland", id + 1) != null)
                    {
                        next[(id + 1).ToString()] = new JObject { ["Tid"] = id + 1, ["Progress"] = 0, ["AwardFetch"] = new JArray() };
                    }
                    Reply("ProgressChangeRes", new JObject { ["DreamlandsData"] = next.DeepClone() });
                    JArray reward = (JArray)Tpl("dreamland", id)["progress" + level];
                    if (reward != null)
                    {
                        AddItem((int)reward[0], (int)reward[1]);
                        Reply("FirstLootAwardRes", new JObject { ["Item"] = new JObject { ["Tid"] = reward[0], ["Num"] = reward[1] } });
                    }
                }
            }
            JObject items = run["dicItem"] as JObject;
            JObject drop = new JObject
            {
                ["Items"] = new JArray(items == null ? new JToken[0] : items.Properties().Select(p => p.Value.DeepClone()).ToArray()),
                ["Maps"] = run["maps"] is JArray maps ? maps.DeepClone() : new JArray()
            };
            Player["DreamlandData"] = new JArray("", "");
            Reply("EndDreamlandRes", new JObject
            {
                ["Drop"] = drop,
                ["DreamlandAchieve"] = Player["DreamlandAchieve"].DeepClone(),
                ["LastDreamlandGold"] = gold
            });
        }

        /// <summary>
        /// Adds a run's counts to the dreamland's achievements (DreamlandAchieve[dreamland - 1][type - 1]): 1 wins over the npc
        /// of the event's value, 2 the floor reached, 3 boss wins, 7 gold and 8 food gained, 10 treasure boxes, 11 corpses searched,
        /// 13 altars prayed at.
        /// </summary>
        void CountAchieve(int _Dreamland, JObject _Map, JObject _Run)
        {
            JArray all = (JArray)Player["DreamlandAchieve"];
            while (all.Count < _Dreamland)
            {
                all.Add(new JArray());
            }
            JArray row = (JArray)all[_Dreamland - 1];
            while (row.Count < OneDreamLength)
            {
                row.Add(0);
            }
            JArray wins = _Run["listWin"] as JArray ?? new JArray();
            JObject seen = _Run["baseInfo"]["dicEventCount"] as JObject ?? new JObject();
            foreach (JToken tpl in TplTable("dreamland_event"))
            {
                if ((int)tpl["dreamland"] != _Dreamland)
                {
                    continue;
                }
                int type = (int)tpl["type"];
                int value = (int)tpl["value"];
                int now = (int)row[type - 1];
                switch (type)
                {
                    case 1:
                        now += wins.Count(w => (int)w["npcId"] == value);
                        break;
                    case 2:
                        now = Math.Max(now, (int)_Map["floor"]);
                        break;
                    case 3:
                        now += wins.Count(w => (int)w["eventType"] == 17);
                        break;
                    case 7:
                        now += (int?)_Run["baseInfo"]["GetGold"] ?? 0;
                        break;
                    case 8:
                        now += (int?)_Run["baseInfo"]["GetFood"] ?? 0;
                        break;
                    case 10:
                        now += (int?)seen["1"] ?? 0;
                        break;
                    case 11:
                        now += (int?)seen["6"] ?? 0;
                        break;
                    case 13:
                        now += (int?)seen["4"] ?? 0;
                        break;
                }
                row[type - 1] = now;
            }
        }

        /// <summary>The kept run's map (0) or player (1), parsed; null if no run is kept.</summary>
        JObject RunPart(int _Index)
        {
            string text = (string)Player["DreamlandData"][_Index];
            return string.IsNullOrEmpty(text) ? null : JObject.Parse(text);
        }

        /// <summary>DefeatBossReq {Id}: the boss is met; DefeatBossRes {DefeatBoss: the bosses met}.</summary>
        void DefeatBossReq(JToken _Body)
        {
            JArray bosses = (JArray)Player["DefeatBoss"];
            int id = (int)Field(_Body, "Id");
            if (!bosses.Any(b => (int)b == id))
            {
                bosses.Add(id);
            }
            Reply("DefeatBossRes", new JObject { ["DefeatBoss"] = bosses.DeepClone() });
        }

        /// <summary>
        /// FinishHeTongReq {CardId, EquipId}: a contract is fulfilled by handing over that card or equipment (-1: not that one);
        /// the employer pays its price (card / item table) in gold: ChangeGoldRes. The client expects no other answer.
        /// </summary>
        void FinishHeTongReq(JToken _Body)
        {
            int card = (int)Field(_Body, "CardId");
            int equip = (int)Field(_Body, "EquipId");
            JObject tpl = 0 < card ? Tpl("card", card) : Tpl("item", equip);
            if (tpl != null)
            {
                ChangeGold((int)tpl["price"]);
            }
        }

        /// <summary>
        /// FetchDreamlandAwardReq {Id}: a dreamland_reward row, given once when the dreamland's event points (points of the
        /// dreamland_event rows reached, as GamePlayerMng.GetDreamlandEventPoint counts them) reach its point; FetchDreamlandAwardRes
        /// {Result: 1 given, 0 refused}, with AddItemsRes and GetAwardRes.
        /// </summary>
        void FetchDreamlandAwardReq(JToken _Body)
        {
            int id = (int)Field(_Body, "Id");
            JObject reward = Tpl("dreamland_reward", id);
            JArray fetched = (JArray)Player["DreamlandFetch"];
            if (reward == null || id - 1 >= fetched.Count || (int)fetched[id - 1] == 1 || DreamlandPoint((int)reward["dreamland"]) < (int)reward["point"])
            {
                Reply("FetchDreamlandAwardRes", new JObject { ["Result"] = 0 });
                return;
            }
            fetched[id - 1] = 1;
            JArray item = (JArray)reward["reward"];
            AddItem((int)item[0], (int)item[1]);
            ShowAward(new JArray(new JObject { ["Tid"] = item[0], ["Num"] = item[1] }));
            Reply("FetchDreamlandAwardRes", new JObject { ["Result"] = 1 });
        }

        int DreamlandPoint(int _Dreamland)
        {
            JArray row = Player["DreamlandAchieve"].ElementAtOrDefault(_Dreamland - 1) as JArray ?? new JArray();
            int point = 0;
            foreach (JToken tpl in TplTable("dreamland_event"))
            {
                int index = (int)tpl["id"] % OneDreamLength - 1;
                int now = index < row.Count ? (int)row[index] : 0;
                if ((int)tpl["dreamland"] == _Dreamland && (int)tpl["num"] <= now)
                {
                    point += (int)tpl["point"];
                }
            }
            return point;
        }
    }
}
