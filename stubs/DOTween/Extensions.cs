// Stand-in for DOTween: TweenSettingsExtensions (chained settings, Sequence building) and TweenExtensions (control).
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active) t.ease = ease;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            return SetLoops(t, loops, t == null ? LoopType.Restart : t.loopType);
        }

        /// <summary>loops -1: loops until killed. Not once the tween plays or is inside a Sequence.</summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t == null || !t.active || t.started || t.sequenceParent != null) return t;
            t.loops = loops < -1 ? -1 : loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }

        public static T SetId<T>(this T t, object id) where T : Tween
        {
            if (t != null && t.active) t.id = id;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onComplete = action;
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active) t.onUpdate = action;
            return t;
        }

        /// <summary>Plays t after everything already in the Sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null && s.active) s.Insert(s.duration, t);
            return s;
        }

        /// <summary>Plays t together with the last tween appended (from the same time).</summary>
        public static Sequence Join(this Sequence s, Tween t)
        {
            if (s != null && s.active) s.Insert(s.LastInsert, t);
            return s;
        }

        /// <summary>Waits that long after everything already in the Sequence.</summary>
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null && s.active) s.AddInterval(interval);
            return s;
        }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween for good; with complete, first sends it to its end (and fires OnComplete). A tween inside a Sequence is left to its Sequence.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active || t.sequenceParent != null) return;
            if (complete && t.loops >= 0) t.Goto(t.FullDuration);
            t.Despawn();
        }

        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && !t.isComplete;
        }

        /// <summary>For a coroutine: yield return it to wait until the tween is complete or killed.</summary>
        public static CustomYieldInstruction WaitForCompletion(this Tween t)
        {
            if (t == null) return null;
            return new WaitForCompletion(t);
        }
    }
}
