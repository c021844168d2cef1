/*
 * Start-up is tested twice: with the in-process server started, the game must reach the login
 * screen and leave a bundle file under its persistent path; with no server, it must end on the
 * download-failed dialog. Neither run may log errors.
 */
using System.IO;
using JiangHuServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace JiangHu.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartCopiesBundlesAndShowsLoginScreen()
        {
            GameServer server = new GameServer();
            server.Start();
            try
            {
                using (Game game = new Game())
                {
                    game.Idle();
                    // Screen() is passed as the failure message, so a failed check reports what
                    // was showing.
                    Assert.True(game.HasWindow("LoginUICtr"), game.Screen());
                    Assert.Equal("资源版本:v.1.1", game.Texts("LoginUICtr")["texResVersion"]);
                    Assert.True(File.Exists(Path.Combine(game.PersistentPath, "Android", "unlesslogin", "tpl")));
                    Assert.Empty(game.Errors);
                }
            }
            finally
            {
                // Stopping in finally still stops the server when an assertion throws.
                server.Stop();
            }
        }

        [Fact]
        public void ServerDownEndsInDownloadFailedDialog()
        {
            // No GameServer is started here.
            using (Game game = new Game())
            {
                game.Idle();
                Assert.Equal("下载资源文件失败，请重新下载", game.Texts("DownApp")["TexDesc"]);
                Assert.False(game.HasWindow("LoginUICtr"));
                Assert.Empty(game.Errors);
            }
        }
    }
}
