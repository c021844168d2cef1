using System;
using System.IO;
using System.Reflection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JiangHu.Tests
{
    /// <summary>Mail, achievements, settings, VIP, top-up and buying AP, from the main menu of a player past the guide.</summary>
    public class AccountTests
    {
        /// <summary>Closes the announcement that greets a player past the guide; ends on the main menu.</summary>
        static Game Enter(Session _Session)
        {
            _Session.Game.Click("QMask(Clone)");
            Assert.False(_Session.Game.HasWindow("ActivityUICtr"));
            return _Session.Game;
        }

        /// <summary>Makes the running game a Dev build (QApp's inspector GameType).</summary>
        static void MakeDev()
        {
            MonoSingleton<QApp>.Instance.GameType = eGameType.Dev;
        }

        /// <summary>The scene the game has entered last (QApp's own record).</summary>
        static object Scene()
        {
            return typeof(QApp).GetField("type", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(MonoSingleton<QApp>.Instance);
        }

        [Fact]
        public void MailArrivesByPushAndClaimingGivesItsItems()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = Enter(s);
                s.Server.AddMail("武林大会", "大会犒赏", new JArray(new JObject { ["Tid"] = 1, ["Num"] = 50 }));
                g.Idle();
                g.Click("btnEmail");
                Assert.Contains("TexTitle: 武林大会", g.Screen());
                g.Click("btnEmail");
                Assert.Equal("大会犒赏", g.Texts("EmailUICtr")["TexContext"]);
                g.Click("btnGet");
                Assert.Equal(55, (int)s.Player("Items.1.Num"));
                Assert.Equal("江湖来信", (string)s.Player("MailInfo.Mail[0].Title"));
                Assert.Single(s.Player("MailInfo.Mail"));
                Assert.DoesNotContain("武林大会", g.Screen());
                Assert.Equal("江湖令", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void AchievementTabsShowAndClaimingAnAwardGivesIt()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = Enter(s);
                g.Click("btnAchieve");
                Assert.Contains("令狐冲", g.Texts("AchieveUICtr")["TexDesc"]);
                g.Click("btnTongJi");
                Assert.Equal("累计进入幻境1次", g.Texts("AchieveUICtr")["TexDesc"]);
                Assert.Contains("texNeedCount: 150", g.Screen());
                g.Click("imgBg");
                Assert.Equal(1, (int)s.Player("AchieveFetch[4]"));
                Assert.Equal(2, (int)s.Player("Items.11.Num"));
                Assert.DoesNotContain("texNeedCount: 150", g.Screen());
                Assert.Equal("英雄卷轴", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void SettingsRenameChangeHeadToggleMusicAndLogOut()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = Enter(s);
                g.Click("imgHead");
                g.Click("btnChangeName");
                g.Type("InputName", "傻逼");
                g.Click("btnChange");
                Assert.Contains("TexInfo: 名字不合法，请重新输入", g.Passing);
                g.Type("InputName", "杜甫");
                g.Click("btnChange");
                Assert.Equal("杜甫", (string)s.Player("Name"));
                Assert.Equal(0, (int)s.Player("Diamond"));
                Assert.Equal("杜甫", g.Texts("SettingUICtr")["texName"]);
                g.Click("btnChangeIcon");
                g.Click("imgIcon");
                Assert.Equal(5, (int)s.Player("HeadId"));
                g.Click("togMusic");
                Assert.False((bool)JObject.Parse(File.ReadAllText(Path.Combine(g.PersistentPath, "customInfo.txt")))["music"]);
                g.Click("btnClose");
                Assert.Equal("杜甫", g.Texts("MainMenuUICtr")["TexName"]);
                Assert.Equal("0", g.Texts("MainMenuUICtr")["TexDammon"]);
                g.Click("imgHead");
                g.Click("btnExit");
                Assert.True(g.HasWindow("LoginUICtr"), g.Screen());
                Assert.False(g.HasWindow("MainMenuUICtr") || g.HasWindow("CommonSureUICtr"), g.Screen());
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void VipGiftOfTheReachedLevelIsClaimedOnce()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = Enter(s);
                g.Click("btnVip");
                Assert.Equal("VIP1", g.Texts("GameVipUICtr")["TexVipName"]);
                g.Click("btnGet");
                Assert.Equal(1, (int)s.Player("Vip.VipFetch[1]"));
                Assert.Equal(25, (int)s.Player("Items.1.Num"));
                Assert.Equal(8, (int)s.Player("Items.2.Num"));
                Assert.DoesNotContain("[btnGet]", g.Screen());
                Assert.Equal("江湖令", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                Assert.Empty(g.Errors);
            }
        }

        /// <summary>Only a Dev build shows the top-up button (MainMenuUICtr.Enter), and only a release build connects (LoginMng.StartLogin): the game turns Dev once logged in.</summary>
        [Fact]
        public void TopupIsUnpaidUnlessTheBillingServiceSaysPaid()
        {
            using (Session s = Session.PastGuide())
            {
                Game g = s.Game;
                g.Idle();
                g.Type("InputUserName", "u1");
                g.Type("Inputpwd", "1");
                g.Click("BtnLogin");
                g.Run(typeof(AccountTests), nameof(MakeDev));
                g.Type("InputName", "李白");
                g.Click("BtnCreat");
                g.Click("QMask(Clone)");
                g.Click("btnAddDammon");
                Assert.Contains("TexOne: 980个元宝", g.Screen());
                g.Click("btnBuy");
                Assert.Equal(100, (int)s.Player("Diamond"));
                Assert.Equal("100", g.Texts("MainMenuUICtr")["TexDammon"]);
                s.Server.ChargePaid = true;
                g.Click("btnBuy");
                Assert.Equal(1230, (int)s.Player("Diamond"));
                g.Click("QMask(Clone)");
                Assert.Equal("1230", g.Texts("MainMenuUICtr")["TexDammon"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void ShortOfApAPointComesBackThenBuyingApEntersTheRun()
        {
            using (Session s = Session.OnMainMenu(p => { p["Ap"]["Num"] = 0; p["Ap"]["LastTime"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }))
            {
                Game g = Enter(s);
                Assert.Equal("X0", g.Texts("MainMenuUICtr")["TexPower"]);
                // its recovery time passed: the point comes back at the client's next server-time request (each minute),
                // and the menu shows it when it next updates (a window closed over it)
                lock (s.Server.Player)
                {
                    s.Server.Player["Ap"]["LastTime"] = (long)s.Server.Player["Ap"]["LastTime"] - 5 * 60;
                }
                g.Wait(61);
                g.Idle();
                g.Click("imgHead");
                g.Click("btnClose");
                Assert.Equal("X1", g.Texts("MainMenuUICtr")["TexPower"]);
                g.Click("btnDream1");
                g.Click("BtnServer");
                g.Click("DreamProgressGetItem0");
                Assert.Equal("(今日已购买0次)", g.Texts("ApLessUICtr")["texCount"]);
                Assert.Equal("50", g.Texts("ApLessUICtr")["TexOne"]);
                g.Click("BtnOne");
                Assert.Equal("Dream", g.Run(typeof(AccountTests), nameof(Scene)).ToString());
                Assert.True(g.HasWindow("MapSelectUICtr"), g.Screen());
                Assert.NotEqual("", (string)s.Player("DreamlandData[0]"));
                Assert.Equal(20 - 2, (int)s.Player("Ap.Num"));
                Assert.Equal(1, (int)s.Player("Ap.BuyApNum"));
                Assert.Equal(50, (int)s.Player("Diamond"));
            }
        }
    }
}
