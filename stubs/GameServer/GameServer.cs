// Stands in for the JiangHu game server: one player kept in memory, HTTP on 127.0.0.1:38080, the TCP game protocol on 127.0.0.1:38081.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    /// <summary>
    /// The stand-in game server. A new server loads the player from player.json (beside this file in the repo) and keeps
    /// it across Stop() and Start(), as a restarted server keeps its save. Requests are handled one at a time under lock (Player).
    /// </summary>
    public partial class GameServer
    {
        public const string Host = "127.0.0.1";
        public const int HttpPort = 38080;
        public const int TcpPort = 38081;

        /// <summary>The one player, in the shape of the client's JsonPlayerModel.</summary>
        public JObject Player { get; private set; }

        /// <summary>The repo root: the folder holding JiangHu.sln.</summary>
        public string RepoRoot { get; private set; }

        HttpListener http;
        TcpListener tcp;
        Thread httpThread;
        Thread tcpThread;
        TcpClient client;
        readonly object clientLock = new object();
        volatile bool running;

        public GameServer()
        {
            RepoRoot = FindRepoRoot();
            InitHandlers();
            Player = LoadJson<JObject>("player.json");
        }

        /// <summary>Folder of the server's data files (player.json, announcements.json).</summary>
        public string DataDir
        {
            get { return Path.Combine(RepoRoot, "stubs", "GameServer"); }
        }

        public void Start()
        {
            if (running)
            {
                return;
            }
            http = new HttpListener();
            http.Prefixes.Add("http://" + Host + ":" + HttpPort + "/");
            http.Start();

            tcp = new TcpListener(IPAddress.Parse(Host), TcpPort);
            tcp.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            tcp.Start();

            running = true;
            httpThread = new Thread(HttpLoop) { IsBackground = true, Name = "GameServer.Http" };
            tcpThread = new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.Tcp" };
            httpThread.Start();
            tcpThread.Start();
            Log("listening: http://" + Host + ":" + HttpPort + "/ and tcp " + Host + ":" + TcpPort);
        }

        public void Stop()
        {
            if (!running)
            {
                return;
            }
            running = false;
            http.Close();
            tcp.Stop();
            lock (clientLock)
            {
                if (client != null)
                {
                    client.Close();
                    client = null;
                }
            }
            httpThread.Join();
            tcpThread.Join();
            Log("stopped");
        }

        static string FindRepoRoot()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
            {
                DirectoryInfo dir = new DirectoryInfo(start);
                while (dir != null)
                {
                    if (File.Exists(Path.Combine(dir.FullName, "JiangHu.sln")))
                    {
                        return dir.FullName;
                    }
                    dir = dir.Parent;
                }
            }
            throw new DirectoryNotFoundException("no folder holding JiangHu.sln above " + AppContext.BaseDirectory);
        }

        T LoadJson<T>(string _Name) where T : JToken
        {
            JsonLoadSettings settings = new JsonLoadSettings { CommentHandling = CommentHandling.Ignore };
            return (T)JToken.Parse(File.ReadAllText(Path.Combine(DataDir, _Name)), settings);
        }

        static void Log(string _Text)
        {
            Console.WriteLine("[GameServer] " + _Text);
        }

        static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        #region HTTP

        void HttpLoop()
        {
            while (running)
            {
                HttpListenerContext context;
                try
                {
                    context = http.GetContext();
                }
                catch (Exception)
                {
                    break;
                }
                try
                {
                    Serve(context);
                }
                catch (Exception e)
                {
                    Log("http error on " + context.Request.Url + ": " + e.Message);
                    context.Response.StatusCode = 500;
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        void Serve(HttpListenerContext _Context)
        {
            string path = Uri.UnescapeDataString(_Context.Request.Url.AbsolutePath);
            string[] parts = path.Trim('/').Split('/');
            byte[] body = null;
            string type = "application/json; charset=utf-8";

            if (_Context.Request.HttpMethod == "GET")
            {
                if (parts.Length == 1 && parts[0] == "getServerList")
                {
                    body = Encoding.UTF8.GetBytes(ServerList());
                }
                else if (parts.Length == 2 && parts[0] == "getAnnouncement")
                {
                    string text = Announcement(parts[1]);
                    body = text == null ? null : Encoding.UTF8.GetBytes(text);
                }
                else if (3 <= parts.Length && parts[0] == "AssetBundles")
                {
                    body = StreamingFile(string.Join("/", parts, 2, parts.Length - 2));
                    type = "application/octet-stream";
                }
            }

            if (body == null)
            {
                Log("http 404: " + path);
                _Context.Response.StatusCode = 404;
                return;
            }
            _Context.Response.StatusCode = 200;
            _Context.Response.ContentType = type;
            _Context.Response.ContentLength64 = body.Length;
            _Context.Response.OutputStream.Write(body, 0, body.Length);
        }

        /// <summary>getServerList: this machine as server 1 (JsonServerInfo's fields).</summary>
        string ServerList()
        {
            JObject server = new JObject
            {
                ["Id"] = 1,
                ["Ip"] = Host,
                ["DoMain"] = Host,
                ["TcpPort"] = TcpPort.ToString(),
                ["Name"] = "江湖一区",
                ["Status"] = 1
            };
            JObject result = new JObject { ["serverList"] = new JArray(server) };
            return result.ToString(Formatting.None);
        }

        /// <summary>
        /// getAnnouncement/&lt;serverId&gt;: {"announcement": "&lt;ActivityInfo as JSON text&gt;"}
        /// (ActivityUICtr reads the value as text and parses it again); null when the server has none.
        /// </summary>
        string Announcement(string _ServerId)
        {
            foreach (JToken info in LoadJson<JArray>("announcements.json"))
            {
                if ((string)info["ServerId"] == _ServerId)
                {
                    JObject result = new JObject { ["announcement"] = info.ToString(Formatting.None) };
                    return result.ToString(Formatting.None);
                }
            }
            return null;
        }

        /// <summary>AssetBundles/&lt;platform&gt;/&lt;file&gt;: the file from Assets/StreamingAssets, or null.</summary>
        byte[] StreamingFile(string _File)
        {
            string root = Path.GetFullPath(Path.Combine(RepoRoot, "Assets", "StreamingAssets"));
            string file = Path.GetFullPath(Path.Combine(root, _File));
            if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                return null;
            }
            return File.ReadAllBytes(file);
        }

        #endregion

        #region TCP

        /// <summary>Accepts clients; a new connection replaces the old one (one player).</summary>
        void AcceptLoop()
        {
            while (running)
            {
                TcpClient accepted;
                try
                {
                    accepted = tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                lock (clientLock)
                {
                    if (client != null)
                    {
                        client.Close();
                    }
                    client = accepted;
                }
                Log("client connected");
                new Thread(() => ClientLoop(accepted)) { IsBackground = true, Name = "GameServer.Client" }.Start();
            }
        }

        /// <summary>Reads frames from one client until it closes; several frames per read and partial frames are kept apart.</summary>
        void ClientLoop(TcpClient _Client)
        {
            List<byte> pending = new List<byte>();
            byte[] buffer = new byte[4096];
            try
            {
                NetworkStream stream = _Client.GetStream();
                while (true)
                {
                    int count = stream.Read(buffer, 0, buffer.Length);
                    if (count <= 0)
                    {
                        break;
                    }
                    pending.AddRange(new ArraySegment<byte>(buffer, 0, count));
                    foreach (string text in NetFrame.Unpack(pending))
                    {
                        Receive(_Client, text);
                    }
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
            lock (clientLock)
            {
                if (client == _Client)
                {
                    client = null;
                }
            }
            _Client.Close();
            Log("client closed");
        }

        /// <summary>One request {"&lt;ReqName&gt;": body}: runs its handler and sends the replies it made.</summary>
        void Receive(TcpClient _Client, string _Text)
        {
            JObject message;
            try
            {
                message = JObject.Parse(_Text);
            }
            catch (JsonException)
            {
                Log("bad message: " + _Text);
                return;
            }
            List<JProperty> sends;
            lock (Player)
            {
                replies = new List<JProperty>();
                foreach (JProperty request in message.Properties())
                {
                    Handle(request.Name, request.Value);
                }
                sends = replies;
                replies = null;
            }
            foreach (JProperty reply in sends)
            {
                Send(_Client, reply);
            }
        }

        void Send(TcpClient _Client, JProperty _Reply)
        {
            string json = new JObject(_Reply).ToString(Formatting.None);
            byte[] frame;
            try
            {
                frame = NetFrame.Pack(NetFrame.Encode(json));
            }
            catch (ArgumentException e)
            {
                Log("cannot send " + _Reply.Name + ": " + e.Message);
                return;
            }
            try
            {
                lock (_Client)
                {
                    _Client.GetStream().Write(frame, 0, frame.Length);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
                Log("cannot send " + _Reply.Name + ": client gone");
            }
        }

        #endregion
    }
}
