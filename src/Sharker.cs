/*
 * Shakes a transform's position with DOTween. The Sharker component holds at most one running
 * tween; StartShark builds a diagonal strength and starts it, and EndShark completes and drops it.
 * SharkMng reuses a Sharker on the target or adds one, stopping any shake in progress before
 * starting the next.
 */
using DG.Tweening;
using UnityEngine;
using XLua;

namespace JiangHu
{
    [Hotfix]
    public class Sharker : MonoBehaviour
    {
        /// <summary>
        /// Last tween started, kept so EndShark can finish it before a new shake.
        /// </summary>
        Tween tween;

        //震动强度
        int power = 100;

        //震动随机值
        float random = 90;

        //震动模式
        float length = 10;

        /// <summary>
        /// The strength has equal x and y parts of length × _Power, for example power 3 gives (30,
        /// 30, 0). The field power is passed as the vibrato count, with 90 randomness, no snapping
        /// and a fade-out.
        /// </summary>
        public void StartShark(int _Power,float _Timer, Ease _Type)
        {
            Vector3 forNum = Vector3.right + Vector3.up;
            forNum *= length * _Power;
            tween = transform.DOShakePosition(_Timer, forNum, power, random, false, true).SetEase(_Type);
        }

        public void EndShark()
        {
            if (tween != null)
            {
                // Killing with completion moves the transform to the tween's end state before it
                // is dropped.
                tween.Kill(true);
            }

            tween = null;
        }
    }

    /// <summary>
    /// 震动管理
    /// </summary>
    [Hotfix]
    public class SharkMng : Singleton<SharkMng>
    {
        SharkMng() { }

        /// <summary>
        /// 在公共界面上震
        /// </summary>
        /// <param name="_Power"></param>
        public void StartShark(int _Power)
        {
            //震动UI方式
            Transform tra = QTool.GetUIParent();

            var temp = tra.GetComponent<Sharker>();
            if (temp != null)
            {
                temp.EndShark();
            }
            else
            {
                temp = tra.gameObject.AddComponent<Sharker>();
            }
            // The shared UI root shakes for 0.15 seconds with linear easing.
            temp.StartShark(_Power, 0.15f, Ease.Linear);
        }

        /// <summary>
        /// 在公共界面上震动-特殊震动
        /// </summary>
        /// <param name="_Tra"></param>
        /// <param name="_Power"></param>
        /// <param name="_Timer"></param>
        public void StartShark(Transform _Tra, int _Power,float _Timer)
        {

            var temp = _Tra.GetComponent<Sharker>();
            if (temp != null)
            {
                temp.EndShark();
            }
            else
            {
                temp = _Tra.gameObject.AddComponent<Sharker>();
            }
            // A caller-chosen transform and duration, eased with OutCirc.
            temp.StartShark(_Power, _Timer, Ease.OutCirc);
        }
    }
}
