/*
 * Covers the main menu's quit and reconnect behaviour. The quit test runs host.dll as its own
 * dotnet process against an in-process GameServer and feeds it commands on standard input; the
 * reconnect test stops and restarts the Session's server under a running Game.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using JiangHuServer;
using Xunit;

namespace JiangHu.Tests
{
    public class MainMenuTests
    {
        [Fact]
        public async System.Threading.Tasks.Task EscapeTwiceWithinASecondQuitsTheHost()
        {
            // as a player of the host presses it: twice a command apart (over a second), then twice in one command
            GameServer server = new GameServer();
            server.Start();
            string dir = Path.Combine(Path.GetTempPath(), "JiangHuTest", Guid.NewGuid().ToString("N"));
            // The host takes its data directory as its argument; UTF-8 without a byte order mark
            // keeps the Chinese name intact and the first command clean.
            ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "host.dll") + " " + dir)
            {
                RedirectStandardInput = true, RedirectStandardOutput = true, StandardInputEncoding = new UTF8Encoding(false)
            };
            using (Process host = Process.Start(start))
            {
                host.StandardInput.Write("type InputUserName me\ntype Inputpwd 1\nclick BtnLogin\ntype InputName 李白\nclick BtnCreat\n"
                    + "key Escape\nkey Escape\nshow\nkey Escape Escape\n");
                host.StandardInput.Flush();
                // Output is read asynchronously before waiting, so a full output pipe cannot stall
                // the host while WaitForExit runs.
                System.Threading.Tasks.Task<string> read = host.StandardOutput.ReadToEndAsync();
                bool quit = host.WaitForExit(60000);
                if (!quit) host.Kill();
                server.Stop();
                string output = await read;
                try { Directory.Delete(dir, true); } catch (IOException) { }
                Assert.True(quit, output);
                // Splitting yields one more piece than there are separators, hence the minus one.
                Assert.Equal(10, output.Split("----\n").Length - 1);
                Assert.Contains("双击退出游戏", output);
            }
        }

        [Fact]
        public void ServerLostShowsReconnectAndReconnectingReturnsToTheGame()
        {
            using (Session s = new Session())
            {
                Game g = s.Game;
                g.CreatePlayer("李白");
                // Idle lets the client notice the lost server; it is started again before BtnOne
                // so the reconnect succeeds.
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
