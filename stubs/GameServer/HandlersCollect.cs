// Stands in for the JiangHu game server: the draw scene, the shop, the stele (card stars and research) and the daily tasks.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>The hero reel (TplItem.heroReelId); a draw spends one.</summary>
        const int ReelId = 11;

        /// <summary>The second hero (TplHero.secondHero): DrawUICtr shows its way back only to a player who has him, so the
        /// library gives him on a player's first draw.</summary>
        const int SecondHero = 30;

        /// <summary>Positions of a library room (DrawUICtr's nine scrolls; drawing them all makes the next one a sure hero).</summary>
        const int DrawPositions = 9;

        /// <summary>Item ids: a hero's souls are hero + HeroItemAdd, the hero itself hero + 5000 (TplHero.HeroAdd),
        /// a card's secret book card + 10000 (TplCard.CardItemAdd).</summary>
        const int DrawHeroAdd = 5000;
        const int CardBookAdd = 10000;

        /// <summary>Item types (eGoodType) the shop and the draw hand out.</summary>
        const int GoodHeroItem = 7;
        const int GoodHero = 8;
        const int GoodCardItem = 9;

        /// <summary>Cells of the shop (ShopUICtr's grid); the mystery shop fills them at this discount (8 = 8折).</summary>
        const int ShopCells = 6;
        const int ShopDiscount = 8;

        /// <summary>A card's highest star (TplCard.MaxStar).</summary>
        const int CardMaxStar = 3;

        /// <summary>The stele's prices and yield, as the client shows them (ShiBeiStudyItem.refreshPrice, Power).</summary>
        const int SteleRefreshPrice = 10;
        const int StelePower = 5;

        readonly Random collectRandom = new Random();

        /// <summary>The start of the next day (unix seconds), when shops and tasks refresh.</summary>
        static long NextDay()
        {
            return (Now() / 86400 + 1) * 86400;
        }

        /// <summary>Adds a hero at star 1 and pushes AddHeroRes {Hero} (the client shows it with HeroShowUICtr).</summary>
        void JoinHero(int _Tid)
        {
            JObject hero = new JObject
            {
                ["Tid"] = _Tid, ["Exp"] = 0, ["Star"] = 1, ["WeaponId"] = 0, ["Meridian"] = 0, ["Stroy"] = new JArray()
            };
            Player["Heroes"][_Tid.ToString()] = hero;
            Reply("AddHeroRes", new JObject { ["Hero"] = hero.DeepClone() });
        }

        /// <summary>Gives an item: a hero item (hero + 5000) makes the hero join (its souls if already owned), anything else goes
        /// to the bag.</summary>
        void GiveGood(int _Tid, int _Num)
        {
            JObject tpl = Tpl("item", _Tid);
            int hero = _Tid - DrawHeroAdd;
            if (tpl != null && (int)tpl["type"] == GoodHero)
            {
                if (Player["Heroes"][hero.ToString()] == null)
                {
                    JoinHero(hero);
                    return;
                }
                _Tid = hero + HeroItemAdd;
                _Num = (int)Tpl("upgrade_star", 1)["hero"];
            }
            AddItem(_Tid, _Num);
        }

        #region Draw

        /// <summary>Heroes the library holds, as SeeHeroCardUICtr lists them: heroes below 1001 whose souls are an ordinary item.</summary>
        List<int> DrawPool()
        {
            List<int> pool = new List<int>();
            foreach (JToken row in TplTable("hero"))
            {
                int id = (int)row["id"];
                JObject soul = Tpl("item", id + HeroItemAdd);
                if (id < 1001 && soul != null && (int)soul["isSpecial"] == 0)
                {
                    pool.Add(id);
                }
            }
            return pool;
        }

        /// <summary>
        /// DrawReq {Type, CostType, Index}: spends a reel on a scroll of the room. The room hides one hero (the mystery scroll) in
        /// one of its positions or, once all are drawn, in a corner: a draw finds it with chance 1 / (places left), and surely while
        /// the player lacks the second hero. Finding it gives a pool hero the player lacks (the second hero first; souls if none)
        /// and opens a new room; any other scroll gives one soul or secret book.
        /// Answers DrawHeroRes {Result: [item], DrawHeroInfo {Pos, Count, RefreshNum}}.
        /// </summary>
        void DrawReq(JToken _Body)
        {
            int index = (int)Field(_Body, "Index");
            if (!RemoveItem(ReelId, 1))
            {
                Warning("卷轴数量不足");
                return;
            }
            JObject info = (JObject)Player["DrawHeroInfo"];
            JArray pos = (JArray)info["Pos"];
            while (pos.Count < DrawPositions)
            {
                pos.Add(0);
            }
            int count = (int)info["Count"];
            List<int> pool = DrawPool();
            JObject result;
            bool second = Player["Heroes"][SecondHero.ToString()] == null;
            if (second || collectRandom.Next(Math.Max(1, DrawPositions + 1 - count)) == 0)
            {
                List<int> lack = pool.FindAll(_Id => Player["Heroes"][_Id.ToString()] == null);
                List<int> from = second ? new List<int> { SecondHero } : 0 < lack.Count ? lack : pool;
                result = new JObject { ["Tid"] = from[collectRandom.Next(from.Count)] + DrawHeroAdd, ["Num"] = 1 };
                info["Pos"] = new JArray(new int[DrawPositions]);
                info["Count"] = 0;
                info["RefreshNum"] = (int)info["RefreshNum"] + 1;
            }
            else
            {
                List<int> goods = new List<int>();
                foreach (int id in pool)
                {
                    goods.Add(id + HeroItemAdd);
                }
                foreach (JToken row in TplTable("item"))
                {
                    if ((int)row["type"] == GoodCardItem && (int)row["isSpecial"] == 0)
                    {
                        goods.Add((int)row["id"]);
                    }
                }
                result = new JObject { ["Tid"] = goods[collectRandom.Next(goods.Count)], ["Num"] = 1 };
                if (0 <= index && index < DrawPositions)
                {
                    pos[index] = 1;
                }
                info["Count"] = count + 1;
            }
            GiveGood((int)result["Tid"], (int)result["Num"]);
            Reply("DrawHeroRes", new JObject { ["Result"] = new JArray(result), ["DrawHeroInfo"] = info.DeepClone() });
        }

        /// <summary>BuyReelReq {Type, Index}: offer 1 is one reel, offer 2 ten, at the reel's price (ReelBuyUICtr.GetPrice).
        /// Answers BuyReelRes.</summary>
        void BuyReelReq(JToken _Body)
        {
            int num = (int)Field(_Body, "Index") == 1 ? 1 : 10;
            int price = (int)Tpl("item", ReelId)["price"] * num;
            if ((int)Player["Diamond"] < price)
            {
                Warning("元宝不足");
                return;
            }
            ChangeDiamond(-price);
            AddItem(ReelId, num);
            Reply("BuyReelRes", new JObject());
        }

        #endregion

        #region Shop

        /// <summary>
        /// Today's shop, made from the tables when the day turns: the mystery shop sells the first ordinary goods of tpl_item that
        /// still cost a diamond at 8折, the card shop every secret book, the hero shop each pool hero the player lacks for its souls
        /// (the souls of star 1), ordered as ShopUICtr sorts them. The map shop is closed ("暂未开放") and only keeps a status per cell.
        /// </summary>
        JObject Shop()
        {
            JObject shop = Player["Shop"] as JObject;
            if (shop != null && Now() < (long)shop["RefreshTime"])
            {
                return shop;
            }
            long refresh = NextDay();
            JArray mystery = new JArray();
            JArray books = new JArray();
            foreach (JToken row in TplTable("item"))
            {
                int type = (int)row["type"];
                if ((int)row["isSpecial"] != 0 || (int)row["price"] <= 0)
                {
                    continue;
                }
                if (type == GoodCardItem)
                {
                    books.Add(new JObject { ["Tid"] = row["id"], ["Num"] = 1 });
                }
                else if (type < GoodHeroItem && mystery.Count < ShopCells && 10 <= (int)row["price"] * ShopDiscount)
                {
                    mystery.Add(new JObject { ["Tid"] = row["id"], ["Num"] = 1 });
                }
            }
            List<int> lack = DrawPool().FindAll(_Id => Player["Heroes"][_Id.ToString()] == null);
            lack.Sort((_A, _B) => _B.CompareTo(_A));
            JArray heroes = new JArray();
            foreach (int id in lack)
            {
                heroes.Add(new JObject
                {
                    ["BuyItem"] = new JObject { ["Tid"] = id + DrawHeroAdd, ["Num"] = 1 },
                    ["UseItem"] = new JObject { ["Tid"] = id + HeroItemAdd, ["Num"] = Tpl("upgrade_star", 1)["hero"] },
                    ["Status"] = 0
                });
            }
            shop = new JObject
            {
                ["RefreshTime"] = refresh,
                ["MapShop"] = new JObject
                {
                    ["Info"] = new JArray(),
                    ["Price"] = new JArray(),
                    ["Status"] = new JArray(new int[ShopCells]),
                    ["RefreshTime"] = refresh
                },
                ["MysteriousShop"] = new JObject
                {
                    ["Info"] = mystery,
                    ["Discount"] = new JArray(Enumerable.Repeat((double)ShopDiscount, mystery.Count)),
                    ["Status"] = new JArray(new int[mystery.Count]),
                    ["RefreshTime"] = refresh
                },
                ["CardShop"] = new JObject { ["Cards"] = books, ["RefreshTime"] = refresh },
                ["HeroShop"] = new JObject { ["Heros"] = heroes, ["RefreshTime"] = refresh }
            };
            Player["Shop"] = shop;
            return shop;
        }

        /// <summary>GetShopInfoReq: GetShopInfoRes {MapShop, MysteriousShop, CardShop, HeroShop}.</summary>
        void GetShopInfoReq(JToken _Body)
        {
            JObject shop = Shop();
            Reply("GetShopInfoRes", new JObject
            {
                ["MapShop"] = shop["MapShop"].DeepClone(),
                ["MysteriousShop"] = shop["MysteriousShop"].DeepClone(),
                ["CardShop"] = shop["CardShop"].DeepClone(),
                ["HeroShop"] = shop["HeroShop"].DeepClone()
            });
        }

        /// <summary>
        /// ShopBuyReq {ShopType, Id, Num}: the mystery shop (1) sells cell Id once, at floor(num * price * discount / 10); the card
        /// shop (2) sells Num of book Id at price * num; the hero shop (3) trades cell Id's souls for its hero, once. Prices are
        /// in diamonds, as ShopItemUICtr computes them. Answers ShopBuyRes {Result: 1 bought, 0 refused}.
        /// </summary>
        void ShopBuyReq(JToken _Body)
        {
            int type = (int)Field(_Body, "ShopType");
            int id = (int)Field(_Body, "Id");
            int num = (int)Field(_Body, "Num");
            JObject shop = Shop();
            bool bought = false;
            if (type == 1)
            {
                JObject mystery = (JObject)shop["MysteriousShop"];
                JArray status = (JArray)mystery["Status"];
                if (0 <= id && id < status.Count && (int)status[id] == 0)
                {
                    JToken good = mystery["Info"][id];
                    int cost = (int)good["Num"] * (int)Tpl("item", (int)good["Tid"])["price"];
                    int price = (int)Math.Floor(cost * (double)mystery["Discount"][id] / 10);
                    bought = Pay(price);
                    if (bought)
                    {
                        status[id] = 1;
                        GiveGood((int)good["Tid"], (int)good["Num"]);
                    }
                }
            }
            else if (type == 2)
            {
                JToken book = ((JArray)shop["CardShop"]["Cards"]).FirstOrDefault(_Good => (int)_Good["Tid"] == id);
                if (book != null && 0 < num)
                {
                    bought = Pay((int)Tpl("item", id)["price"] * num);
                    if (bought)
                    {
                        AddItem(id, num);
                    }
                }
            }
            else if (type == 3)
            {
                JArray heroes = (JArray)shop["HeroShop"]["Heros"];
                if (0 <= id && id < heroes.Count && (int)heroes[id]["Status"] == 0)
                {
                    JToken use = heroes[id]["UseItem"];
                    bought = RemoveItem((int)use["Tid"], (int)use["Num"]);
                    if (bought)
                    {
                        heroes[id]["Status"] = 1;
                        GiveGood((int)heroes[id]["BuyItem"]["Tid"], (int)heroes[id]["BuyItem"]["Num"]);
                    }
                    else
                    {
                        Warning(Tpl("item", (int)use["Tid"])["name"] + "不足");
                    }
                }
            }
            else
            {
                Warning("暂未开放");
            }
            Reply("ShopBuyRes", new JObject { ["Result"] = bought ? 1 : 0 });
        }

        /// <summary>Spends diamonds if the player has them; else warns with the client's own words ("元宝不足").</summary>
        bool Pay(int _Price)
        {
            if ((int)Player["Diamond"] < _Price)
            {
                Warning("元宝不足");
                return false;
            }
            ChangeDiamond(-_Price);
            return true;
        }

        #endregion

        #region Stele

        /// <summary>UpgradeCardStarReq {CardId}: spends the card's secret books for its next star (tpl_upgrade_star card; a card not
        /// owned is imprinted at star 1) and answers UpgradeCardStarRes {CardId, Star}.</summary>
        void UpgradeCardStarReq(JToken _Body)
        {
            int cardId = (int)Field(_Body, "CardId");
            JObject cards = (JObject)Player["Cards"];
            JToken card = cards[cardId.ToString()];
            int star = card == null ? 0 : (int)card["Star"];
            if (Tpl("card", cardId) == null || CardMaxStar <= star)
            {
                Warning("已达最高星级");
                return;
            }
            int cost = (int)Tpl("upgrade_star", star + 1)["card"];
            if (0 < cost && !RemoveItem(cardId + CardBookAdd, cost))
            {
                Warning("数量不足");
                return;
            }
            cards[cardId.ToString()] = new JObject { ["Tid"] = cardId, ["Star"] = star + 1 };
            Reply("UpgradeCardStarRes", new JObject { ["CardId"] = cardId, ["Star"] = star + 1 });
        }

        JObject SteleOf(JToken _Body)
        {
            JToken index = Field(_Body, "Index");
            return index == null ? null : Player["Stele"][((int)index).ToString()] as JObject;
        }

        void ReplyStele(string _Name)
        {
            Reply(_Name, new JObject { ["Stele"] = Player["Stele"].DeepClone(), ["MaxSteleNum"] = MaxSteleNum });
        }

        /// <summary>RefreshSteleReq {Index}: for 10 diamonds a stele not being studied shows the next secret book of tpl_item.
        /// Answers RefreshSteleRes {Stele}.</summary>
        void RefreshSteleReq(JToken _Body)
        {
            JObject stele = SteleOf(_Body);
            if (stele == null || (int)stele["Status"] != 0)
            {
                Warning("正在参悟，无法刷新");
                return;
            }
            if (!Pay(SteleRefreshPrice))
            {
                return;
            }
            List<int> books = new List<int>();
            foreach (JToken row in TplTable("item"))
            {
                if ((int)row["type"] == GoodCardItem)
                {
                    books.Add((int)row["id"]);
                }
            }
            int next = (books.IndexOf((int)stele["Award"]["Tid"]) + 1) % books.Count;
            stele["Award"] = new JObject { ["Tid"] = books[next], ["Num"] = 0 };
            ReplyStele("RefreshSteleRes");
        }

        /// <summary>StartSteleReq {Index, HeroList}: the heroes study the stele for its SteleTime; it will yield 5 books a hero.
        /// Answers StartSteleRes {Stele}.</summary>
        void StartSteleReq(JToken _Body)
        {
            JObject stele = SteleOf(_Body);
            JArray heroes = Field(_Body, "HeroList") as JArray;
            if (stele == null || (int)stele["Status"] != 0 || heroes == null || heroes.Count == 0)
            {
                Warning("请选满武侠");
                return;
            }
            stele["HeroList"] = heroes.DeepClone();
            stele["Award"]["Num"] = heroes.Count * StelePower;
            stele["FinishTime"] = Now() + (int)stele["SteleTime"];
            stele["Status"] = 1;
            ReplyStele("StartSteleRes");
        }

        /// <summary>
        /// FetchSteleReq {Index, Fast}: takes the books of a finished study; Fast finishes it first for the diamonds the client asks
        /// (time left / SteleTime * price * num, ShiBeiStudyItem.GetQuickFinshPrice). The stele is then done for the day.
        /// Answers FetchSteleRes {Stele} with the reward window.
        /// </summary>
        void FetchSteleReq(JToken _Body)
        {
            JObject stele = SteleOf(_Body);
            if (stele == null || (int)stele["Status"] != 1)
            {
                Warning("领取失败");
                return;
            }
            JToken award = stele["Award"];
            long left = (long)stele["FinishTime"] - Now();
            if (0 < left)
            {
                JToken fast = Field(_Body, "Fast");
                if (fast == null || (int)fast != 1)
                {
                    Warning("正在参悟中");
                    return;
                }
                int cost = (int)Tpl("item", (int)award["Tid"])["price"] * (int)award["Num"];
                int price = (int)Math.Floor((double)left / (int)stele["SteleTime"] * cost);
                if (!Pay(price))
                {
                    return;
                }
            }
            AddItem((int)award["Tid"], (int)award["Num"]);
            ShowAward(new JArray(award.DeepClone()));
            stele["Status"] = 2;
            stele["FinishNum"] = (int)stele["FinishNum"] + 1;
            ReplyStele("FetchSteleRes");
        }

        #endregion

        #region Tasks

        /// <summary>FetchTaskReq {TaskId}: a finished task pays its awards in 江湖令 (item 1, as TaskItemUICtr shows) and is done;
        /// the free slot waits for the next day's refresh. Answers FetchTaskRes {TaskModel} with the reward window.</summary>
        void FetchTaskReq(JToken _Body)
        {
            int taskId = (int)Field(_Body, "TaskId");
            JObject tasks = (JObject)Player["Tasks"];
            JToken task = ((JArray)tasks["Task"]).FirstOrDefault(_Task => (int)_Task["TaskId"] == taskId);
            JObject tpl = Tpl("task", taskId);
            if (task == null || tpl == null || (int)task["Status"] != 0 || (int)task["Progress"] < (int)tpl["number"])
            {
                Warning("无法领取");
                return;
            }
            task["Status"] = 1;
            if ((long)tasks["RefreshTime"] <= Now())
            {
                tasks["RefreshTime"] = NextDay();
            }
            AddItem(1, (int)tpl["awards"]);
            ShowAward(new JArray(new JObject { ["Tid"] = 1, ["Num"] = tpl["awards"] }));
            Reply("FetchTaskRes", new JObject { ["TaskModel"] = tasks.DeepClone() });
        }

        #endregion
    }
}
