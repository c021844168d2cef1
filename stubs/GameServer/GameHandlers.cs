// Stands in for the JiangHu game server: one handler per request name, each applying its plain change to the player and replying.
using System;
using System.Collections.Generic;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>Stele a player may study at once (the client's own default, ShiBeiStudyUICtr.Enter).</summary>
        public const int MaxSteleNum = 9;

        Dictionary<string, Action<JToken>> handlers;

        /// <summary>Replies of the request being handled; sent once its handler returns.</summary>
        List<JProperty> replies;

        /// <summary>Every method `void XxxReq(JToken)` of this class (in any of its files) handles the request of its name.</summary>
        void InitHandlers()
        {
            handlers = new Dictionary<string, Action<JToken>>();
            foreach (MethodInfo m in typeof(GameServer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                ParameterInfo[] ps = m.GetParameters();
                if (m.Name.EndsWith("Req") && m.ReturnType == typeof(void) && ps.Length == 1 && ps[0].ParameterType == typeof(JToken))
                {
                    handlers[m.Name] = (Action<JToken>)m.CreateDelegate(typeof(Action<JToken>), this);
                }
            }
        }

        void Handle(string _Name, JToken _Body)
        {
            Action<JToken> handler;
            if (handlers.TryGetValue(_Name, out handler))
            {
                handler(_Body);
            }
            else
            {
                Log("unknown request: " + _Name);
                Warning("未知请求: " + _Name);
            }
        }

        void Reply(string _Name, JToken _Body)
        {
            replies.Add(new JProperty(_Name, _Body));
        }

        void Warning(string _Msg)
        {
            Reply("WarningRes", new JObject { ["Msg"] = _Msg });
        }

        /// <summary>A field of a request body, by name, ignoring case (as Newtonsoft maps the client's classes).</summary>
        static JToken Field(JToken _Body, string _Name)
        {
            JObject body = _Body as JObject;
            return body == null ? null : body.GetValue(_Name, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Gives back what recovered of AP, energy and other counts (JsonApModel) since LastTime: one per RecoveryTime minutes.
        /// True when some came back.
        /// </summary>
        bool Recover(JObject _Num)
        {
            int num = (int)_Num["Num"];
            int max = (int)_Num["MaxNum"];
            long step = (long)_Num["RecoveryTime"] * 60;
            long now = Now();
            if (max <= num || step <= 0)
            {
                _Num["LastTime"] = now;
                return false;
            }
            long last = (long)_Num["LastTime"];
            long count = (now - last) / step;
            if (0 < count)
            {
                num = (int)Math.Min(max, num + count);
                _Num["Num"] = num;
                _Num["LastTime"] = num < max ? last + count * step : now;
            }
            return 0 < count;
        }

        /// <summary>LoginReq {User, Pwd}: LoginRes {Player}. A player with no name yet makes the client show its create form.</summary>
        void LoginReq(JToken _Body)
        {
            string user = (string)Field(_Body, "User");
            if (string.IsNullOrEmpty((string)Player["Account"]))
            {
                Player["Account"] = user;
            }
            Player["LoginTime"] = Now();
            Recover((JObject)Player["Ap"]);
            Recover((JObject)Player["Energy"]);
            Reply("LoginRes", new JObject { ["Player"] = Player.DeepClone() });
        }

        /// <summary>
        /// CreatePlayerReq {Name, FullLevel, Pwd}: names the player and answers LoginRes again (the client has no CreatePlayerRes).
        /// FullLevel 2 is the client's "high" test account (LoginUICtr.GetFullLevel), whose guide is "high" (QGuideManager.Init skips the tutorial).
        /// </summary>
        void CreatePlayerReq(JToken _Body)
        {
            string name = (string)Field(_Body, "Name");
            if (string.IsNullOrWhiteSpace(name))
            {
                Warning("请输入角色名");
                return;
            }
            Player["Name"] = name.Trim();
            Player["CreateTime"] = Now();
            JToken fullLevel = Field(_Body, "FullLevel");
            if (fullLevel != null && (int)fullLevel == 2)
            {
                Player["Guide"] = "high";
            }
            Reply("LoginRes", new JObject { ["Player"] = Player.DeepClone() });
        }

        /// <summary>GetServerTimeReq (each minute): pushes the AP and 黑火 that came back since, GetServerTimeRes {ServerTime} in unix seconds.</summary>
        void GetServerTimeReq(JToken _Body)
        {
            if (Recover((JObject)Player["Ap"]))
            {
                PushAp();
            }
            if (Recover((JObject)Player["Energy"]))
            {
                PushEnergy();
            }
            Reply("GetServerTimeRes", new JObject { ["ServerTime"] = Now() });
        }

        /// <summary>GetAchieveReq: GetAchieveRes {Achievement, DreamlandAchieve, AchievePoint} (the client's AchieveInfo).</summary>
        void GetAchieveReq(JToken _Body)
        {
            Reply("GetAchieveRes", new JObject
            {
                ["Achievement"] = Player["Achievement"].DeepClone(),
                ["DreamlandAchieve"] = Player["DreamlandAchieve"].DeepClone(),
                ["AchievePoint"] = Player["AchievePoint"].DeepClone()
            });
        }

        /// <summary>GetVipInfoReq: GetVipInfoRes {Vip}.</summary>
        void GetVipInfoReq(JToken _Body)
        {
            Reply("GetVipInfoRes", new JObject { ["Vip"] = Player["Vip"].DeepClone() });
        }

        /// <summary>GetTaskReq: GetTaskRes {TaskModel} (the player's Tasks).</summary>
        void GetTaskReq(JToken _Body)
        {
            Reply("GetTaskRes", new JObject { ["TaskModel"] = Player["Tasks"].DeepClone() });
        }

        /// <summary>GetSteleReq: GetSteleRes {Stele, MaxSteleNum}.</summary>
        void GetSteleReq(JToken _Body)
        {
            Reply("GetSteleRes", new JObject
            {
                ["Stele"] = Player["Stele"].DeepClone(),
                ["MaxSteleNum"] = MaxSteleNum
            });
        }
    }
}
