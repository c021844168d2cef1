// Stands in for the JiangHu game server: robot mode (gundams, equipment bank, explore, expedition, robot shop, arena) and its battles.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>A gundam's equipment positions and the equip type each takes (GundamEquipUICtr.tranIndexToType).</summary>
        static readonly int[] RobotPositionTypes = { 4, 3, 5, 2, 1, 2, 1, 1, 3, 2, 3 };

        /// <summary>Seats for main pilots (Hero1) and minor pilots (Hero2) (GundamHeroUICtr).</summary>
        const int RobotMainSeats = 6;
        const int RobotMinorSeats = 24;

        /// <summary>Items of robot mode (TplItem): 熔炼石 (equip level-up), 武斗币 (arena shop), 铜钱 (expedition shop).</summary>
        const int RongLianShi = 30001;
        const int WuDouBi = 30002;
        const int TongQian = 30003;

        /// <summary>Items whose tpl_item type is 12 are robot equips: item id = TplRobotEquip.ItemAdd + equip id.</summary>
        const int RobotEquipItemAdd = 31000;
        const int RobotEquipItemType = 12;

        const int RobotMaxRounds = 15;
        const int ExpeditionEnemies = 12;
        const int ExpeditionResets = 1;
        const int ArenaEnemies = 3;
        const int ArenaFirstRank = 20;
        const int ArenaReplays = 10;

        readonly Random robotRandom = new Random();

        #region Gundam

        /// <summary>SetGundamHeroReq {GundamId, Type (1 seat, 2 unseat), HeroType (1 main, 2 minor), HeroId}: SetGundamHeroRes {Result, Gundam}.</summary>
        void SetGundamHeroReq(JToken _Body)
        {
            JObject gundam = RobotGundam((int)Field(_Body, "GundamId"));
            int type = (int)Field(_Body, "Type");
            int heroId = (int)Field(_Body, "HeroId");
            JArray seats = gundam == null ? null : (JArray)gundam[(int)Field(_Body, "HeroType") == 1 ? "Hero1" : "Hero2"];
            bool done = false;
            if (seats != null && type == 1 && Player["Heroes"][heroId.ToString()] != null
                && !gundam["Hero1"].Concat(gundam["Hero2"]).Any(h => (int)h == heroId))
            {
                JToken free = seats.FirstOrDefault(h => (int)h == 0);
                if (free != null)
                {
                    free.Replace(heroId);
                    done = true;
                }
            }
            else if (seats != null && type == 2)
            {
                JToken seat = seats.FirstOrDefault(h => (int)h == heroId);
                if (seat != null)
                {
                    seat.Replace(0);
                    done = true;
                }
            }
            Reply("SetGundamHeroRes", new JObject { ["Result"] = done ? 1 : 0, ["Gundam"] = gundam == null ? null : gundam.DeepClone() });
        }

        /// <summary>GundamEquipTakeOnReq {GundamId, SlotId, Position}: the bank's equip goes on; what was there goes back to that slot.</summary>
        void GundamEquipTakeOnReq(JToken _Body)
        {
            JObject gundam = RobotGundam((int)Field(_Body, "GundamId"));
            int position = (int)Field(_Body, "Position");
            JObject slots = (JObject)Player["Equips"]["SlotList"];
            string slot = ((int)Field(_Body, "SlotId")).ToString();
            JObject equip = slots[slot] as JObject;
            if (gundam == null || equip == null || position < 0 || RobotPositionTypes.Length <= position
                || (int)Tpl("robot_equip", (int)equip["EquipId"])["type"] != RobotPositionTypes[position])
            {
                Warning("无法装备");
                return;
            }
            JObject old = RobotGundamEquip(gundam, position);
            slots.Remove(slot);
            if (0 < (int)old["EquipId"])
            {
                slots[slot] = old.DeepClone();
            }
            ((JArray)gundam["Equip"])[position] = equip;
            RobotUpdateProp(gundam);
            Reply("EquipChangeRes", new JObject { ["List"] = slots.DeepClone() });
            Reply("GundamEquipRes", new JObject { ["Gundam"] = gundam.DeepClone() });
        }

        /// <summary>GundamEquipTakeOffReq {GundamId, Position}: the equip goes back to a free slot of the bank.</summary>
        void GundamEquipTakeOffReq(JToken _Body)
        {
            JObject gundam = RobotGundam((int)Field(_Body, "GundamId"));
            int position = (int)Field(_Body, "Position");
            if (gundam == null || position < 0 || RobotPositionTypes.Length <= position || (int)RobotGundamEquip(gundam, position)["EquipId"] <= 0)
            {
                Warning("没有可卸下的装备");
                return;
            }
            if (!RobotAddEquip(RobotGundamEquip(gundam, position)))
            {
                return;
            }
            ((JArray)gundam["Equip"])[position] = RobotEmptyEquip();
            RobotUpdateProp(gundam);
            Reply("GundamEquipRes", new JObject { ["Gundam"] = gundam.DeepClone() });
        }

        /// <summary>
        /// EquipLevelUpgradeReq {GundamId, Position}: the position's level goes up by one for 熔炼石, as many as the next
        /// level's equipUpgrade in robot_exp (the price RobotEquipInfoUICtr shows): EquipLevelUpgradeRes {Result, Gundam}.
        /// </summary>
        void EquipLevelUpgradeReq(JToken _Body)
        {
            JObject gundam = RobotGundam((int)Field(_Body, "GundamId"));
            int position = (int)Field(_Body, "Position");
            if (gundam == null || position < 0 || RobotPositionTypes.Length <= position)
            {
                Warning("请先装备到机关兽上");
                return;
            }
            JArray levels = (JArray)gundam["EquipLevel"];
            while (levels.Count < RobotPositionTypes.Length)
            {
                levels.Add(1);
            }
            int level = (int)levels[position] + 1;
            JObject exp = Tpl("robot_exp", level);
            if (exp == null || Tpl("robot_equip_upgrade", level) == null)
            {
                Warning("已达最高等级");
                return;
            }
            if (!RemoveItem(RongLianShi, (int)exp["equipUpgrade"]))
            {
                Warning("熔炼石不足");
                return;
            }
            levels[position] = level;
            RobotUpdateProp(gundam);
            Reply("EquipLevelUpgradeRes", new JObject { ["Result"] = 1, ["Gundam"] = gundam.DeepClone() });
        }

        /// <summary>
        /// RefreshEquipReq {Type (1 bank, 2 gundam), Index (slot or position), GundamId}: 洗练 for one 洗练石 of the equip's
        /// quality (TplRobotEquip.GetXiLianId): new extra props, as many as its extraProp. RefreshEquipRes {Equip}.
        /// </summary>
        void RefreshEquipReq(JToken _Body)
        {
            int type = (int)Field(_Body, "Type");
            int index = (int)Field(_Body, "Index");
            JObject gundam = type == 2 ? RobotGundam((int)Field(_Body, "GundamId")) : null;
            JObject equip = type == 1 ? Player["Equips"]["SlotList"][index.ToString()] as JObject
                : gundam != null && 0 <= index && index < RobotPositionTypes.Length ? RobotGundamEquip(gundam, index) : null;
            JObject tpl = equip == null ? null : Tpl("robot_equip", (int)equip["EquipId"]);
            if (tpl == null)
            {
                Warning("没有可洗练的装备");
                return;
            }
            int qua = (int)tpl["qua"];
            int stone = qua <= 3 ? 30004 : qua <= 6 ? 30005 : 300046;
            if (!RemoveItem(stone, 1))
            {
                Warning(Tpl("item", stone)["name"] + "不足");
                return;
            }
            JArray props = new JArray();
            for (int i = 0; i < (int)tpl["extraProp"]; i++)
            {
                int kind = robotRandom.Next(1, 14);
                float value = kind == 2 || kind == 4 ? robotRandom.Next(1, 11) / 100f : robotRandom.Next(1, 6) * qua;
                props.Add(new JArray(kind, value));
            }
            equip["AddOnProp"] = props;
            if (gundam != null)
            {
                RobotUpdateProp(gundam);
                Reply("GundamEquipRes", new JObject { ["Gundam"] = gundam.DeepClone() });
            }
            else
            {
                Reply("EquipChangeRes", new JObject { ["List"] = Player["Equips"]["SlotList"].DeepClone() });
            }
            Reply("RefreshEquipRes", new JObject { ["Equip"] = equip.DeepClone() });
        }

        /// <summary>EquipDecomposeReq {Type (1 bank), SlotId}: the equip is broken into 熔炼石, as many as its qua.</summary>
        void EquipDecomposeReq(JToken _Body)
        {
            JObject slots = (JObject)Player["Equips"]["SlotList"];
            string slot = ((int)Field(_Body, "SlotId")).ToString();
            JObject equip = slots[slot] as JObject;
            if ((int)Field(_Body, "Type") != 1 || equip == null)
            {
                Warning("没有可分解的装备");
                return;
            }
            slots.Remove(slot);
            Reply("EquipChangeRes", new JObject { ["List"] = slots.DeepClone() });
            RobotGive(new JArray(RobotItem(RongLianShi, (int)Tpl("robot_equip", (int)equip["EquipId"])["qua"])));
        }

        #endregion

        #region Explore

        /// <summary>
        /// ExploreReq: one 黑火 for the next event; the events come in turn as the 黑火 is spent (EventType 1 蛮荒 and
        /// 3 比武 are fights, 2 机甲 an award). ChangeEnergyRes {Energy}, ExploreRes {ExploreInfo}.
        /// </summary>
        void ExploreReq(JToken _Body)
        {
            JObject energy = (JObject)Player["Energy"];
            Recover(energy);
            if ((int)energy["Num"] <= 0)
            {
                Warning("黑火不足");
                return;
            }
            energy["Num"] = (int)energy["Num"] - 1;
            PushEnergy();

            int eventType = (int)energy["Num"] % 3 + 1;
            JObject gundam = RobotGundam((int)Player["MainGundam"]);
            JObject npc = RobotNpc(eventType);
            JObject info = new JObject
            {
                ["EventType"] = eventType,
                ["DreamlandType"] = 0,
                ["Name"] = eventType == 2 ? RobotAwardGundam()["name"] : npc["name"],
                ["NpcProp"] = RobotScaledProp(npc, 7 + (int)gundam["Level"] + (eventType == 3 ? 2 : 0), 10),
                ["NpcSkill"] = eventType == 3 ? new JArray(1) : new JArray()
            };
            Player["Explore"] = info;
            Reply("ExploreRes", new JObject { ["ExploreInfo"] = info.DeepClone() });
        }

        /// <summary>ExploreBattleReq: the main gundam fights the event's NPC; a win gives 熔炼石 and the gundam's monsterExp.</summary>
        void ExploreBattleReq(JToken _Body)
        {
            JObject info = Player["Explore"] as JObject;
            if (info == null || (int)info["EventType"] == 2)
            {
                Warning("没有可挑战的对手");
                return;
            }
            Player["Explore"] = null;
            JObject gundam = RobotGundam((int)Player["MainGundam"]);
            JObject battle = RobotBattle(gundam, (int)RobotNpc((int)info["EventType"])["id"], (JArray)info["NpcProp"], (JArray)info["NpcSkill"], robotRandom.Next());
            if ((int)battle["WinSide"] == 1)
            {
                battle["Awards"] = new JArray(RobotItem(RongLianShi, 2));
                RobotAddItems((JArray)battle["Awards"]);
                RobotAddExp(gundam, (int)Tpl("robot_exp", (int)gundam["Level"])["monsterExp"]);
            }
            Reply("GundamBattleRes", new JObject { ["BattleInfo"] = battle });
        }

        /// <summary>GetExploreAwardReq: the 机甲 event's award, its gundam (AddGundamRes) or, when the player has it, an equip of it.</summary>
        void GetExploreAwardReq(JToken _Body)
        {
            JObject info = Player["Explore"] as JObject;
            if (info == null || (int)info["EventType"] != 2)
            {
                Warning("没有可领取的奖励");
                return;
            }
            JObject tpl = RobotAwardGundam();
            JArray equips = TplTable("robot_equip");
            int item = RobotEquipItemAdd + (int)equips[robotRandom.Next(equips.Count)]["id"];
            if (RobotGundam((int)tpl["id"]) == null)
            {
                Player["Explore"] = null;
                JObject gundam = new JObject
                {
                    ["Id"] = tpl["id"], ["Exp"] = 0, ["Level"] = 1, ["EquipLevel"] = new JArray(), ["Equip"] = new JArray(),
                    ["Hero1"] = new JArray(new int[RobotMainSeats]), ["Hero2"] = new JArray(new int[RobotMinorSeats])
                };
                RobotUpdateProp(gundam);
                ((JArray)Player["Gundam"]).Add(gundam);
                Reply("AddGundamRes", new JObject { ["Gundam"] = Player["Gundam"].DeepClone(), ["MainGundam"] = Player["MainGundam"] });
            }
            else if (!RobotNoRoomFor(item))
            {
                Player["Explore"] = null;
                RobotGive(new JArray(RobotItem(item, 1)));
            }
        }

        /// <summary>The gundam a 机甲 event shows: the first of robot_prop the player lacks, else the last.</summary>
        JObject RobotAwardGundam()
        {
            JArray rows = TplTable("robot_prop");
            return (JObject)(rows.FirstOrDefault(r => RobotGundam((int)r["id"]) == null) ?? rows.Last);
        }

        /// <summary>The robot_prop row an explore event's NPC is built from (蛮荒 the first, 比武 the second).</summary>
        JObject RobotNpc(int _EventType)
        {
            JArray rows = TplTable("robot_prop");
            return (JObject)rows[_EventType / 2 % rows.Count];
        }

        #endregion

        #region Expedition

        /// <summary>GetExpeditionReq: the expedition, made when the player has none. GetExpeditionRes {Expedition}.</summary>
        void GetExpeditionReq(JToken _Body)
        {
            JObject expedition = (JObject)Player["Expedition"];
            if ((long)expedition["RefreshTime"] <= 0)
            {
                RobotNewExpedition(expedition);
                expedition["ResetNum"] = ExpeditionResets;
            }
            Reply("GetExpeditionRes", new JObject { ["Expedition"] = expedition.DeepClone() });
        }

        /// <summary>ResetExpeditionReq: a new expedition, for one of the resets left. ResetExpeditionRes {Expedition}.</summary>
        void ResetExpeditionReq(JToken _Body)
        {
            JObject expedition = (JObject)Player["Expedition"];
            if ((int)expedition["ResetNum"] <= 0)
            {
                Warning("重置次数不足");
                return;
            }
            expedition["ResetNum"] = (int)expedition["ResetNum"] - 1;
            RobotNewExpedition(expedition);
            Reply("ResetExpeditionRes", new JObject { ["Expedition"] = expedition.DeepClone() });
        }

        /// <summary>ExpeditionBattleReq {Index}: the main gundam fights the expedition's next enemy. ExpeditionBattleRes {Expedition}, GundamBattleRes.</summary>
        void ExpeditionBattleReq(JToken _Body)
        {
            JObject expedition = (JObject)Player["Expedition"];
            JArray enemies = (JArray)expedition["Enemy"];
            int index = (int)Field(_Body, "Index");
            JToken next = enemies.FirstOrDefault(e => (int)e["Status"] != 2);
            if (next == null || enemies.IndexOf(next) != index)
            {
                Warning("请先挑战当前的对手");
                return;
            }
            JObject enemy = (JObject)next;
            JObject battle = RobotBattle(RobotGundam((int)Player["MainGundam"]), (int)enemy["GundamId"], (JArray)enemy["Prop"], RobotSkills(enemy), robotRandom.Next());
            if ((int)battle["WinSide"] == 1)
            {
                enemy["Status"] = 2;
                if (index + 1 < enemies.Count)
                {
                    enemies[index + 1]["Status"] = 1;
                }
            }
            Reply("ExpeditionBattleRes", new JObject { ["Expedition"] = expedition.DeepClone() });
            Reply("GundamBattleRes", new JObject { ["BattleInfo"] = battle });
        }

        /// <summary>GetExpeditionAwardReq {Index}: the box after each three enemies, once they are beaten: 铜钱. GetExpeditionAwardRes {AwardFetch}.</summary>
        void GetExpeditionAwardReq(JToken _Body)
        {
            JObject expedition = (JObject)Player["Expedition"];
            JArray fetch = (JArray)expedition["AwardFetch"];
            JArray enemies = (JArray)expedition["Enemy"];
            int index = (int)Field(_Body, "Index");
            int per = enemies.Count / Math.Max(1, fetch.Count);
            if (index < 0 || fetch.Count <= index || (int)fetch[index] == 1)
            {
                Warning("奖励已领取");
                return;
            }
            if (enemies.Skip(index * per).Take(per).Any(e => (int)e["Status"] != 2))
            {
                Warning("击败前面的对手后才能领取");
                return;
            }
            fetch[index] = 1;
            RobotGive(new JArray(RobotItem(TongQian, 50 * (index + 1))));
            Reply("GetExpeditionAwardRes", new JObject { ["AwardFetch"] = fetch.DeepClone() });
        }

        /// <summary>Twelve enemies, stronger one after the other (the last is the boss), and four boxes not yet fetched.</summary>
        void RobotNewExpedition(JObject _Expedition)
        {
            JArray rows = TplTable("robot_prop");
            JArray heroes = TplTable("hero");
            JArray enemies = new JArray();
            for (int i = 0; i < ExpeditionEnemies; i++)
            {
                JObject tpl = (JObject)rows[i % rows.Count];
                enemies.Add(new JObject
                {
                    ["Name"] = tpl["name"], ["GundamId"] = tpl["id"], ["Level"] = i + 1,
                    ["Prop"] = RobotScaledProp(tpl, 8 + i, 10),
                    ["Hero1"] = new JArray(heroes[i % heroes.Count]["id"]), ["Hero2"] = new JArray(),
                    ["Status"] = i == 0 ? 1 : 0
                });
            }
            _Expedition["Enemy"] = enemies;
            _Expedition["AwardFetch"] = new JArray(0, 0, 0, 0);
            _Expedition["RefreshTime"] = Now();
        }

        /// <summary>ExpeditionShopBuyReq {Id}: robot_shop row Id's shop2 [item, num, price in 铜钱]. ExpeditionShopBuyRes.</summary>
        void ExpeditionShopBuyReq(JToken _Body)
        {
            RobotShopBuy((int)Field(_Body, "Id"), "shop2", TongQian, "ExpeditionShopBuyRes");
        }

        /// <summary>ArenaShopBuyReq {Id}: robot_shop row Id's shop1 [item, num, price in 武斗币]. ArenaShopBuyRes.</summary>
        void ArenaShopBuyReq(JToken _Body)
        {
            RobotShopBuy((int)Field(_Body, "Id"), "shop1", WuDouBi, "ArenaShopBuyRes");
        }

        void RobotShopBuy(int _Id, string _Shop, int _Money, string _Res)
        {
            JObject row = Tpl("robot_shop", _Id);
            if (row == null)
            {
                Warning("没有这件商品");
                return;
            }
            JArray goods = (JArray)row[_Shop];
            if (RobotNoRoomFor((int)goods[0]))
            {
                return;
            }
            if (!RemoveItem(_Money, (int)goods[2]))
            {
                Warning(Tpl("item", _Money)["name"] + "不足，无法购买");
                return;
            }
            RobotGive(new JArray(RobotItem((int)goods[0], (int)goods[1])));
            Reply(_Res, new JObject());
        }

        #endregion

        #region Arena

        /// <summary>
        /// RefreshArenaInfoReq: the player's rank (a newcomer enters at ArenaFirstRank), the challenges left and the
        /// three players ranked next above (below, at the top). RefreshArenaInfoRes is the ArenaInfo itself.
        /// </summary>
        void RefreshArenaInfoReq(JToken _Body)
        {
            JObject arena = (JObject)Player["ArenaInfo"];
            Recover((JObject)arena["ArenaNum"]);
            int mine = (int)arena["MyRank"];
            if (mine <= 0)
            {
                mine = ArenaFirstRank;
                arena["MyRank"] = mine;
            }
            JArray rows = TplTable("robot_prop");
            JArray heroes = TplTable("hero");
            JArray enemies = new JArray();
            int first = Math.Max(1, mine - ArenaEnemies);
            for (int rank = first; enemies.Count < ArenaEnemies; rank++)
            {
                if (rank == mine)
                {
                    continue;
                }
                JObject tpl = (JObject)rows[rank % rows.Count];
                JToken hero = heroes[rank % heroes.Count];
                enemies.Add(new JObject
                {
                    ["Id"] = "arena" + rank, ["HeadId"] = hero["id"], ["Name"] = hero["name"], ["Rank"] = rank,
                    ["GundamId"] = tpl["id"], ["GundamLevel"] = 1, ["Prop"] = RobotScaledProp(tpl, 2 * ArenaFirstRank - rank, ArenaFirstRank),
                    ["Skill"] = 0 < (int)hero["robotSkill"] ? new JArray(hero["robotSkill"]) : new JArray()
                });
            }
            arena["Enemy"] = enemies;
            Reply("RefreshArenaInfoRes", arena.DeepClone());
        }

        /// <summary>
        /// ArenaBattleReq {Id}: one challenge against that player; a win takes his rank if it is better and gives 武斗币.
        /// The fight is kept as a replay: UpdateReplayRes {Replay}, GundamBattleRes.
        /// </summary>
        void ArenaBattleReq(JToken _Body)
        {
            JObject arena = (JObject)Player["ArenaInfo"];
            string id = (string)Field(_Body, "Id");
            JObject enemy = (JObject)arena["Enemy"].FirstOrDefault(e => (string)e["Id"] == id);
            JObject num = (JObject)arena["ArenaNum"];
            Recover(num);
            if (enemy == null)
            {
                Warning("对手不存在，请刷新");
                return;
            }
            if ((int)num["Num"] <= 0)
            {
                Warning("挑战次数不足");
                return;
            }
            num["Num"] = (int)num["Num"] - 1;
            JObject gundam = RobotGundam((int)Player["MainGundam"]);
            int seed = robotRandom.Next();
            JObject battle = RobotBattle(gundam, (int)enemy["GundamId"], (JArray)enemy["Prop"], (JArray)enemy["Skill"], seed);
            if ((int)battle["WinSide"] == 1)
            {
                if ((int)enemy["Rank"] < (int)arena["MyRank"])
                {
                    arena["MyRank"] = enemy["Rank"];
                }
                battle["Awards"] = new JArray(RobotItem(WuDouBi, 10));
                RobotAddItems((JArray)battle["Awards"]);
            }
            JArray replays = (JArray)Player["Replay"];
            replays.Insert(0, new JObject
            {
                ["GundamId1"] = battle["GundamId1"], ["GundamId2"] = battle["GundamId2"],
                ["Prop1"] = battle["Prop1"].DeepClone(), ["Prop2"] = battle["Prop2"].DeepClone(),
                ["Skill1"] = battle["Skill1"].DeepClone(), ["Skill2"] = battle["Skill2"].DeepClone(),
                ["WinSide"] = battle["WinSide"], ["EnemyName"] = enemy["Name"], ["RandSeed"] = seed
            });
            while (ArenaReplays < replays.Count)
            {
                replays.RemoveAt(replays.Count - 1);
            }
            Reply("UpdateReplayRes", new JObject { ["Replay"] = replays.DeepClone() });
            Reply("GundamBattleRes", new JObject { ["BattleInfo"] = battle });
        }

        #endregion

        #region Battle

        /// <summary>
        /// A robot battle computed from the two sides' props (eRobotProperty order) and skills, with the seed's random draws.
        /// Each round both act, the faster first, until one falls or RobotMaxRounds pass (then the larger share of hp wins).
        /// An actor uses its first skill it has the mp for and draws (prob); else it attacks plainly and gains 10 mp. An attack
        /// hits by hit - dodge, crits (double) by crit - resi, and does a roll of minAtk..maxAtk + ptr - def (a damType 1 skill
        /// times damage%, a damType 2 skill plus damage); extra hp takes it first. A damType 0 skill is a buff: extra hp.
        /// An action is JsonActionModel's Common: [side, status (0 hit, 1 crit, 2 buff), skill (0 a plain attack), dodged,
        /// damage, the actor's change of hp, mp, extra hp, then the other side's].
        /// </summary>
        JObject RobotBattle(JObject _Gundam, int _Id2, JArray _Prop2, JArray _Skill2, int _Seed)
        {
            Random random = new Random(_Seed);
            JArray skill1 = RobotSkills(_Gundam);
            int[][] prop = { _Gundam["Prop"].ToObject<int[]>(), _Prop2.ToObject<int[]>() };
            int[][] skills = { skill1.ToObject<int[]>(), _Skill2.ToObject<int[]>() };
            int[] hp = { prop[0][0], prop[1][0] };
            int[] mp = { prop[0][1], prop[1][1] };
            int[] extra = { 0, 0 };
            int first = prop[1][5] > prop[0][5] ? 1 : 0;
            JArray rounds = new JArray();
            for (int round = 0; round < RobotMaxRounds && 0 < hp[0] && 0 < hp[1]; round++)
            {
                JArray actions = new JArray();
                for (int turn = 0; turn < 2 && 0 < hp[0] && 0 < hp[1]; turn++)
                {
                    int a = (first + turn) % 2;
                    int d = 1 - a;
                    int[] pa = prop[a], pd = prop[d];
                    int[] sa = new int[3], sd = new int[3];
                    int status = 0, skillId = 0, dodged = 0, damage = 0;
                    JObject skill = null;
                    foreach (int id in skills[a])
                    {
                        JObject tpl = Tpl("robot_skill", id);
                        if (tpl != null && (int)tpl["mp"] <= mp[a] && random.NextDouble() < (double)tpl["prob"])
                        {
                            skill = tpl;
                            skillId = id;
                            break;
                        }
                    }
                    if (skill != null)
                    {
                        sa[1] = -Math.Min(mp[a], (int)skill["mp"]);
                    }
                    else
                    {
                        sa[1] = Math.Min(pa[1] - mp[a], 10);
                    }
                    if (skill != null && (int)skill["damType"] == 0)
                    {
                        // a buff: a shield as large as the other side's mean attack, for each round it lasts
                        status = 2;
                        sa[2] = (pd[3] + pd[4]) / 2 * Math.Max(1, (int)(double)skill["duration"]);
                    }
                    else if (random.Next(100) >= pa[6] - pd[7])
                    {
                        dodged = 1;
                    }
                    else
                    {
                        damage = Math.Max(1, random.Next(Math.Min(pa[3], pa[4]), Math.Max(pa[3], pa[4]) + 1) + pa[8] - pd[9]);
                        if (random.Next(100) < pa[10] - pd[11])
                        {
                            status = 1;
                            damage *= 2;
                        }
                        if (skill != null)
                        {
                            damage = (int)skill["damType"] == 1 ? damage * (int)skill["damage"] / 100 : damage + (int)skill["damage"];
                        }
                        sd[2] = -Math.Min(extra[d], damage);
                        sd[0] = -Math.Min(hp[d], damage + sd[2]);
                    }
                    hp[a] += sa[0];
                    mp[a] += sa[1];
                    extra[a] += sa[2];
                    hp[d] += sd[0];
                    extra[d] += sd[2];
                    JArray common = new JArray(a + 1, status, skillId, dodged, damage, sa[0], sa[1], sa[2], sd[0], sd[1], sd[2]);
                    actions.Add(new JObject { ["Common"] = common, ["Sbuff"] = new JArray(), ["Ebuff"] = new JArray() });
                }
                rounds.Add(actions);
            }
            int win = hp[1] <= 0 ? 1 : hp[0] <= 0 ? 2 : (long)hp[0] * prop[1][0] >= (long)hp[1] * prop[0][0] ? 1 : 2;
            return new JObject
            {
                ["GundamId1"] = _Gundam["Id"], ["GundamId2"] = _Id2,
                ["Skill1"] = skill1, ["Skill2"] = _Skill2.DeepClone(),
                ["Prop1"] = _Gundam["Prop"].DeepClone(), ["Prop2"] = _Prop2.DeepClone(),
                ["Info"] = rounds, ["WinSide"] = win, ["Awards"] = new JArray()
            };
        }

        /// <summary>A gundam's (or enemy's) skills: the robotSkill of each main pilot.</summary>
        JArray RobotSkills(JObject _Gundam)
        {
            JArray skills = new JArray();
            foreach (JToken hero in _Gundam["Hero1"])
            {
                JObject tpl = 0 < (int)hero ? Tpl("hero", (int)hero) : null;
                if (tpl != null && tpl["robotSkill"] != null && 0 < (int)tpl["robotSkill"])
                {
                    skills.Add((int)tpl["robotSkill"]);
                }
            }
            return skills;
        }

        #endregion

        #region Helpers

        JObject RobotGundam(int _Id)
        {
            return (JObject)Player["Gundam"].FirstOrDefault(g => (int)g["Id"] == _Id);
        }

        static JObject RobotEmptyEquip()
        {
            return new JObject { ["EquipId"] = 0, ["Quality"] = 0, ["AddOnProp"] = new JArray(), ["Lock"] = 0 };
        }

        /// <summary>The gundam's equip at a position; empty positions up to it are filled in.</summary>
        static JObject RobotGundamEquip(JObject _Gundam, int _Position)
        {
            JArray equips = (JArray)_Gundam["Equip"];
            while (equips.Count <= _Position)
            {
                equips.Add(RobotEmptyEquip());
            }
            return (JObject)equips[_Position];
        }

        static JObject RobotItem(int _Tid, int _Num)
        {
            return new JObject { ["Tid"] = _Tid, ["Num"] = _Num };
        }

        /// <summary>The props of a robot_prop row times _Mul/_Div (hp, mp, attack and defence grow; the rates keep).</summary>
        static JArray RobotScaledProp(JObject _Tpl, int _Mul, int _Div)
        {
            Func<string, int> grow = k => (int)_Tpl[k] * _Mul / _Div;
            return new JArray(grow("hp"), grow("mp"), 0, grow("minAtk"), grow("maxAtk"), (int)_Tpl["speed"], (int)_Tpl["hit"],
                (int)_Tpl["dodge"], grow("ptr"), grow("def"), (int)_Tpl["crit"], (int)_Tpl["resi"]);
        }

        /// <summary>
        /// A gundam's props: its robot_prop row, plus each equip's base value at its position's level (attack for
        /// weapons, defence for the rest, as TplRobotEquip.GetBaseInfo and TplRobotEquipUpgrade.GetRealInfo) and extra props.
        /// </summary>
        void RobotUpdateProp(JObject _Gundam)
        {
            JObject tpl = Tpl("robot_prop", (int)_Gundam["Id"]);
            int[] p = RobotScaledProp(tpl, 1, 1).ToObject<int[]>();
            int[] b = (int[])p.Clone();
            JArray equips = (JArray)_Gundam["Equip"];
            JArray levels = (JArray)_Gundam["EquipLevel"];
            for (int i = 0; i < equips.Count; i++)
            {
                JObject equip = Tpl("robot_equip", (int)equips[i]["EquipId"]);
                if (equip == null)
                {
                    continue;
                }
                int type = (int)equip["type"];
                JObject up = Tpl("robot_equip_upgrade", i < levels.Count ? (int)levels[i] : 1);
                int value = (int)equip["basicProp"];
                if (type <= 3)
                {
                    value += (int)up["value" + type];
                }
                else
                {
                    value = (int)Math.Ceiling(value * (1 + (double)up["value" + type]));
                }
                if (type == 4)
                {
                    p[3] += value;
                    p[4] += value;
                }
                else
                {
                    p[9] += value;
                }
                foreach (JToken add in equips[i]["AddOnProp"] ?? new JArray())
                {
                    int kind = (int)add[0];
                    double v = (double)add[1];
                    int[] target = { -1, 0, 0, 1, 3, 3, 4, 5, 6, 7, 9, 8, 10, 11 };
                    if (kind == 2)
                    {
                        p[0] += (int)(b[0] * v);
                    }
                    else if (kind == 4)
                    {
                        p[3] += (int)(b[3] * v);
                        p[4] += (int)(b[4] * v);
                    }
                    else if (0 < kind && kind < target.Length)
                    {
                        p[target[kind]] += (int)v;
                    }
                }
            }
            _Gundam["Prop"] = new JArray(p);
        }

        /// <summary>Puts an equip in the bank's first free slot (EquipChangeRes {List}); false, with a warning, when the bank is full.</summary>
        bool RobotAddEquip(JObject _Equip)
        {
            JObject equips = (JObject)Player["Equips"];
            JObject slots = (JObject)equips["SlotList"];
            int slot = 0;
            while (slots[slot.ToString()] != null)
            {
                slot++;
            }
            if ((int)equips["Capacity"] <= slot)
            {
                Warning("装备栏已满");
                return false;
            }
            slots[slot.ToString()] = _Equip.DeepClone();
            Reply("EquipChangeRes", new JObject { ["List"] = slots.DeepClone() });
            return true;
        }

        /// <summary>True, with a warning, when the item is a robot equip and the bank has no free slot for it.</summary>
        bool RobotNoRoomFor(int _Tid)
        {
            JObject equips = (JObject)Player["Equips"];
            if ((int)Tpl("item", _Tid)["type"] != RobotEquipItemType || ((JObject)equips["SlotList"]).Count < (int)equips["Capacity"])
            {
                return false;
            }
            Warning("装备栏已满");
            return true;
        }

        /// <summary>Adds items: robot equips (tpl_item type 12) go to the bank as new equips, the rest to the bag.</summary>
        JArray RobotAddItems(JArray _Items)
        {
            JArray equips = new JArray();
            foreach (JToken item in _Items)
            {
                int tid = (int)item["Tid"];
                JObject tpl = Tpl("item", tid);
                if (tpl != null && (int)tpl["type"] == RobotEquipItemType)
                {
                    for (int i = 0; i < (int)item["Num"]; i++)
                    {
                        JObject equip = RobotEmptyEquip();
                        equip["EquipId"] = tid - RobotEquipItemAdd;
                        equip["Quality"] = 1;
                        if (RobotAddEquip(equip))
                        {
                            equips.Add(equip);
                        }
                    }
                }
                else
                {
                    AddItem(tid, (int)item["Num"]);
                }
            }
            return equips;
        }

        /// <summary>Adds items and shows them in the reward window (GetAwardRes: items, and equips in EquipGroup).</summary>
        void RobotGive(JArray _Items)
        {
            JArray equips = RobotAddItems(_Items);
            JArray items = new JArray(_Items.Where(i => (int)Tpl("item", (int)i["Tid"])["type"] != RobotEquipItemType));
            Reply("GetAwardRes", new JObject { ["ItemGroup"] = items, ["MapGroup"] = new JArray(), ["EquipGroup"] = equips });
        }

        /// <summary>Adds exp to a gundam, levelling up by robot_exp (levelExp of the next level); AddExpRes {GundamIndex, GundamLevel, GundamExp}.</summary>
        void RobotAddExp(JObject _Gundam, int _Exp)
        {
            int level = (int)_Gundam["Level"];
            int exp = (int)_Gundam["Exp"] + _Exp;
            JObject next;
            while ((next = Tpl("robot_exp", level + 1)) != null && (int)next["levelExp"] <= exp)
            {
                exp -= (int)next["levelExp"];
                level++;
            }
            _Gundam["Level"] = level;
            _Gundam["Exp"] = exp;
            Reply("AddExpRes", new JObject { ["GundamIndex"] = _Gundam["Id"], ["GundamLevel"] = level, ["GundamExp"] = exp });
        }

        #endregion
    }
}
