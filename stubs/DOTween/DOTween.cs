// Stand-in for DOTween (DG.Tweening): the DOTween entry, the enums and delegates, and the manager that plays the live tweens each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    /// <summary>The hidden component whose Update plays all live tweens, as DOTween's own.</summary>
    internal sealed class DOTweenComponent : MonoBehaviour
    {
        internal static DOTweenComponent Create()
        {
            GameObject go = new GameObject("[DOTween]");
            go.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(go);
            return go.AddComponent<DOTweenComponent>();
        }

        void Update()
        {
            TweenManager.Update(Time.deltaTime);
        }
    }

    /// <summary>Keeps the top-level tweens (those not inside a Sequence) and advances them with the frames.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent component;

        internal static void Add(Tween tween)
        {
            tweens.Add(tween);
            // recreated when it has been destroyed (a new scene, or the host's reset)
            if (component == null) component = DOTweenComponent.Create();
        }

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in tweens.ToArray())
                if (t.active && t.sequenceParent == null) t.Goto(t.position + deltaTime);
            tweens.RemoveAll(t => !t.active || t.sequenceParent != null);
        }

        /// <summary>Kills the top-level tweens whose id or target is that object; the count killed.</summary>
        internal static int Kill(object targetOrId, bool complete)
        {
            if (targetOrId == null) return 0;
            int count = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.sequenceParent != null) continue;
                if (!targetOrId.Equals(t.id) && !targetOrId.Equals(t.target)) continue;
                t.Kill(complete);
                count++;
            }
            return count;
        }
    }

    /// <summary>What WaitForCompletion returns: a coroutine waits on it until the tween is complete or killed.</summary>
    internal sealed class WaitForCompletion : CustomYieldInstruction
    {
        readonly Tween tween;
        internal WaitForCompletion(Tween tween) { this.tween = tween; }
        public override bool keepWaiting { get { return tween.active && !tween.isComplete; } }
    }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public delegate void TweenCallback();

    public enum LoopType
    {
        Restart = 0,
        Yoyo = 1,
    }

    public enum RotateMode
    {
        Fast = 0,
        FastBeyond360 = 1,
    }

    public static class DOTween
    {
        public static Sequence Sequence()
        {
            return new Sequence();
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return Tweener.ToFloat(null, getter, setter, endValue, duration);
        }

        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new Tweener(null, duration, () =>
            {
                int start = getter();
                return t => setter(t == 1f ? endValue : (int)Math.Round(start + (endValue - start) * (double)t));
            });
        }

        /// <summary>Kills every tween with that id or target (Kill(x, true) completes them first); the count killed.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.Kill(targetOrId, complete);
        }
    }
}
