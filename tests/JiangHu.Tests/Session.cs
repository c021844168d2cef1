using System;
using JiangHuServer;

namespace JiangHu.Tests
{
    /// <summary>The stand-in server started in this process, and the game started against it.</summary>
    public sealed class Session : IDisposable
    {
        public readonly GameServer Server = new GameServer();
        public readonly Game Game;

        public Session()
        {
            // The server starts before the game, which needs it at start-up or fails to download.
            Server.Start();
            Game = new Game();
        }

        /// <summary>
        /// A session whose player the server's save marks past the new-player guide ("high", QGuideManager.Init), changed by
        /// _Setup before logging in.
        /// </summary>
        public static Session PastGuide(Action<Newtonsoft.Json.Linq.JObject> _Setup = null)
        {
            Session s = new Session();
            // The save is changed under the server's lock, before the game logs in and reads it.
            lock (s.Server.Player)
            {
                s.Server.Player["Guide"] = "high";
                // _Setup runs after Guide is set, so it may change Guide too.
                _Setup?.Invoke(s.Server.Player);
            }
            return s;
        }

        /// <summary>PastGuide, then the player 李白 created as a new user does; on the main menu.</summary>
        public static Session OnMainMenu(Action<Newtonsoft.Json.Linq.JObject> _Setup = null)
        {
            Session s = PastGuide(_Setup);
            s.Game.CreatePlayer("李白");
            return s;
        }

        /// <summary>A copy of a value of the server's player, read under the server's lock.</summary>
        public Newtonsoft.Json.Linq.JToken Player(string _Path)
        {
            lock (Server.Player)
            {
                // The clone stays fixed after the lock is released while the server goes on
                // changing the save. A path that matches nothing gives null.
                return Server.Player.SelectToken(_Path)?.DeepClone();
            }
        }

        public void Dispose()
        {
            Game.Dispose();
            Server.Stop();
        }
    }
}
