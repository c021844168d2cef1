// Stands in for the JiangHu game server: the requests of the dreamland's teaching battles.
using Newtonsoft.Json.Linq;

namespace JiangHuServer
{
    public partial class GameServer
    {
        /// <summary>
        /// TeachingEndReq {Dreamland}: the player won the next teaching battle of that dreamland (its rows of tpl_tutorial_event
        /// in table order). Gives that battle's rewards [[Tid, Num]...] as items and answers TeachingEndRes {TeachingProgress}.
        /// </summary>
        void TeachingEndReq(JToken _Body)
        {
            int land = (int)Field(_Body, "Dreamland");
            JArray progress = (JArray)Player["Teaching"];
            while (progress.Count < land)
            {
                progress.Add(0);
            }
            int done = (int)progress[land - 1];
            JToken battle = null;
            int index = 0;
            foreach (JToken row in TplTable("tutorial_event"))
            {
                if ((int)row["dreamland"] == land && index++ == done)
                {
                    battle = row;
                }
            }
            if (battle == null)
            {
                Warning("试炼已全部完成");
                return;
            }
            foreach (JToken reward in (JArray)battle["rewards"])
            {
                AddItem((int)reward[0], (int)reward[1]);
            }
            progress[land - 1] = done + 1;
            Reply("TeachingEndRes", new JObject { ["TeachingProgress"] = progress.DeepClone() });
        }
    }
}
