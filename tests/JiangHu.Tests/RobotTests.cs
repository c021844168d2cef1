/*
 * Covers robot mode: the main screen and its energy, the gundam's props, pilot and equips, and the
 * explore, expedition, arena and lost fights. Every test enters through Robot, whose setup
 * delegate edits the player JObject before the game starts; Equip and Props build the pieces those
 * delegates write. Each test then taps through the screens and checks labels against the server
 * save read by path, where an item spent to nothing is null rather than zero.
 */
using System;
using System.Linq;
using Newtonsoft.Json.Linq;
using Xunit;

namespace JiangHu.Tests
{
    public class RobotTests
    {
        /// <summary>
        /// A new player in robot mode. 战姬 opens only for a skipped guide (QGuideHelp.GetIsOpen: isHigh; nothing opens
        /// Tutorial_Anim), so the save's Guide is "high"; the announcement that greets such a player is closed first.
        /// </summary>
        static Session Robot(Action<JObject> _Setup = null)
        {
            Session s = Session.OnMainMenu(_Setup);
            Game g = s.Game;
            g.Click("QMask(Clone)");
            g.Click("btnChange");
            g.Click("btnAnim");
            return s;
        }

        static JObject Equip(int _Id)
        {
            // Id 0 marks an empty slot: one setup fills the equip list with Equip(0), and a
            // taken-off equip leaves 0 behind.
            return new JObject { ["EquipId"] = _Id, ["Quality"] = 1, ["AddOnProp"] = new JArray(), ["Lock"] = 0 };
        }

        /// <summary>The main gundam's props (eRobotProperty order): hp and attack that win a fight, or a single hp that loses it.</summary>
        static void Props(JObject _Player, bool _Strong)
        {
            // Twelve values; the weak build has hp 1 at index 0, shown as 0/1 after it falls. One
            // test sets index 3 to 90, above the 80 at index 4.
            _Player["Gundam"][0]["Prop"] = _Strong ? new JArray(900, 50, 0, 60, 80, 10, 99, 5, 0, 5, 5, 5) : new JArray(1, 50, 0, 1, 1, 10, 90, 5, 0, 5, 5, 5);
        }

