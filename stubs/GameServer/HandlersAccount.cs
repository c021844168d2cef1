// Stands in for the JiangHu game server: mail, achievements, settings, VIP, top-up and buying AP.
using System.Net.Sockets;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>Price in diamonds of a new name (SettingChangeNameUICtr.price; the client takes it from its own count).</summary>
        public const int RenamePrice = 100;

        /// <summary>Diamonds for the n-th AP refill of the day (ApLessUICtr.price; the 4th and later cost the last).</summary>
        static readonly int[] BuyApPrice = { 50, 100, 100, 200 };

        /// <summary>
        /// Test-only: the billing service reports the charge paid. Nothing in the server or the game sets it; unset, every
        /// charge is answered unpaid and adds no diamonds.
        /// </summary>
        public bool ChargePaid;

        /// <summary>Sends the player a new mail {Title, From, Time, Desc, ItemList} and pushes AddMailRes {MailDetail: [mail]}.</summary>
        public void AddMail(string _Title, string _Desc, JArray _Items)
        {
            JObject mail = new JObject
            {
                ["Title"] = _Title,
                ["From"] = "系统",
                ["Time"] = Now(),
                ["Desc"] = _Desc,
                ["ItemList"] = _Items
            };
            lock (Player)
            {
                ((JArray)Player["MailInfo"]["Mail"]).Add(mail);
            }
            TcpClient to;
            lock (clientLock)
            {
                to = client;
            }
            if (to != null)
            {
                Send(to, new JProperty("AddMailRes", new JObject { ["MailDetail"] = new JArray(mail.DeepClone()) }));
            }
        }

        /// <summary>FetchMailReq {MailIndex}: takes the mail and gives its items; FetchMailRes {MailIndex}.</summary>
        void FetchMailReq(JToken _Body)
        {
            int index = (int)Field(_Body, "MailIndex");
            JArray mails = (JArray)Player["MailInfo"]["Mail"];
            if (index < 0 || mails.Count <= index)
            {
                Warning("邮件不存在");
                return;
            }
            JToken mail = mails[index];
            mails.RemoveAt(index);
            JArray items = mail["ItemList"] as JArray ?? new JArray();
            foreach (JToken item in items)
            {
                AddItem((int)item["Tid"], (int)item["Num"]);
            }
            Reply("FetchMailRes", new JObject { ["MailIndex"] = index });
            if (0 < items.Count)
            {
                ShowAward((JArray)items.DeepClone());
            }
        }

        /// <summary>
        /// FetchAchieveAwardReq {Id}: an achievement_awards row the player's AchievePoint reaches and not yet fetched gives its
        /// award [Tid, Num] and is marked in AchieveFetch; FetchAchieveAwardRes {Result} (0 refuses).
        /// </summary>
        void FetchAchieveAwardReq(JToken _Body)
        {
            int id = (int)Field(_Body, "Id");
            JObject tpl = Tpl("achievement_awards", id);
            JArray fetch = (JArray)Player["AchieveFetch"];
            if (tpl == null || fetch.Count < id || (int)fetch[id - 1] == 1 || (int)Player["AchievePoint"] < (int)tpl["point"])
            {
                Reply("FetchAchieveAwardRes", new JObject { ["Result"] = 0 });
                return;
            }
            fetch[id - 1] = 1;
            int tid = (int)tpl["awards"][0];
            int num = (int)tpl["awards"][1];
            AddItem(tid, num);
            Reply("FetchAchieveAwardRes", new JObject { ["Result"] = 1 });
            ShowAward(new JArray(new JObject { ["Tid"] = tid, ["Num"] = num }));
        }

        /// <summary>SetNameReq {Name}: renames the player for RenamePrice diamonds; SetNameRes {Result}.</summary>
        void SetNameReq(JToken _Body)
        {
            string name = ((string)Field(_Body, "Name") ?? "").Trim();
            if (name.Length == 0)
            {
                Warning("请输入名字");
                return;
            }
            if ((int)Player["Diamond"] < RenamePrice)
            {
                Warning("元宝不足");
                return;
            }
            Player["Name"] = name;
            Player["Diamond"] = (int)Player["Diamond"] - RenamePrice;
            Reply("SetNameRes", new JObject { ["Result"] = 1 });
        }

        /// <summary>SetHeadIdReq {HeadId}: the hero whose icon is the player's head; SetHeadIdRes {Result}.</summary>
        void SetHeadIdReq(JToken _Body)
        {
            int id = (int)Field(_Body, "HeadId");
            if (Tpl("hero", id) == null)
            {
                Reply("SetHeadIdRes", new JObject { ["Result"] = 0 });
                return;
            }
            Player["HeadId"] = id;
            Reply("SetHeadIdRes", new JObject { ["Result"] = 1 });
        }

        /// <summary>
        /// FetchVipGiftReq {Level}: the gift [[Tid, Num], ...] of that vip level, once (Vip.VipFetch[level]); FetchVipGiftRes {Result}.
        /// The client offers it only from the level its vip exp reaches.
        /// </summary>
        void FetchVipGiftReq(JToken _Body)
        {
            int level = (int)Field(_Body, "Level");
            JObject tpl = Tpl("vip", level + 1);
            JArray fetch = (JArray)Player["Vip"]["VipFetch"];
            if (tpl == null || (int)tpl["level"] != level || tpl["gift"] == null || fetch.Count <= level || (int)fetch[level] == 1)
            {
                Reply("FetchVipGiftRes", new JObject { ["Result"] = 0 });
                return;
            }
            fetch[level] = 1;
            JArray award = new JArray();
            foreach (JToken gift in tpl["gift"])
            {
                AddItem((int)gift[0], (int)gift[1]);
                award.Add(new JObject { ["Tid"] = gift[0], ["Num"] = gift[1] });
            }
            Reply("FetchVipGiftRes", new JObject { ["Result"] = 1 });
            ShowAward(award);
        }

        /// <summary>
        /// AppChargeReq {PlayerId, Platform, Channel, TopupId}: the billing service's answer, AppChargeRes {Fee, Result}.
        /// Unpaid (Result 0) unless ChargePaid; paid, the topup row's diamond + extra are added.
        /// </summary>
        void AppChargeReq(JToken _Body)
        {
            JObject tpl = Tpl("topup", (int)Field(_Body, "TopupId"));
            if (tpl == null)
            {
                Warning("充值项不存在");
                return;
            }
            if (ChargePaid)
            {
                ChangeDiamond((int)tpl["diamond"] + (int)tpl["extra"]);
            }
            Reply("AppChargeRes", new JObject { ["Fee"] = tpl["price"], ["Result"] = ChargePaid ? 1 : 0 });
        }

        /// <summary>BuyApReq: refills the AP for the day's n-th price in diamonds; BuyApRes {BuyApNum}.</summary>
        void BuyApReq(JToken _Body)
        {
            Recover((JObject)Player["Ap"]);
            JObject ap = (JObject)Player["Ap"];
            int count = (int)ap["BuyApNum"];
            int price = BuyApPrice[System.Math.Min(count, BuyApPrice.Length - 1)];
            if ((int)Player["Diamond"] < price)
            {
                Warning("元宝不足");
                return;
            }
            ChangeDiamond(-price);
            ap["Num"] = System.Math.Max((int)ap["Num"], (int)ap["MaxNum"]);
            ap["BuyApNum"] = count + 1;
            PushAp();
            Reply("BuyApRes", new JObject { ["BuyApNum"] = count + 1 });
        }
    }
}
