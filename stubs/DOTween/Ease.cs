// Stand-in for DOTween: the Ease values the project uses (plus OutQuad, DOTween's default) and their curves, as DOTween's EaseManager.
using System;

namespace DG.Tweening
{
    public enum Ease
    {
        Linear = 1,
        OutQuad = 6,
        InCubic = 8,
        OutCubic = 9,
        InOutCubic = 10,
        OutQuint = 15,
        InCirc = 20,
        OutCirc = 21,
    }

    internal static class EaseManager
    {
        /// <summary>The eased value of a time ratio 0..1: exactly 0 at the start and 1 at the end.</summary>
        internal static float Evaluate(Ease ease, float time)
        {
            if (time <= 0f) return 0f;
            if (time >= 1f) return 1f;
            float t = time;
            switch (ease)
            {
                case Ease.OutQuad:
                    return -t * (t - 2f);
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutCubic:
                    t -= 1f;
                    return t * t * t + 1f;
                case Ease.InOutCubic:
                    t *= 2f;
                    if (t < 1f) return 0.5f * t * t * t;
                    t -= 2f;
                    return 0.5f * (t * t * t + 2f);
                case Ease.OutQuint:
                    t -= 1f;
                    return t * t * t * t * t + 1f;
                case Ease.InCirc:
                    return -((float)Math.Sqrt(1f - t * t) - 1f);
                case Ease.OutCirc:
                    t -= 1f;
                    return (float)Math.Sqrt(1f - t * t);
                default:
                    return t;
            }
        }
    }
}
