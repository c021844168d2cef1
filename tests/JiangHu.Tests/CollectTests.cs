using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JiangHu.Tests
{
    /// <summary>The draw scene, the shop, the stele and the daily tasks, each from the main menu's left half.</summary>
    public class CollectTests
    {
        /// <summary>A session whose player has passed the guide (every system open), changed as the test needs, on the left menu.</summary>
        static Session Start(System.Action<JObject> _Setup = null)
        {
            Session s = Session.OnMainMenu(_Setup);
            try
            {
                s.Game.Click("btnChange");
                return s;
            }
            catch
            {
                s.Dispose();
                throw;
            }
        }

        [Fact]
        public void DrawBuysAReelPreviewsThePoolFindsTheSecondHeroAndGoesBack()
        {
            using (Session s = Start())
            {
                Game g = s.Game;
                g.Click("btnDraw");
                Assert.True(g.HasWindow("DrawUICtr"), g.Screen());
                Assert.DoesNotContain("[btnLeave]", g.Screen());
                g.Click("btnBuy");
                g.Click("btn1");
                Assert.Equal(0, (int)s.Player("Diamond"));
                Assert.Equal("1", g.Texts("DrawUICtr")["texReelCount"]);
                g.Click("btnSee");
                Assert.True(g.HasWindow("SeeHeroCardUICtr"));
                g.Click("QMask(Clone)");
                g.Click("QMask(Clone)");

                g.Click("btnHero");
                Assert.Contains("第<color=#61AA34FF>1</color>间房", g.Texts("DialogUICtr")["texContent"]);
                g.Click("btnOneClick");
                g.Click("btnOneClick");
                g.Click("btnPos5");
                Assert.Equal("杨过", g.Texts("HeroShowUICtr")["texName"]);
                Assert.NotNull(s.Player("Heroes.30"));
                Assert.Null(s.Player("Items.11"));
                Assert.Equal(2, (int)s.Player("DrawHeroInfo.RefreshNum"));
                g.Click("btnSure");
                Assert.Contains("很快就找到了", g.Texts("DialogUICtr")["texContent"]);
                g.Click("btnOneClick");

                g.Click("btnLeave");
                g.Click("btnLeave");
                Assert.True(g.HasWindow("MainMenuUICtr"), g.Screen());
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void ShopSellsInEachTabAndRefusesWhatThePlayerCannotAfford()
        {
            using (Session s = Start(_P =>
            {
                _P["Diamond"] = 10;
                _P["Items"]["4004"] = JObject.Parse("{Tid: 4004, Num: 10}");
            }))
            {
                Game g = s.Game;
                g.Click("btnShop");
                var shop = g.Texts("ShopUICtr");
                Assert.Equal("8折", shop["TexSalePrice"]);
                Assert.Equal("10", shop["texLeftDiammon"]);
                g.Click("btnBuy");
                Assert.Equal(4, (int)s.Player("Diamond"));
                Assert.Equal(1, (int)s.Player("Items.202.Num"));
                Assert.Equal("4", g.Texts("ShopUICtr")["texLeftDiammon"]);

                g.Click("BtnCard");
                g.Click("btnBuy");
                Assert.Contains("TexInfo: 元宝不足", g.Passing);
                Assert.Equal(4, (int)s.Player("Diamond"));
                Assert.Null(s.Player("Items.10003"));

                g.Click("BtnHero");
                g.Click("btnBuy");
                Assert.Equal("阿紫", g.Texts("HeroShowUICtr")["texName"]);
                Assert.NotNull(s.Player("Heroes.4"));
                Assert.Null(s.Player("Items.4004"));
                g.Click("btnSure");
                g.Click("BtnDay");
                Assert.Contains("TexInfo: 暂未开放", g.Passing);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void SteleCardRisesAStarForItsSecretBooks()
        {
            using (Session s = Start(_P => _P["Items"]["10003"] = JObject.Parse("{Tid: 10003, Num: 2}")))
            {
                Game g = s.Game;
                g.Click("btnShiBei");
                g.Click("btn2");
                Assert.Equal("独孤九剑", g.Texts("GameShiBeiUICtr")["TexName"]);
                g.Click("ImgBg");
                Assert.Equal("2/2", g.Texts("BattleCardInfoUICtr")["TexSliderInfo"]);
                g.Click("btnUpgrade");
                Assert.Equal(2, (int)s.Player("Cards.3.Star"));
                Assert.Null(s.Player("Items.10003"));
                var info = g.Texts("BattleCardInfoUICtr");
                Assert.Equal("0/4", info["TexSliderInfo"]);
                Assert.Contains("造成7", info["TexInfo1"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void SteleResearchRefreshesStartsAndFinishesForItsBooks()
        {
            using (Session s = Start())
            {
                Game g = s.Game;
                g.Click("btnShiBei");
                g.Click("BtnTwo");
                Assert.Equal("今日参悟:0/9", g.Texts("GameShiBeiUICtr")["texTitle"]);
                g.Click("btnRefresh");
                g.Click("BtnOne");
                Assert.Equal(90, (int)s.Player("Diamond"));
                Assert.Equal(10001, (int)s.Player("Stele.3.Award.Tid"));

                g.Click("btnAuto");
                g.Click("btnStart");
                Assert.Equal(1, (int)s.Player("Stele.3.Status"));
                Assert.Equal(3, ((JArray)s.Player("Stele.3.HeroList")).Count);
                g.Click("btnFinsh");
                int price = int.Parse(Regex.Match(g.Texts("CommonSureUICtr")["texInfo"], @"花费(\d+)元宝").Groups[1].Value);
                g.Click("BtnOne");
                Assert.InRange(90 - (int)s.Player("Diamond"), price - 1, price + 1);
                Assert.Equal(15, (int)s.Player("Items.10001.Num"));
                Assert.Equal("拳脚秘籍", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                Assert.Equal("今日参悟:1/9", g.Texts("GameShiBeiUICtr")["texTitle"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void DailyTaskFinishedIsClaimedForItsTokens()
        {
            using (Session s = Start(_P => _P["Tasks"]["Task"][2]["Progress"] = 1))
            {
                Game g = s.Game;
                g.Click("btnTask");
                Assert.Contains("TexName: 修身养性", g.Screen());
                g.Click("btnGet");
                Assert.Equal(1, (int)s.Player("Tasks.Task[2].Status"));
                Assert.Equal(5 + 15, (int)s.Player("Items.1.Num"));
                Assert.Equal("江湖令", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                string screen = g.Screen();
                Assert.DoesNotContain("修身养性", screen);
                Assert.Contains("TexName: 未知悬赏", screen);
                Assert.Empty(g.Errors);
            }
        }
    }
}
