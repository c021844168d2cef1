// Stands in for the JiangHu game server: the new-player guide's request (QGuideManager.RequreSaveGuideInfo).
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>SetGuideReq {Guide}: keeps the guide progress (QGuideHelp as JSON text) as the player's Guide; SetGuideRes.</summary>
        void SetGuideReq(JToken _Body)
        {
            Player["Guide"] = (string)Field(_Body, "Guide") ?? "";
            Reply("SetGuideRes", new JObject());
        }
    }
}
