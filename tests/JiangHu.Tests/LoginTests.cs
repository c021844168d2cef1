using System.IO;
using Xunit;

namespace JiangHu.Tests
{
    public class LoginTests
    {
        [Fact]
        public void NewPlayerIsNamedWithTheClientsChecksThenReachesMainMenu()
        {
            using (Session s = new Session())
            {
                Game g = s.Game;
                g.Idle();
                g.Type("InputUserName", "u1");
                g.Type("Inputpwd", "pw9");
                g.Click("BtnLogin");
                g.Click("BtnCreat");
                Assert.Contains("TexInfo: 请输入名字", g.Passing);
                g.Type("InputName", "傻逼");
                g.Click("BtnCreat");
                Assert.Contains("TexInfo: 名字不合法，请重新输入", g.Passing);
                Assert.Equal("", (string)s.Player("Name"));

                g.Type("InputName", "李白");
                g.Click("BtnCreat");
                Assert.Equal("李白", (string)s.Player("Name"));
                var menu = g.Texts("MainMenuUICtr");
                Assert.Equal("李白", menu["TexName"]);
                Assert.Equal("X" + (int)s.Player("Ap.Num"), menu["TexPower"]);
                Assert.Equal(((int)s.Player("Diamond")).ToString(), menu["TexDammon"]);
                Assert.StartsWith("VIP", menu["texVip"]);
                // the login is remembered for the next start, without its password
                string saved = File.ReadAllText(Path.Combine(g.PersistentPath, "customInfo.txt"));
                Assert.Contains("\"preUserName\":\"u1\"", saved);
                Assert.DoesNotContain("pw9", saved);
                Assert.Empty(g.Errors);
            }
        }
    }
}
