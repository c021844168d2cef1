/*
 * Plays the guide flows as a player meets them and checks each step twice: on the screen of a Game
 * and in the guide progress the server saved. The helpers that touch client singletons (IsOpen,
 * PushItems, Ticket, SeeOblivion) are only called through Game.Run, which invokes them inside that
 * game's load context, so they see its QGuideManager and network manager rather than the test
 * assembly's own statics. A second Game made against the same Session can only resume from the
 * server save, which is how resuming after a new login is tested.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JiangHu.Tests
{
    public class GuideTests
    {
        /// <summary>Logs in again with the account CreatePlayer made, as a player starting the game anew does.</summary>
        static void Login(Game _G, string _Name)
        {
            // Idle first so the login inputs are on screen; the "u_" prefix and password "1" must
            // match Game.CreatePlayer or the server sees a different account.
            _G.Idle();
            _G.Type("InputUserName", "u_" + _Name);
            _G.Type("Inputpwd", "1");
            _G.Click("BtnLogin");
        }

        /// <summary>The guide progress the server keeps (what SetGuideReq sent).</summary>
        static JObject Guide(Session _S)
        {
            // Guide is stored as a JSON string, so it is parsed again on each call and reflects
            // the latest save.
            return JObject.Parse((string)_S.Player("Guide"));
        }

        static bool Open(Session _S, string _Sys)
        {
            // The nullable cast makes a system missing from dicSysOpen read as false; only an
            // explicit true passes.
            return (bool?)Guide(_S)["dicSysOpen"][_Sys] == true;
        }

        static bool IsOpen(string _Sys)
        {
            return MonoSingleton<QGuideManager>.Instance.IsOpenedGameSys((eTplType)Enum.Parse(typeof(eTplType), _Sys));
        }

        static void PushItems(int _Tid, int _Num)
        {
            // Raises AddItemsRes on the client as if the server had answered, with one item entry
            // built from the two ints.
            MonoSingleton<QNetMng>.Instance.RunEvent("AddItemsRes", JObject.Parse("{\"Items\":[{\"Tid\":" + _Tid + ",\"Num\":" + _Num + "}]}"));
        }

        static void Ticket()
        {
            MonoSingleton<MapEventDealMng>.Instance.DealEventEffect(eMapEventEffectType.ruchangquan, 0);
        }

        static void SeeOblivion()
        {
            MonoSingleton<QGuideManager>.Instance.SeeOblivion();
        }

        [Fact]
        public void NewPlayerGuideRunsFromFirstLoginAndResumesAfterANewLogin()
        {
            using (Session s = new Session())
            {
                Game g = s.Game;
                g.CreatePlayer("李白");
                Assert.Contains("texInfo: 江湖风起，一名少年踏上了寻梦之路……", g.Passing);
                Assert.Equal("少年，你可知江湖有多大？", g.Texts("GuideUICtr")["texContent"]);
                g.Click("btn1");
                Assert.Equal("幻境之中藏着无数奇遇，去闯一闯吧。", g.Texts("GuideUICtr")["texContent"]);
                g.Click("btn1");
                Assert.Equal("幻境就在眼前，点击进入少林寺。", g.Texts("GuideUICtr")["texContent"]);
                // Progress is saved as the guide goes: after the two btn1 pages the server already
                // holds guideId 2.
                Assert.Equal(2, (int)Guide(s)["guideId"]);

                // A fresh Game has fresh statics, so the dialog it shows can only come from the
                // guideId saved above.
                using (Game g2 = new Game())
                {
                    Login(g2, "李白");
                    Assert.Equal("幻境就在眼前，点击进入少林寺。", g2.Texts("GuideUICtr")["texContent"]);
                    g2.Click("btnDream1");
                    Assert.Equal("队伍已经备好，点击这里出发。", g2.Texts("GuideUICtr")["texContent"]);
                    Assert.Equal(3, (int)Guide(s)["guideId"]);

                    // the guide map (mapInfo): pray at the altar, then the bandit waits
                    g2.Click("BtnServer");
                    Assert.Equal("幻境入口有一座祭坛，先去祈祷，求一份祝福。", g2.Texts("GuideUICtr")["texContent"]);
                    g2.Click("btnLeave");
                    g2.Click("0_1");
                    g2.Click("所有武侠技能cd减1");
                    Assert.Equal("山贼拦住了去路，击败他！", g2.Texts("GuideUICtr")["texContent"]);
                    g2.Click("btnLeave");
                    // Leaving the bandit step ends the tutorial: a passing message, no guide
                    // window, and Tutorial true in the save.
                    Assert.Contains("TexInfo: 小伙伴加入队伍", g2.Passing);
                    Assert.False(g2.HasWindow("GuideUICtr"));
                    Assert.True((bool)Guide(s)["dicGuideInfo"]["Tutorial"]);
                    Assert.Empty(g2.Errors);
                }
            }
        }

        [Fact]
        public void LockedSystemsTellTheirStoryAndOpenOnTheirGuideConditions()
        {
            using (Session s = new Session())
            {
                // Marking Tutorial done before the game starts skips the new-player guide, so
                // CreatePlayer ends on a bare main menu.
                s.Server.Player["Guide"] = "{\"dicGuideInfo\":{\"Tutorial\":true}}";
                Game g = s.Game;
                g.CreatePlayer("李白");
                Assert.False(g.HasWindow("GuideUICtr"), g.Screen());
                g.Click("btnChange");
                g.Click("btnShop");
                Assert.Equal("商店老板拦住了试图走入的少年。", g.Texts("DialogUICtr")["texContent"]);
                g.Click("btnOneClick");
                Assert.Equal("“我们这儿只做有缘人的生意。”老板弹了弹手中的一叠入场券，如是说道。", g.Texts("DialogUICtr")["texContent"]);
                g.Click("btnOneClick");
                Assert.False(g.HasWindow("DialogUICtr"));

                // the stele: a card never seen, or too few items of a seen card, leave it shut; enough open it
                Func<string, bool> open = _Sys => (bool)g.Run(typeof(GuideTests), nameof(IsOpen), _Sys);
                Action<int, int> push = (_Tid, _Num) => g.Run(typeof(GuideTests), nameof(PushItems), _Tid, _Num);
                push(10001, 2);
                push(10003, 1);
                Assert.False(open("Tutorial_ShiBei1"));
                // Counts add up across pushes: this second single item of 10003 is what opens the
                // stele.
                push(10003, 1);
                Assert.True(open("Tutorial_ShiBei1"));

                // the shop: the ticket bought at a dreamland shop
                Assert.False(open("Tutorial_Shop"));
                g.Run(typeof(GuideTests), nameof(Ticket));
                Assert.True(open("Tutorial_Shop"));

                // the weapon hall: the fifth oblivion seen, with Ou Yezi's letter
                for (int i = 0; i < 4; i++)
                {
                    g.Run(typeof(GuideTests), nameof(SeeOblivion));
                }
                Assert.False(open("Tutorial_Weapon"));
                g.Run(typeof(GuideTests), nameof(SeeOblivion));
                // Run does not step frames, so the letter dialog only appears after Idle.
                g.Idle();
                Assert.Equal("在少年没有察觉时，欧冶子往少年的行囊中塞了一封信", g.Texts("DialogUICtr")["texContent"]);
                // All three openings were saved to the server's dicSysOpen, not just held in the
                // client.
                Assert.True(Open(s, "Tutorial_ShiBei1") && Open(s, "Tutorial_Shop") && Open(s, "Tutorial_Weapon"));

                // on the next login the shop opens, after its own guide
                using (Game g2 = new Game())
                {
                    Login(g2, "李白");
                    g2.Click("btnChange");
                    g2.Click("btnShop");
                    // With the shop saved as open, the new login shows the shop's own guide
                    // instead of the locked dialog; its second page leads into the shop.
                    Assert.Equal("有了入场券，商店老板终于肯做你的生意了。", g2.Texts("GuideUICtr")["texContent"]);
                    g2.Click("btnOneClick");
                    Assert.Equal("商店每天都会进新货，记得常来看看。", g2.Texts("GuideUICtr")["texContent"]);
                    g2.Click("btnOneClick");
                    Assert.True(g2.HasWindow("ShopUICtr"), g2.Screen());
                    Assert.True((bool)Guide(s)["dicGuideInfo"]["Tutorial_Shop"]);
                    Assert.Empty(g2.Errors);
                }
                Assert.Empty(g.Errors);
            }
        }
    }
}
