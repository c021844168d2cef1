/*
 * Each test starts a player on the main menu through Session.OnMainMenu, taps through the hero,
 * team, weapon and bag screens by button name, and checks the labels the client shows against
 * fields of the server save read by path with s.Player. Paths use dots for keys and [n] for
 * indexes, so "Items.4002.Num" is the count of item 4002 and "Teams[0].HeroIds" the first team's
 * hero list. An item spent to nothing disappears from the save, which is why several checks expect
 * null instead of zero.
 */
using System;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JiangHu.Tests
{
    /// <summary>Heroes, meridians, stories, team, weapons and the bag, each from the main menu of a player past the guide.</summary>
    public class HeroTests
    {
        [Fact]
        public void HeroListOpensTheDetailOfTwoHeroesWithInfoAndCards()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnHero");
                Assert.Equal("3/5", g.Texts("AllHeroUICtr")["texHeroCount"]);
                g.Click("郭靖");
                var info = g.Texts("GameHeroInfoUICtr");
                // A tuple compares name, hp and talent at once, so a failure shows all three.
                Assert.Equal(("郭靖", "25", "豪侠怒气+1，气血+5"), (info["TexHeroName"], info["TexHp"], info["texTalentDesc"]));
                g.Click("BtnCard");
                Assert.Equal("降龙十八掌", g.Texts("GameHeroInfoUICtr")["TexName"]);
                // Which hero btnNext shows is not fixed, so the expected card and hp are chosen
                // from the name the info page then shows.
                g.Click("btnNext");
                string card = g.Texts("GameHeroInfoUICtr")["TexName"];
                g.Click("BtnInfo");
                info = g.Texts("GameHeroInfoUICtr");
                string next = info["TexHeroName"] == "令狐冲" ? "独孤九剑 20" : "打狗棒法 18";
                Assert.Equal(next, card + " " + info["TexHp"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void StarUpgradeSpendsShardsThenTheClientRefusesWhenShort()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnHero");
                g.Click("郭靖");
                g.Click("imgBigInfo");
                // Shards 25 against 20 needed: the upgrade leaves 25 − 20 = 5 and star 2, hp
                // becomes 40, and the next star needs 40, hence 5/40.
                Assert.Equal("25/20", g.Texts("HeroUpgradeUICtr")["texSliderInfo"]);
                g.Click("btnUpgrade");
                Assert.Equal((2, 5), ((int)s.Player("Heroes.2.Star"), (int)s.Player("Items.4002.Num")));
                Assert.Equal("40", g.Texts("GameHeroInfoUICtr")["TexHp"]);
                g.Click("imgBigInfo");
                Assert.Equal("5/40", g.Texts("HeroUpgradeUICtr")["texSliderInfo"]);
                g.Click("btnUpgrade");
                // Short of shards, the client refuses on its own: the message passes and the saved
                // star stays 2.
                Assert.Contains("TexInfo: 武魂不足，无法突破", g.Passing);
                Assert.Equal(2, (int)s.Player("Heroes.2.Star"));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void MeridianMaterialIsCraftedThenTheNodeOpens()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnHero");
                g.Click("令狐冲");
                g.Click("BtnMai");
                g.Click("会阴");
                // No material yet (0/1); its recipe has 5 of the 3 ingredients it needs, so
                // crafting leaves 5 − 3 = 2 of item 1 and makes one item 4.
                Assert.Equal(("0/1", "经脉丹"), (g.Texts("MeridianOpenUICtr")["TexCount"], g.Texts("MeridianOpenUICtr")["n1"]));
                g.Click("m1/imgBg");
                Assert.Equal(("5/3", "经脉丹"), (g.Texts("MeridianOpenUICtr")["TexCount"], g.Texts("MeridianOpenUICtr")["texFormulaName"]));
                g.Click("btnSureFormula");
                Assert.Equal((2, 1), ((int)s.Player("Items.1.Num"), (int)s.Player("Items.4.Num")));
                g.Click("btnMeridianClick");
                Assert.Equal("1/1", g.Texts("MeridianOpenUICtr")["TexCount"]);
                g.Click("btnSure");
                Assert.Contains("TexInfo: 打通经脉成功", g.Passing);
                // The node spends the only crafted item, so Items.4 is gone rather than zero, and
                // hp stays at 25.
                Assert.Equal(1, (int)s.Player("Heroes.1.Meridian"));
                Assert.Null(s.Player("Items.4"));
                g.Click("BtnInfo");
                Assert.Equal("25", g.Texts("GameHeroInfoUICtr")["TexHp"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void FinishedStoryGivesItsRewardOnce()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnHero");
                g.Click("令狐冲");
                g.Click("BtnStory");
                Assert.Equal("1/3", g.Texts("GameHeroInfoUICtr")["texProgress"]);
                g.Click("btnGet");
                // Fetch becomes 1 and the reward lands in item 4001; btnGet then disappears so the
                // reward cannot be claimed twice.
                Assert.Equal((1, 5), ((int)s.Player("StoryInfo.1.Fetch"), (int)s.Player("Items.4001.Num")));
                Assert.Equal("令狐冲魂魄", g.Texts("GetNormalRewardUICtr")["texGoodName"]);
                Assert.DoesNotContain("[btnGet]", g.Screen());
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void TeamSwapsAHeroAndItsWeapon()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnArmy");
                // Emptying the third slot and putting hero 3 in the second turns the team into
                // [1,3,0], with 0 for the empty slot.
                g.Click("head3/btnHead");
                g.Click("下阵");
                g.Click("head2/btnHead");
                g.Click("替换");
                g.Click("黄蓉");
                Assert.Equal("[1,3,0]", s.Player("Teams[0].HeroIds").ToString(Newtonsoft.Json.Formatting.None));
                Assert.Contains("TexName: 打狗棒法", g.Screen());
                Assert.DoesNotContain("TexName: 降龙十八掌", g.Screen());
                Assert.Equal(("3", "3"), (g.Texts("GameArmyUICtr")["texAtk"], g.Texts("GameArmyUICtr")["texPower"]));
                g.Click("head2/btnWeapon");
                g.Click("倚天剑");
                // Weapon 1 on hero 3 raises attack from 3 to 4; taking it off sets WeaponId back
                // to 0 and attack to 3.
                Assert.Equal((1, "4"), ((int)s.Player("Heroes.3.WeaponId"), g.Texts("GameArmyUICtr")["texAtk"]));
                g.Click("head2/btnWeapon");
                g.Click("卸下");
                Assert.Equal((0, "3"), ((int)s.Player("Heroes.3.WeaponId"), g.Texts("GameArmyUICtr")["texAtk"]));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void WeaponIsUpgradedRepairedAndEquippedOnAHero()
        {
            // Durability starts at 4 of 10 so the repair has something to restore.
            using (Session s = Session.OnMainMenu(p => p["Weapons"]["1"]["Durability"] = 4))
            {
                Game g = s.Game;
                g.Click("btnChange");
                g.Click("btnWeapon");
                Assert.Equal("耐久度:4/10", g.Texts("GameWeaponUICtr")["TexPower"]);
                g.Click("倚天剑");
                Assert.Equal(("Lv.1", "升星"), (g.Texts("GameWeaponInfoUICtr")["TexStar"], g.Texts("GameWeaponInfoUICtr")["texSure"]));
                g.Click("btnSure");
                // Starring up spends all of item 201 and leaves 5 of item 301; the count label
                // then reads 5/20.
                Assert.Equal((2, 5), ((int)s.Player("Weapons.1.Star"), (int)s.Player("Items.301.Num")));
                Assert.Null(s.Player("Items.201"));
                Assert.Equal(("Lv.2", "5/20"), (g.Texts("GameWeaponInfoUICtr")["TexStar"], g.Texts("GameWeaponInfoUICtr")["TexCount"]));
                g.Click("btnFixup");
                Assert.Equal("修复", g.Texts("GameWeaponInfoUICtr")["texSure"]);
                g.Click("btnSure");
                // The repair brings durability to the full 10 and uses the remaining item 301.
                Assert.Equal(10, (int)s.Player("Weapons.1.Durability"));
                Assert.Null(s.Player("Items.301"));
                // Each QMask(Clone) click backs out of one window; the weapon list is then
                // reopened to see the repaired durability.
                g.Click("QMask(Clone)");
                g.Click("QMask(Clone)");
                g.Click("btnWeapon");
                Assert.Equal("耐久度:10/10", g.Texts("GameWeaponUICtr")["TexPower"]);
                g.Click("QMask(Clone)");
                g.Click("btnHero");
                g.Click("令狐冲");
                g.Click("btnWeapon");
                g.Click("倚天剑");
                // Weapon 1 is now on hero 1, whose attack reads 3.
                Assert.Equal((1, "3"), ((int)s.Player("Heroes.1.WeaponId"), g.Texts("GameHeroInfoUICtr")["TexAtk"]));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void BagTabsShowTheGoodsAndUsingAnItemGivesItsEffect()
        {
            using (Session s = Session.OnMainMenu())
            {
                Game g = s.Game;
                g.Click("btnBag");
                Assert.Equal(("体力丹", "3"), (g.Texts("GamePageUICtr")["TexOne"], g.Texts("GamePageUICtr")["TexCount"]));
                g.Click("btnUse");
                // Using one of the three items leaves 2 and sets Ap to 30; the tab's count label
                // follows.
                Assert.Equal((2, 30), ((int)s.Player("Items.2.Num"), (int)s.Player("Ap.Num")));
                Assert.Equal("2", g.Texts("GamePageUICtr")["TexCount"]);
                g.Click("BtnHero");
                Assert.Equal("郭靖魂魄", g.Texts("GamePageUICtr")["TexOne"]);
                g.Click("BtnAre");
                Assert.Equal("倚天剑碎片", g.Texts("GamePageUICtr")["TexOne"]);
                Assert.Empty(g.Errors);
            }
        }
    }
}
