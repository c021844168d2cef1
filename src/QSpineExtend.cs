/*
 * Reads the animation playing on Spine track 0 and lists the name of every event keyed in its
 * timelines, in timeline order and then key order.
 */
using System.Collections.Generic;
using Spine;

namespace JiangHu
{
    public static class QSpineExtend
    {
        /// <summary>
        /// 当前动作里的事件名（连击 combo1、combo2...）
        /// </summary>
        public static List<string> GetCurAnims(this AnimationState _State)
        {
            List<string> res = new List<string>();
            // Only track 0 is read. When nothing is playing there, the list is empty.
            TrackEntry cur = _State.GetCurrent(0);
            if (cur == null)
            {
                return res;
            }
            ExposedList<Timeline> lines = cur.Animation.Timelines;
            for (int i = 0; i < lines.Count; i++)
            {
                EventTimeline events = lines.Items[i] as EventTimeline;
                if (events == null)
                {
                    continue;
                }
                // An event keyed on several frames is listed once per key, so combo1 keyed twice
                // gives two entries.
                for (int j = 0; j < events.Events.Length; j++)
                {
                    res.Add(events.Events[j].Data.Name);
                }
            }
            return res;
        }
    }
}
