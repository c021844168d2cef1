// Stand-in for DOTween: ShortcutExtensions, the Transform shortcuts the project uses.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.ToVector(target, () => target.position, v => target.position = v, endValue, duration, snapping);
        }

        /// <summary>Moves the position's x only.</summary>
        public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.ToFloat(target, () => target.position.x, x =>
            {
                Vector3 p = target.position;
                p.x = Tweener.Snap(x, snapping);
                target.position = p;
            }, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return Tweener.ToVector(target, () => target.localPosition, v => target.localPosition = v, endValue, duration, snapping);
        }

        /// <summary>Moves the local position's x only.</summary>
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.ToFloat(target, () => target.localPosition.x, x =>
            {
                Vector3 p = target.localPosition;
                p.x = Tweener.Snap(x, snapping);
                target.localPosition = p;
            }, endValue, duration);
        }

        /// <summary>Moves the local position's y only.</summary>
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return Tweener.ToFloat(target, () => target.localPosition.y, y =>
            {
                Vector3 p = target.localPosition;
                p.y = Tweener.Snap(y, snapping);
                target.localPosition = p;
            }, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.ToVector(target, () => target.localScale, v => target.localScale = v, endValue, duration, false);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, false, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return Rotate(target, true, endValue, duration, mode);
        }

        /// <summary>Fast turns each axis the short way (at most 180 degrees); FastBeyond360 turns by endValue minus the start angles, full turns included.</summary>
        static Tweener Rotate(Transform target, bool local, Vector3 endValue, float duration, RotateMode mode)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = local ? target.localEulerAngles : target.eulerAngles;
                Vector3 change = endValue - start;
                if (mode == RotateMode.Fast)
                    for (int i = 0; i < 3; i++) change[i] = Mathf.DeltaAngle(start[i], endValue[i]);
                return t =>
                {
                    Vector3 e = t == 1f ? endValue : start + change * t;
                    if (local) target.localEulerAngles = e; else target.eulerAngles = e;
                };
            });
        }

        /// <summary>
        /// Shakes the local position: vibrato shakes a second, each to a random side turned about 180 +- randomness degrees
        /// from the last (in the XY plane, scaled by strength), shrinking to nothing when fadeOut; ends where it started.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90f, bool snapping = false, bool fadeOut = true)
        {
            return new Tweener(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                int count = Math.Max(2, (int)(vibrato * duration));
                Vector3[] points = new Vector3[count + 1];
                float angle = UnityEngine.Random.Range(0f, 360f);
                for (int i = 1; i < count; i++)
                {
                    if (i > 1) angle = angle - 180f + UnityEngine.Random.Range(-randomness, randomness);
                    float size = fadeOut ? (count - i) / (float)count : 1f;
                    float rad = angle * Mathf.Deg2Rad;
                    points[i] = new Vector3(Mathf.Cos(rad) * strength.x, Mathf.Sin(rad) * strength.y, 0f) * size;
                }
                return t =>
                {
                    float at = t * count;
                    int i = Math.Min((int)at, count - 1);
                    Vector3 offset = points[i] + (points[i + 1] - points[i]) * (at - i);
                    target.localPosition = Tweener.Snap(start + offset, snapping);
                };
            });
        }
    }
}