        [Fact]
        public void RobotModeShowsTheGundamAndItsEnergyThenLeaves()
        {
            // the 黑火 spent long ago has come back by the login
            using (Session s = Robot(p => p["Energy"]["Num"] = 0))
            {
                Game g = s.Game;
                Assert.True(g.HasWindow("RobotBgUICtr"), g.Screen());
                var main = g.Texts("RobotMainUICtr");
                Assert.Equal("26", main["texPower"]);
                Assert.Equal("0/6", main["texMain"]);
                Assert.Equal("20/20", main["texAp"]);
                g.Click("btnExplore");
                // One explore costs one point: 20 − 1 = 19 in the save and on the label, and the
                // recovery countdown starts.
                Assert.Equal(19, (int)s.Player("Energy.Num"));
                Assert.Equal("19/20", g.Texts("RobotMainUICtr")["texAp"]);
                Assert.StartsWith("黑火:04:", g.Texts("RobotMainUICtr")["texApDesc"]);
                // its recovery time passed: the point comes back at the client's next server-time request (each minute)
                lock (s.Server.Player)
                {
                    // Moving LastTime back five minutes makes the point due; the edit is made
                    // under a lock on the save object so it does not interleave with other code
                    // locking it.
                    s.Server.Player["Energy"]["LastTime"] = (long)s.Server.Player["Energy"]["LastTime"] - 5 * 60;
                }
                // 61 seconds is 3660 frames, just over the minute between server-time requests, so
                // one request goes out; Idle lets its answer settle.
                g.Wait(61);
                g.Idle();
                Assert.Equal("20/20", g.Texts("RobotMainUICtr")["texAp"]);
                g.Click("btnClose");
                Assert.True(g.HasWindow("MainMenuUICtr"), g.Screen());
                Assert.False(g.HasWindow("RobotMainUICtr"));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void GundamShowsItsPropsSeatsAPilotAndTakesOnAnEquip()
        {
            // Puts equip 3 in bag slot 0 before the game starts.
            using (Session s = Robot(p => p["Equips"]["SlotList"]["0"] = Equip(3)))
            {
                Game g = s.Game;
                g.Click("btnGundam");
                var props = g.Texts("GundamUICtr");
                Assert.Equal("木牛", props["texName"]);
                Assert.Equal("200", props["texHpNum"]);
                Assert.Equal("10-15", props["texAtkNum"]);
                Assert.Equal("5", props["texDefNum"]);
                g.Click("BtnTwo");
                g.Click("imgAdd");
                g.Click("HeroItem(Clone)");
                // The pilot's id is read back from the save and must name one of the player's
                // heroes.
                int pilot = (int)s.Player("Gundam[0].Hero2[0]");
                Assert.NotNull(s.Player("Heroes." + pilot));
                g.Click("BtnThree");
                g.Click("btnAdd");
                Assert.Equal("装甲系统", g.Texts("RobotEquipSelectUICtr")["TexTitle"]);
                g.Click("imgBg");
                // The equip moves from bag slot 0 to the gundam's equip index 10 and leaves the
                // bag; defence goes from 5 to 14.
                Assert.Equal(3, (int)s.Player("Gundam[0].Equip[10].EquipId"));
                Assert.Null(s.Player("Equips.SlotList.0"));
                g.Click("BtnOne");
                Assert.Equal("14", g.Texts("GundamUICtr")["texDefNum"]);
                g.Click("btnClose");
                Assert.Equal("1", g.Texts("RobotMainUICtr")["texMinor"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void EquipIsLevelledRefinedTakenOffAndDecomposed()
        {
            using (Session s = Robot(p =>
            {
                // Eleven equip slots, all empty but index 10, which holds equip 3.
                p["Gundam"][0]["Equip"] = new JArray(Enumerable.Range(0, 11).Select(i => Equip(i == 10 ? 3 : 0)));
                // Twenty of item 30001 to pay for levelling and one item 30004 for a single
                // refine.
                p["Items"]["30001"] = new JObject { ["Tid"] = 30001, ["Num"] = 20 };
                p["Items"]["30004"] = new JObject { ["Tid"] = 30004, ["Num"] = 1 };
            }))
            {
                Game g = s.Game;
                g.Click("btnGundam");
                g.Click("BtnThree");
                g.Click("btnAdd");
                var info = g.Texts("RobotEquipInfoUICtr");
                Assert.Equal("玄铁甲Lv1", info["texName"]);
                // 20/10 is held over needed; levelling leaves 20 − 10 = 10, and the next level
                // needs 15.
                Assert.Equal("20/10", info["texUpgradePrice"]);
                g.Click("btnUpgrade");
                Assert.Equal(2, (int)s.Player("Gundam[0].EquipLevel[10]"));
                Assert.Equal("10/15", g.Texts("RobotEquipInfoUICtr")["texUpgradePrice"]);
                g.Click("btnChangeInfo");
                // The refine spends the only 30004 and adds exactly one add-on prop.
                Assert.Null(s.Player("Items.30004"));
                Assert.Single(s.Player("Gundam[0].Equip[10].AddOnProp"));
                Assert.NotEqual("", g.Texts("RobotEquipInfoUICtr")["texAdd"]);
                g.Click("btnCancle");
                // Taking off empties index 10 back to 0 and returns equip 3 to bag slot 0.
                Assert.Equal(0, (int)s.Player("Gundam[0].Equip[10].EquipId"));
                Assert.Equal(3, (int)s.Player("Equips.SlotList.0.EquipId"));
                g.Click("btnClose");
                g.Click("btnBank");
                g.Click("Btn3");
                Assert.Equal("玄铁甲Lv1", g.Texts("RobotPageUICtr")["texName"]);
                g.Click("btnDecompose");
                g.Click("BtnOne");
                Assert.Null(s.Player("Equips.SlotList.0"));
                // Decomposing adds 2 to the 10 left after levelling: 12.
                Assert.Equal(12, (int)s.Player("Items.30001.Num"));
                Assert.Contains("texGoodName: 熔炼石", g.Screen());
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void ExploreFindsAGundamToTakeThenAFightPlayedBackToItsAwards()
        {
            // A refine may lift the min attack over the max: the fight draws between the two.
            using (Session s = Robot(p => { p["Energy"]["RecoveryTime"] = 0; Props(p, true); p["Gundam"][0]["Prop"][3] = 90; }))
            {
                Game g = s.Game;
                g.Click("btnExplore");
                // Event type 2 offers a gundam: taking it adds Id 2 to the list and clears
                // Explore.
                Assert.Equal(2, (int)s.Player("Explore.EventType"));
                g.Click("btnLeftInfo");
                Assert.Equal(new[] { 1, 2 }, s.Player("Gundam").Select(x => (int)x["Id"]));
                Assert.Equal(JTokenType.Null, s.Player("Explore").Type);
                g.Click("btnExplore");
                // Event type 1 is a fight; the played-back damage shows as passing lines starting
                // with a minus.
                Assert.Equal(1, (int)s.Player("Explore.EventType"));
                g.Click("btnNowInfo");
                Assert.Contains(g.Passing, l => l.StartsWith("wordInfo: -"));
                var hp = g.Screen().Split('\n').Where(l => l.StartsWith("  texHp: ")).ToList();
                // Of the two hp labels on screen, only the second is at zero.
                Assert.False(hp[0].StartsWith("  texHp: 0/"));
                Assert.StartsWith("  texHp: 0/", hp[1]);
                // The win pays 2 of item 30001 and 10 gundam exp.
                Assert.Equal("2", g.Texts("RobotWinUICtr")["TexCount"]);
                Assert.Equal(2, (int)s.Player("Items.30001.Num"));
                Assert.Equal(10, (int)s.Player("Gundam[0].Exp"));
                g.Click("BtnSure");
                Assert.True(g.HasWindow("RobotMainUICtr"), g.Screen());
                Assert.False(g.HasWindow("RobotBattlingUICtr"));
                Assert.Equal("18/20", g.Texts("RobotMainUICtr")["texAp"]);
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void ExpeditionFightsOpensABoxResetsAndTheShopsSell()
        {
            using (Session s = Robot(p =>
            {
                Props(p, true);
                p["Items"]["30002"] = new JObject { ["Tid"] = 30002, ["Num"] = 300 };
                p["Items"]["30003"] = new JObject { ["Tid"] = 30003, ["Num"] = 350 };
            }))
            {
                Game g = s.Game;
                g.Click("btnExpedition");
                g.Click("btnLeftInfo");
                Assert.Equal(12, s.Player("Expedition.Enemy").Count());
                // An out-of-order click must not show the refusal message.
                g.Click("enemy2");
                Assert.DoesNotContain("TexInfo: 请先挑战当前的对手", g.Passing);
                foreach (string enemy in new[] { "enemy1", "enemy2", "enemy3" })
                {
                    g.Click(enemy);
                    Assert.True(g.HasWindow("RobotWinUICtr"), g.Screen());
                    g.Click("BtnSure");
                }
                // The three beaten enemies have status 2 and the fourth, next in line, status 1.
                Assert.Equal(new[] { 2, 2, 2, 1 }, s.Player("Expedition.Enemy").Take(4).Select(e => (int)e["Status"]));
                g.Click("box1");
                // box1 adds 50 of item 30003, 350 + 50 = 400, and marks its award as fetched.
                Assert.Equal(400, (int)s.Player("Items.30003.Num"));
                Assert.Equal(1, (int)s.Player("Expedition.AwardFetch[0]"));
                g.Click("QMask(Clone)");
                g.Click("btnRefresh");
                // The only reset is spent: ResetNum 0, the first enemy back to status 1 and the
                // button gone.
                Assert.Equal(0, (int)s.Player("Expedition.ResetNum"));
                Assert.Equal(1, (int)s.Player("Expedition.Enemy[0].Status"));
                Assert.DoesNotContain("[btnRefresh]", g.Screen());
                g.Click("btnShop");
                // Each shop's price equals the whole stock of its currency item, 300 of 30002 and
                // then the 400 of 30003, so each purchase removes that item and adds one equip.
                Assert.Equal("300", g.Texts("RobotShopUICtr")["texPriceNum"]);
                g.Click("btnBuy");
                Assert.Null(s.Player("Items.30002"));
                Assert.Equal(1, (int)s.Player("Equips.SlotList.0.EquipId"));
                Assert.Equal("0", g.Texts("RobotShopUICtr")["texPriceNum"]);
                g.Click("QMask(Clone)");
                g.Click("BtnTwo");
                Assert.Equal("400", g.Texts("RobotShopUICtr")["texPriceNum"]);
                g.Click("btnBuy");
                Assert.Null(s.Player("Items.30003"));
                Assert.Equal(2, (int)s.Player("Equips.SlotList.1.EquipId"));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void ArenaListsOpponentsAWinTakesTheRankAndIsRecorded()
        {
            using (Session s = Robot(p => Props(p, true)))
            {
                Game g = s.Game;
                g.Click("btnSports");
                g.Click("btnLeftInfo");
                var sports = g.Texts("RobotSportsUICtr");
                // Rank 20 with five tries; the listed opponent is rank 19.
                Assert.Equal("排名：20", sports["texRank"]);
                Assert.Equal("5/5", sports["texArenaNum"]);
                Assert.Contains("texOrder: 排名：19", g.Screen());
                g.Click("btnSure");
                Assert.True(g.HasWindow("RobotWinUICtr"), g.Screen());
                g.Click("BtnSure");
                // The win takes rank 19 and spends one try; the record names the opponent saved in
                // Replay[0], and 10 of item 30002 is paid.
                Assert.Equal("排名：19", g.Texts("RobotSportsUICtr")["texRank"]);
                Assert.Equal("4/5", g.Texts("RobotSportsUICtr")["texArenaNum"]);
                var record = g.Texts("RobotRecordUICtr");
                Assert.Equal((string)s.Player("Replay[0].EnemyName"), record["texName"]);
                Assert.Equal("胜利", record["texResult"]);
                Assert.Equal(10, (int)s.Player("Items.30002.Num"));
                Assert.Empty(g.Errors);
            }
        }

        [Fact]
        public void PlaybackOfALostFightShowsTheFallenGundamThenTheLoss()
        {
            // one 黑火 spent (the next event is a fight, ExploreReq) and no recovery, so no countdown runs on screen
            using (Session s = Robot(p => { p["Energy"]["Num"] = 19; p["Energy"]["RecoveryTime"] = 0; Props(p, false); }))
            {
                Game g = s.Game;
                g.Click("btnExplore");
                g.Click("btnLeftInfo");
                // The weak build's hp of 1 shows 0/1 after it falls; a loss pays no item and no
                // exp.
                Assert.Equal("0/1", g.Texts("RobotBattlingUICtr")["texHp"]);
                Assert.True(g.HasWindow("RobotLoserUICtr"), g.Screen());
                Assert.False(g.HasWindow("RobotWinUICtr"));
                Assert.Null(s.Player("Items.30001"));
                Assert.Equal(0, (int)s.Player("Gundam[0].Exp"));
                g.Click("BtnSure");
                Assert.True(g.HasWindow("RobotMainUICtr"), g.Screen());
                Assert.Empty(g.Errors);
            }
        }
    }
}
