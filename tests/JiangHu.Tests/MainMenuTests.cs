using Xunit;

namespace JiangHu.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public void EscapeTwiceWithinASecondQuits()
        {
            using (Session s = new Session())
            {
                Game g = s.Game;
                g.CreatePlayer("李白");
                Assert.True(g.HasWindow("MainMenuUICtr"), g.Screen());
                g.Key("Escape");
                g.Wait(2f);
                g.Key("Escape");
                g.Step(2);
                Assert.False(g.QuitRequested);
                g.Wait(0.5f);
                g.Key("Escape");
                g.Step(2);
                Assert.True(g.QuitRequested);
            }
        }

        [Fact]
        public void ServerLostShowsReconnectAndReconnectingReturnsToTheGame()
        {
            using (Session s = new Session())
            {
                Game g = s.Game;
                g.CreatePlayer("李白");
                s.Server.Stop();
                g.Idle();
                Assert.Equal("与服务断开连接，请重新登录", g.Texts("CommonSureUICtr")["texInfo"]);
                s.Server.Start();
                g.Click("BtnOne");
                Assert.True(g.HasWindow("MainMenuUICtr"), g.Screen());
                Assert.Equal("李白", g.Texts("MainMenuUICtr")["TexName"]);
                Assert.False(g.HasWindow("CommonSureUICtr"));
                Assert.Empty(g.Errors);
            }
        }
    }
}
