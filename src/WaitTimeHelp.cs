/*
 * Runs a delegate after a delay by tweening a private int linearly from 0 to 100 over _Time with
 * DOTween, calling the delegate on completion. The second constructor passes _Info to its
 * delegate. Both constructors tag the tween with _Id when it is non-empty and expose it as tw, so
 * callers can control or kill it.
 */
using System;
using DG.Tweening;
namespace JiangHu
{
    public class WaitTimeHelp
    {
        int num = 0;

        public Tweener tw;

        public WaitTimeHelp(float _Time, Action _Del, string _Id)
        {
            tw = DOTween.To(() => num, x => num = x, 100, _Time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (_Del != null)
                {
                    _Del();
                }
            });

            if (string.IsNullOrEmpty(_Id) == false)
            {
                tw.SetId(_Id);
            }
        }

        public WaitTimeHelp(float _Time, object _Info, Action<object> _Del, string _Id)
        {
            tw = DOTween.To(() => num, x => num = x, 100, _Time).SetEase(Ease.Linear).OnComplete(() =>
            {
                if (_Del != null)
                {
                    _Del(_Info);
                }
            });

            if (string.IsNullOrEmpty(_Id) == false)
            {
                tw.SetId(_Id);
            }
        }

    }
}
