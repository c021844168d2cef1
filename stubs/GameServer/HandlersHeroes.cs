// Stands in for the JiangHu game server: heroes (star, meridians, stories), team, weapons and the bag's item use.
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>Hero shards are items of tid hero + 4000 (TplHero.HeroItemAdd); weapon shards weapon + 300 (TplWeapon.WeaponItemAdd).</summary>
        const int HeroItemAdd = 4000;
        const int WeaponItemAdd = 300;
        const int HeroMaxStar = 5;
        const int WeaponMaxStar = 5;

        /// <summary>A weapon's full durability (GameWeaponItemUICtr shows "耐久度:n/10").</summary>
        const int WeaponMaxDurability = 10;

        /// <summary>The items a player may use (tpl_item canUse) and the AP each gives back, as their descriptions say (体力丹: 恢复10点体力).</summary>
        static readonly Dictionary<int, int> ItemAp = new Dictionary<int, int> { { 2, 10 } };

        JObject HeroOf(JToken _Body)
        {
            JToken id = Field(_Body, "HeroId");
            return id == null ? null : Player["Heroes"][((int)id).ToString()] as JObject;
        }

        /// <summary>Shards the hero's next star costs, as TplHero.GetHeroUpgrade sums them: a hero owned pays its next star's row of
        /// tpl_upgrade_star, one not owned pays every row from 1 to its quality (and is recruited at that star).</summary>
        int HeroStarCost(int _From, int _To)
        {
            int cost = 0;
            for (int i = _From; i <= _To; i++)
            {
                JObject row = Tpl("upgrade_star", i);
                cost += row == null ? 0 : (int)row["hero"];
            }
            return cost;
        }

        /// <summary>UpgradeHeroStarReq {HeroId}: spends the shards and raises the star; a hero not owned yet is recruited (AddHeroRes).
        /// Answers UpgradeHeroStarRes {HeroId, Star}.</summary>
        void UpgradeHeroStarReq(JToken _Body)
        {
            int heroId = (int)Field(_Body, "HeroId");
            JObject hero = HeroOf(_Body);
            JObject tpl = Tpl("hero", heroId);
            if (tpl == null || (hero != null && HeroMaxStar <= (int)hero["Star"]))
            {
                Warning("已达最高星级");
                return;
            }
            int star = hero == null ? (int)tpl["quality"] : (int)hero["Star"] + 1;
            int cost = hero == null ? HeroStarCost(1, star) : HeroStarCost(star, star);
            if (!RemoveItem(heroId + HeroItemAdd, cost))
            {
                Warning("碎片不足");
                return;
            }
            if (hero == null)
            {
                hero = new JObject { ["Tid"] = heroId, ["Exp"] = 0, ["Star"] = star, ["WeaponId"] = 0, ["Meridian"] = 0, ["Stroy"] = new JArray() };
                Player["Heroes"][heroId.ToString()] = hero;
                Reply("AddHeroRes", new JObject { ["Hero"] = hero.DeepClone() });
            }
            hero["Star"] = star;
            Reply("UpgradeHeroStarRes", new JObject { ["HeroId"] = heroId, ["Star"] = star });
        }

        /// <summary>ActiveMeridianReq {HeroId, Index}: opens meridian bit Index (ren 0-9, du 10-19, the last 20) once the one before it
        /// is open, paying its row of tpl_meridian_consume. Answers ActiveMeridianRes {Result, Hero}; Result 0 when it may not.</summary>
        void ActiveMeridianReq(JToken _Body)
        {
            JObject hero = HeroOf(_Body);
            int index = (int)Field(_Body, "Index");
            JObject consume = hero == null ? null : Tpl("meridian_consume", (int)Tpl("hero", (int)hero["Tid"])["merConsume"]);
            int open = hero == null ? 0 : (int)hero["Meridian"];
            bool may = consume != null && 0 <= index && index <= 20 && (open & (1 << index)) == 0;
            if (index == 20)
            {
                may = may && (open & (1 << 9)) != 0 && (open & (1 << 19)) != 0;
            }
            else if (index % 10 != 0)
            {
                may = may && (open & (1 << (index - 1))) != 0;
            }
            JArray cost = may ? (JArray)consume[index == 20 ? "lastPoint" : (index < 10 ? "ren" + (index + 1) : "du" + (index - 9))] : null;
            foreach (JToken pair in cost ?? new JArray())
            {
                may = may && (int)pair[1] <= ItemNum((int)pair[0]);
            }
            if (!may)
            {
                Reply("ActiveMeridianRes", new JObject { ["Result"] = 0 });
                return;
            }
            foreach (JToken pair in cost)
            {
                RemoveItem((int)pair[0], (int)pair[1]);
            }
            hero["Meridian"] = open | (1 << index);
            Reply("ActiveMeridianRes", new JObject { ["Result"] = 1, ["Hero"] = hero.DeepClone() });
        }

        /// <summary>TransmuteReq {FormulaId, Material1: [[tid, num]], Material2}: crafts by tpl_formula, taking the materials for the
        /// number of products they make (as MeridianFormulaUICtr lists them) and giving those. Answers TransmuteRes {Result}; 0 when short.</summary>
        void TransmuteReq(JToken _Body)
        {
            JObject formula = Tpl("formula", (int)Field(_Body, "FormulaId"));
            JArray given = Field(_Body, "Material1") as JArray ?? new JArray();
            JArray need = new JArray();
            string[] types = { "materialType1", "materialType2", "materialType2_1" };
            for (int i = 0; formula != null && i < types.Length; i++)
            {
                if (0 < ((int?)formula[types[i]] ?? 0))
                {
                    need.Add(formula["material" + (i + 1)]);
                }
            }
            int count = 0 < need.Count && need.Count == given.Count ? (int)given[0][1] / (int)need[0][1] : 0;
            bool may = 0 < count;
            for (int i = 0; may && i < need.Count; i++)
            {
                may = (int)given[i][0] == (int)need[i][0] && (int)given[i][1] == (int)need[i][1] * count && (int)given[i][1] <= ItemNum((int)given[i][0]);
            }
            if (!may)
            {
                Reply("TransmuteRes", new JObject { ["Result"] = 0 });
                return;
            }
            foreach (JToken pair in given)
            {
                RemoveItem((int)pair[0], (int)pair[1]);
            }
            JArray product = (JArray)formula["product"];
            AddItem((int)product[0], (int)product[1] * count);
            Reply("TransmuteRes", new JObject { ["Result"] = 1 });
        }

        /// <summary>FetchStoryAwardReq {StoryId}: a story finished and not fetched gives its tpl_story reward once.
        /// Answers FetchStoryAwardRes {Result, StoryId}.</summary>
        void FetchStoryAwardReq(JToken _Body)
        {
            int storyId = (int)Field(_Body, "StoryId");
            JObject story = Player["StoryInfo"][storyId.ToString()] as JObject;
            JObject tpl = Tpl("story", storyId);
            if (story == null || tpl == null || (int)story["FinishNum"] < (int)story["TargetNum"] || (int)story["Fetch"] == 1)
            {
                Reply("FetchStoryAwardRes", new JObject { ["Result"] = 0, ["StoryId"] = storyId });
                return;
            }
            story["Fetch"] = 1;
            JArray reward = (JArray)tpl["reward"];
            AddItem((int)reward[0], (int)reward[1]);
            ShowAward(new JArray(new JObject { ["Tid"] = reward[0], ["Num"] = reward[1] }));
            Reply("FetchStoryAwardRes", new JObject { ["Result"] = 1, ["StoryId"] = storyId });
        }

        /// <summary>SetTeamReq {Teams: [{Index, HeroIds}]}: keeps the teams of heroes the player owns. Answers SetTeamRes {Team}.</summary>
        void SetTeamReq(JToken _Body)
        {
            JArray teams = Field(_Body, "Teams") as JArray;
            foreach (JToken team in teams ?? new JArray())
            {
                foreach (JToken id in (JArray)team["HeroIds"])
                {
                    if ((int)id != 0 && Player["Heroes"][((int)id).ToString()] == null)
                    {
                        Warning("未拥有该武侠");
                        return;
                    }
                }
            }
            if (teams != null)
            {
                Player["Teams"] = teams.DeepClone();
            }
            Reply("SetTeamRes", new JObject { ["Team"] = Player["Teams"].DeepClone() });
        }

        /// <summary>EquipWeaponReq {HeroId, WeaponId}: the hero takes a weapon that is forged and not broken, from whichever hero
        /// held it. Answers EquipWeaponRes {HeroId, WeaponId}.</summary>
        void EquipWeaponReq(JToken _Body)
        {
            JObject hero = HeroOf(_Body);
            int weaponId = (int)Field(_Body, "WeaponId");
            JToken weapon = Player["Weapons"][weaponId.ToString()];
            if (hero == null || weapon == null || (int)weapon["Star"] <= 0 || (int)weapon["Durability"] <= 0)
            {
                Warning("无法装备该神兵");
                return;
            }
            foreach (JProperty other in ((JObject)Player["Heroes"]).Properties())
            {
                if ((int)other.Value["WeaponId"] == weaponId)
                {
                    other.Value["WeaponId"] = 0;
                }
            }
            hero["WeaponId"] = weaponId;
            Reply("EquipWeaponRes", new JObject { ["HeroId"] = hero["Tid"], ["WeaponId"] = weaponId });
        }

        /// <summary>UnequipWeaponReq {HeroId}: the hero puts its weapon down. Answers UnequipWeaponRes {HeroId}.</summary>
        void UnequipWeaponReq(JToken _Body)
        {
            JObject hero = HeroOf(_Body);
            if (hero == null)
            {
                Warning("未拥有该武侠");
                return;
            }
            hero["WeaponId"] = 0;
            Reply("UnequipWeaponRes", new JObject { ["HeroId"] = hero["Tid"] });
        }

        /// <summary>Takes a weapon's shards and ores for the tpl_upgrade_star row given, as GameWeaponInfoUICtr lists them; false if short.</summary>
        bool PayWeapon(int _WeaponId, JObject _Row)
        {
            JArray ores = (JArray)Tpl("weapon", _WeaponId)["ore"];
            bool may = (int)_Row["weapon"] <= ItemNum(_WeaponId + WeaponItemAdd);
            foreach (JToken ore in ores)
            {
                may = may && (int)_Row["weaponOre"] <= ItemNum((int)ore);
            }
            if (may && 0 < (int)_Row["weapon"])
            {
                RemoveItem(_WeaponId + WeaponItemAdd, (int)_Row["weapon"]);
            }
            if (may && 0 < (int)_Row["weaponOre"])
            {
                foreach (JToken ore in ores)
                {
                    RemoveItem((int)ore, (int)_Row["weaponOre"]);
                }
            }
            return may;
        }

        /// <summary>WeaponUpgradeReq {WeaponId}: forges a weapon (star 0 to 1, full durability) or raises its star, paying the next star's
        /// row. Answers WeaponUpgradeRes {Weapon}.</summary>
        void WeaponUpgradeReq(JToken _Body)
        {
            int weaponId = (int)Field(_Body, "WeaponId");
            JObject weapon = Player["Weapons"][weaponId.ToString()] as JObject;
            int star = weapon == null ? 0 : (int)weapon["Star"];
            JObject row = Tpl("upgrade_star", star + 1);
            if (Tpl("weapon", weaponId) == null || WeaponMaxStar <= star || row == null || !PayWeapon(weaponId, row))
            {
                Warning("材料不足");
                return;
            }
            if (weapon == null)
            {
                weapon = new JObject { ["Tid"] = weaponId, ["Star"] = 0, ["Durability"] = WeaponMaxDurability };
                Player["Weapons"][weaponId.ToString()] = weapon;
            }
            weapon["Star"] = star + 1;
            Reply("WeaponUpgradeRes", new JObject { ["Weapon"] = weapon.DeepClone() });
        }

        /// <summary>WeaponFixReq {WeaponId}: repairs a forged weapon to full durability, paying row 1 of tpl_upgrade_star.
        /// Answers WeaponFixRes {Weapon}.</summary>
        void WeaponFixReq(JToken _Body)
        {
            int weaponId = (int)Field(_Body, "WeaponId");
            JObject weapon = Player["Weapons"][weaponId.ToString()] as JObject;
            if (weapon == null || (int)weapon["Star"] <= 0 || !PayWeapon(weaponId, Tpl("upgrade_star", 1)))
            {
                Warning("材料不足");
                return;
            }
            weapon["Durability"] = WeaponMaxDurability;
            Reply("WeaponFixRes", new JObject { ["Weapon"] = weapon.DeepClone() });
        }

        /// <summary>UseItemReq {Tid}: uses one item the player has and may use, applying its effect. Answers UseItemRes {Result}.</summary>
        void UseItemReq(JToken _Body)
        {
            int tid = (int)Field(_Body, "Tid");
            JObject tpl = Tpl("item", tid);
            int ap;
            if (tpl == null || (int)tpl["canUse"] != 1 || !ItemAp.TryGetValue(tid, out ap) || !RemoveItem(tid, 1))
            {
                Reply("UseItemRes", new JObject { ["Result"] = 0 });
                return;
            }
            Recover((JObject)Player["Ap"]);
            Player["Ap"]["Num"] = (int)Player["Ap"]["Num"] + ap;
            PushAp();
            Reply("UseItemRes", new JObject { ["Result"] = 1 });
        }
    }
}
