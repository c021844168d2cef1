// Stand-in for DOTween: Tween, Tweener and Sequence (a tween plays its duration through its loops, eased, and fires its callbacks).
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id, target;
        internal float duration;
        internal int loops = 1;                 // -1: loops until killed
        internal LoopType loopType;
        internal Ease ease;
        internal TweenCallback onUpdate, onComplete;
        internal bool active = true, started, isComplete;
        internal Sequence sequenceParent;       // set when a Sequence plays it
        internal float position;                // time played, over all loops

        internal Tween(object target, float duration, Ease ease)
        {
            this.target = target;
            this.duration = Math.Max(0f, duration);
            this.ease = ease;
            TweenManager.Add(this);
        }

        internal float FullDuration { get { return loops < 0 && duration > 0f ? float.PositiveInfinity : duration * Math.Max(loops, 1); } }

        /// <summary>Moves the tween to a time over all its loops, renders it there and fires its callbacks.</summary>
        internal void Goto(float time)
        {
            if (!active) return;
            float full = FullDuration;
            float to = Math.Max(0f, Math.Min(time, full));
            if (started && to == position) return;
            if (!started)
            {
                started = true;
                if (!Startup()) return;
            }
            // a Sequence must pass each loop's end and the next loop's start on its way
            int from = LoopOf(position), at = LoopOf(to);
            for (int k = from; k < at && active; k++)
            {
                Render(k, duration);
                Render(k + 1, 0f);
            }
            for (int k = from; k > at && active; k--)
            {
                Render(k, 0f);
                Render(k - 1, duration);
            }
            if (!active) return;
            Render(at, to - at * duration);
            position = to;
            if (!active) return;
            Call(onUpdate);
            if (to < full)
            {
                isComplete = false;
                // endless loops: keep the time small, on a loop of the same parity
                if (loops < 0) position = to % (2f * duration);
            }
            else if (!isComplete)
            {
                isComplete = true;
                Call(onComplete);
                if (sequenceParent == null) Despawn();
            }
        }

        int LoopOf(float time)
        {
            if (duration <= 0f) return 0;
            int k = (int)(time / duration);
            return loops > 0 && k >= loops ? loops - 1 : k;
        }

        void Render(int loop, float time)
        {
            if (!active) return;
            float p = loopType == LoopType.Yoyo && loop % 2 == 1 ? duration - time : time;
            Apply(duration > 0f ? p / duration : 1f);
        }

        void Call(TweenCallback callback)
        {
            if (callback == null) return;
            try { callback(); }
            catch (Exception e) { Debug.LogException(e); }
        }

        /// <summary>Called when the tween first plays; false if it was killed instead.</summary>
        internal abstract bool Startup();

        /// <summary>Shows the tween at a time ratio 0..1 of one loop (not yet eased).</summary>
        internal abstract void Apply(float ratio);

        /// <summary>Kills without callbacks.</summary>
        internal virtual void Despawn()
        {
            active = false;
        }

        /// <summary>True when the target is a Unity object that has been destroyed: the tween is then killed quietly.</summary>
        internal bool TargetDestroyed()
        {
            if (!(target is UnityEngine.Object o) || o != null) return false;
            Despawn();
            return true;
        }
    }

    public class Tweener : Tween
    {
        readonly Func<Action<float>> startup;
        Action<float> apply;

        /// <summary>The startup reads the start values when the tween first plays and gives the function that sets an eased ratio.</summary>
        internal Tweener(object target, float duration, Func<Action<float>> startup) : base(target, duration, Ease.OutQuad) // DOTween's default ease
        {
            this.startup = startup;
        }

        internal override bool Startup()
        {
            if (TargetDestroyed()) return false;
            apply = startup();
            return true;
        }

        internal override void Apply(float ratio)
        {
            if (TargetDestroyed()) return;
            try { apply(EaseManager.Evaluate(ease, ratio)); }
            catch (Exception e)
            {
                // as DOTween's safe mode: a tween whose target fails is killed, with a warning
                Debug.LogWarning("DOTween: a tween was killed because its target failed: " + e.Message);
                Despawn();
            }
        }

        internal static float Lerp(float start, float end, float t)
        {
            return t == 1f ? end : start + (end - start) * t;
        }

        internal static Vector3 Lerp(Vector3 start, Vector3 end, float t)
        {
            return t == 1f ? end : start + (end - start) * t;
        }

        internal static Color Lerp(Color start, Color end, float t)
        {
            return t == 1f ? end : start + (end - start) * t;
        }

        internal static Tweener ToFloat(object target, DOGetter<float> getter, DOSetter<float> setter, float end, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                float start = getter();
                return t => setter(Lerp(start, end, t));
            });
        }

        internal static Tweener ToVector(object target, DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 end, float duration, bool snapping)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = getter();
                return t => setter(Snap(Lerp(start, end, t), snapping));
            });
        }

        internal static Tweener ToColor(object target, DOGetter<Color> getter, DOSetter<Color> setter, Color end, float duration)
        {
            return new Tweener(target, duration, () =>
            {
                Color start = getter();
                return t => setter(Lerp(start, end, t));
            });
        }

        internal static float Snap(float value, bool snapping)
        {
            return snapping ? (float)Math.Round(value) : value;
        }

        internal static Vector3 Snap(Vector3 value, bool snapping)
        {
            return snapping ? new Vector3(Snap(value.x, true), Snap(value.y, true), Snap(value.z, true)) : value;
        }
    }

    public sealed class Sequence : Tween
    {
        sealed class Item
        {
            internal float start;
            internal Tween tween;
        }

        readonly List<Item> items = new List<Item>();
        float lastInsert;   // where the last tween went in: Join puts the next one there too
        float timeline;     // where the parts were last shown

        internal Sequence() : base(null, 0f, Ease.Linear) // a Sequence is linear unless eased
        {
        }

        internal void Insert(float at, Tween tween)
        {
            if (tween == null || !tween.active || tween.sequenceParent != null || tween == this) return;
            tween.sequenceParent = this;
            if (tween.loops < 0) tween.loops = 1;     // no endless loops inside a Sequence, as in DOTween
            items.Add(new Item { start = at, tween = tween });
            lastInsert = at;
            duration = Math.Max(duration, at + tween.FullDuration);
        }

        internal void AddInterval(float interval)
        {
            lastInsert = duration;
            duration += Math.Max(0f, interval);
        }

        internal float LastInsert { get { return lastInsert; } }

        internal override bool Startup()
        {
            return true;
        }

        internal override void Apply(float ratio)
        {
            float to = duration * EaseManager.Evaluate(ease, ratio);
            if (to >= timeline)
            {
                // forward: the parts in order, each up to its place in the timeline
                foreach (Item it in items.ToArray())
                    if (active && it.start <= to) it.tween.Goto(to - it.start);
            }
            else
            {
                // backward (a loop restarting, or a yoyo): the reached parts in reverse order
                for (int i = items.Count - 1; i >= 0 && active; i--)
                    if (items[i].start <= timeline) items[i].tween.Goto(to - items[i].start);
            }
            timeline = to;
        }

        internal override void Despawn()
        {
            base.Despawn();
            foreach (Item it in items) it.tween.Despawn();
        }
    }
}
