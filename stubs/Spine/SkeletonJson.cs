// Stand-in for spine-csharp's SkeletonJson: reads the part of a Spine JSON export that the project uses.
using System.Collections.Generic;
using System.Text.Json;

namespace Spine
{
    public static class SkeletonJson
    {
        /// <summary>Size, bones and animations; an animation lasts until its last key, and its "events" keys fire by name.</summary>
        public static SkeletonData Read(string name, string json)
        {
            SkeletonData data = new SkeletonData { Name = name };
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                JsonElement root = doc.RootElement, e;
                if (root.TryGetProperty("skeleton", out e))
                {
                    if (e.TryGetProperty("width", out JsonElement w)) data.Width = w.GetSingle();
                    if (e.TryGetProperty("height", out JsonElement h)) data.Height = h.GetSingle();
                }
                if (root.TryGetProperty("bones", out e))
                    foreach (JsonElement b in e.EnumerateArray()) data.Bones.Add(new BoneData(b.GetProperty("name").GetString()));
                if (root.TryGetProperty("animations", out e))
                    foreach (JsonProperty a in e.EnumerateObject())
                    {
                        var timelines = new ExposedList<Timeline>();
                        var events = new List<Event>();
                        if (a.Value.TryGetProperty("events", out JsonElement keys))
                            foreach (JsonElement k in keys.EnumerateArray())
                                events.Add(new Event(Time(k), new EventData(k.GetProperty("name").GetString())));
                        if (events.Count > 0)
                        {
                            events.Sort((x, y) => x.Time.CompareTo(y.Time));
                            EventTimeline line = new EventTimeline(events.Count);
                            for (int i = 0; i < events.Count; i++) line.SetFrame(i, events[i]);
                            timelines.Add(line);
                        }
                        data.Animations.Add(new Animation(a.Name, timelines, LastKey(a.Value)));
                    }
            }
            return data;
        }

        static float Time(JsonElement key)
        {
            return key.TryGetProperty("time", out JsonElement t) ? t.GetSingle() : 0f;
        }

        static float LastKey(JsonElement e)
        {
            float max = 0f;
            if (e.ValueKind == JsonValueKind.Object)
                foreach (JsonProperty p in e.EnumerateObject())
                    max = System.Math.Max(max, p.Name == "time" && p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetSingle() : LastKey(p.Value));
            else if (e.ValueKind == JsonValueKind.Array)
                foreach (JsonElement x in e.EnumerateArray()) max = System.Math.Max(max, LastKey(x));
            return max;
        }
    }
}
