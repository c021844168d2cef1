/*
 * Moves its transform back and forth between the position saved by Init and that position plus
 * moveOffset. Init must run before StartMove. StartMove replaces any tween already running.
 */
using DG.Tweening;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 地图背景上的移动动画(地图移动时云等来回飘动)
    /// </summary>
    public class QMoveAnim : MonoBehaviour
    {
        /// <summary>
        /// 移动的距离
        /// </summary>
        public Vector3 moveOffset = new Vector3(50f, 0f, 0f);
        /// <summary>
        /// 单程时间
        /// </summary>
        public float moveTimer = 3f;

        Vector3 startPos;
        Tween tween;

        public void Init()
        {
            startPos = transform.localPosition;
        }

        public void StartMove()
        {
            StopMove();
            // Loops of -1 with Yoyo repeat forever. With the defaults it moves 50 units right over
            // 3 seconds, then back over 3 seconds.
            tween = transform.DOLocalMove(startPos + moveOffset, moveTimer).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        }

        public void StopMove()
        {
            if (tween != null)
            {
                tween.Kill();
                tween = null;
            }
        }
    }
}
