// Stand-in for spine-csharp: SkeletonData, BoneData, Animation, its event timeline, Event and EventData.
using System;

namespace Spine
{
    /// <summary>The setup pose and animations of a skeleton, shared by every Skeleton made from it.</summary>
    public class SkeletonData
    {
        /// <summary>A blank placeholder (no art here): any animation or bone asked for exists.</summary>
        internal bool placeholder;

        public string Name { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public ExposedList<BoneData> Bones { get; } = new ExposedList<BoneData>();
        public ExposedList<Animation> Animations { get; } = new ExposedList<Animation>();

        /// <returns>The animation with that name, or null. A placeholder makes a 1 second animation for any name.</returns>
        public Animation FindAnimation(string animationName)
        {
            if (animationName == null) throw new ArgumentNullException("animationName");
            foreach (Animation a in Animations)
            {
                if (a.Name == animationName) return a;
            }
            if (!placeholder) return null;
            Animation made = new Animation(animationName, new ExposedList<Timeline>(), 1f);
            Animations.Add(made);
            return made;
        }

        /// <returns>The bone with that name, or null. A placeholder makes a bone at the origin for any name.</returns>
        public BoneData FindBone(string boneName)
        {
            if (boneName == null) throw new ArgumentNullException("boneName");
            foreach (BoneData b in Bones)
            {
                if (b.Name == boneName) return b;
            }
            if (!placeholder) return null;
            BoneData made = new BoneData(boneName);
            Bones.Add(made);
            return made;
        }

        public override string ToString() { return Name ?? base.ToString(); }
    }

    /// <summary>The setup pose of one bone.</summary>
    public class BoneData
    {
        public BoneData(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
        }

        public string Name { get; }
        public float X { get; set; }
        public float Y { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;

        public override string ToString() { return Name; }
    }

    public class Animation
    {
        public Animation(string name, ExposedList<Timeline> timelines, float duration)
        {
            if (name == null) throw new ArgumentNullException("name");
            Name = name;
            Timelines = timelines ?? new ExposedList<Timeline>();
            Duration = duration;
        }

        public string Name { get; }
        public ExposedList<Timeline> Timelines { get; }
        /// <summary>Seconds.</summary>
        public float Duration { get; }

        public override string ToString() { return Name; }
    }

    /// <summary>A keyed property of an animation (here only events are keyed).</summary>
    public interface Timeline
    {
        /// <summary>Adds to firedEvents what is keyed in (lastTime, time]; lastTime -1 means the animation just began.</summary>
        void Apply(float lastTime, float time, ExposedList<Event> firedEvents);
    }

    /// <summary>Fires an Event at each of its frames' times.</summary>
    public class EventTimeline : Timeline
    {
        public EventTimeline(int frameCount)
        {
            Frames = new float[frameCount];
            Events = new Event[frameCount];
        }

        public float[] Frames { get; }
        public Event[] Events { get; }

        /// <summary>Frames are set in time order.</summary>
        public void SetFrame(int frameIndex, Event e)
        {
            Frames[frameIndex] = e.Time;
            Events[frameIndex] = e;
        }

        public void Apply(float lastTime, float time, ExposedList<Event> firedEvents)
        {
            for (int i = 0; i < Frames.Length; i++)
            {
                if (Frames[i] > lastTime && Frames[i] <= time) firedEvents.Add(Events[i]);
            }
        }
    }

    /// <summary>An event keyed in an animation, fired when the animation passes its time.</summary>
    public class Event
    {
        /// <summary>Read as a field by the project (internal in spine-csharp).</summary>
        public EventData data;

        public Event(float time, EventData data)
        {
            if (data == null) throw new ArgumentNullException("data");
            Time = time;
            this.data = data;
        }

        public EventData Data { get { return data; } }
        public float Time { get; }

        public override string ToString() { return data.Name; }
    }

    public class EventData
    {
        /// <summary>Read as a field by the project (internal in spine-csharp).</summary>
        public string name;

        public EventData(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            this.name = name;
        }

        public string Name { get { return name; } }

        public override string ToString() { return name; }
    }
}
