// Stand-in for spine-csharp: AnimationStateData, AnimationState and TrackEntry (tracks, timing and their events; no mixing).
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationStateData
    {
        public AnimationStateData(SkeletonData skeletonData)
        {
            if (skeletonData == null) throw new ArgumentNullException("skeletonData");
            SkeletonData = skeletonData;
        }

        public SkeletonData SkeletonData { get; }
    }

    /// <summary>Plays animations on tracks and raises the tracks' events as the time advances.</summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        /// <summary>An entry began playing (raised by SetAnimation).</summary>
        public event TrackEntryDelegate Start;
        /// <summary>An entry left its track: replaced or cleared.</summary>
        public event TrackEntryDelegate End;
        /// <summary>A non-looping entry reached its animation's end, or a looping one finished a loop.</summary>
        public event TrackEntryDelegate Complete;
        /// <summary>An entry's animation passed a keyed event.</summary>
        public event TrackEntryEventDelegate Event;

        readonly ExposedList<TrackEntry> tracks = new ExposedList<TrackEntry>();

        public AnimationState(AnimationStateData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Data = data;
        }

        public AnimationStateData Data { get; }
        /// <summary>The entry on each track (null for an empty track).</summary>
        public ExposedList<TrackEntry> Tracks { get { return tracks; } }

        /// <summary>Plays the named animation on a track, replacing what the track played.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = Data.SkeletonData.FindAnimation(animationName);
            if (animation == null) throw new ArgumentException("Animation not found: " + animationName, "animationName");
            return SetAnimation(trackIndex, animation, loop);
        }

        public TrackEntry SetAnimation(int trackIndex, Animation animation, bool loop)
        {
            if (animation == null) throw new ArgumentNullException("animation");
            if (trackIndex < 0) throw new ArgumentOutOfRangeException("trackIndex");
            if (trackIndex >= tracks.Count) tracks.Resize(trackIndex + 1);
            TrackEntry old = tracks.Items[trackIndex];
            TrackEntry entry = new TrackEntry(animation, loop);
            tracks.Items[trackIndex] = entry;
            if (old != null && End != null) End(old);
            if (Start != null) Start(entry);
            return entry;
        }

        /// <returns>The entry playing on the track, or null.</returns>
        public TrackEntry GetCurrent(int trackIndex)
        {
            if (trackIndex < 0 || trackIndex >= tracks.Count) return null;
            return tracks.Items[trackIndex];
        }

        /// <summary>Empties every track.</summary>
        public void ClearTracks()
        {
            List<TrackEntry> ended = new List<TrackEntry>();
            foreach (TrackEntry e in tracks)
            {
                if (e != null) ended.Add(e);
            }
            tracks.Clear();
            foreach (TrackEntry e in ended)
            {
                if (End != null) End(e);
            }
        }

        /// <summary>
        /// Advances every track by delta seconds, then raises the events keyed in the time passed and Complete,
        /// in track order. Handlers may set or clear tracks.
        /// </summary>
        public void Update(float delta)
        {
            List<KeyValuePair<TrackEntry, Event>> fired = new List<KeyValuePair<TrackEntry, Event>>();
            for (int i = 0; i < tracks.Count; i++)
            {
                TrackEntry entry = tracks.Items[i];
                if (entry == null) continue;
                float duration = entry.animation.Duration;
                float trackLast = entry.TrackTime;
                entry.TrackTime += delta;
                float last = entry.animationLast, now = entry.AnimationTime;
                if (entry.Loop)
                {
                    if (duration == 0f || Math.Floor(entry.TrackTime / duration) > Math.Floor(trackLast / duration))
                    {
                        // a loop ended: the events up to its end, Complete, then the events from the next loop's start
                        if (duration > 0f) Keyed(entry, last, duration, fired);
                        fired.Add(new KeyValuePair<TrackEntry, Event>(entry, null));
                        last = -1f;
                    }
                    Keyed(entry, last, now, fired);
                }
                else
                {
                    Keyed(entry, last, now, fired);
                    if (now >= duration && last < duration) fired.Add(new KeyValuePair<TrackEntry, Event>(entry, null));
                }
                entry.animationLast = now;
            }
            foreach (KeyValuePair<TrackEntry, Event> f in fired)
            {
                if (f.Value == null)
                {
                    if (Complete != null) Complete(f.Key);
                }
                else if (Event != null)
                {
                    Event(f.Key, f.Value);
                }
            }
        }

        static void Keyed(TrackEntry entry, float lastTime, float time, List<KeyValuePair<TrackEntry, Event>> fired)
        {
            ExposedList<Event> events = new ExposedList<Event>();
            foreach (Timeline t in entry.animation.Timelines) t.Apply(lastTime, time, events);
            foreach (Event e in events) fired.Add(new KeyValuePair<TrackEntry, Event>(entry, e));
        }
    }

    /// <summary>One play of an animation on a track.</summary>
    public class TrackEntry
    {
        /// <summary>Read as a field by the project (internal in spine-csharp).</summary>
        public Animation animation;
        /// <summary>The animation time at the last update; -1 before the first.</summary>
        internal float animationLast = -1f;

        public TrackEntry(Animation animation, bool loop)
        {
            this.animation = animation;
            Loop = loop;
        }

        public Animation Animation { get { return animation; } }
        public bool Loop { get; set; }
        /// <summary>Seconds this entry has played.</summary>
        public float TrackTime { get; set; }

        /// <summary>The time in the animation: wraps when looping, stops at the end otherwise.</summary>
        public float AnimationTime
        {
            get
            {
                float duration = animation.Duration;
                if (Loop) return duration == 0f ? 0f : TrackTime % duration;
                return Math.Min(TrackTime, duration);
            }
        }

        public override string ToString() { return animation == null ? "<none>" : animation.Name; }
    }
}
