/*
 * Lays out the cards played in a battle as a horizontal row under this transform, then sweeps them
 * away. AddCardUI tweens each new card to its slot, and once the row passes eight cards, updatePos
 * packs it. ClearCardUI flies all cards to a point and, after every tween has finished, hands them
 * back through _root.PoolDisSpawn. _isAllClear is false while a clear is in flight.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace JiangHu
{
    public class MapBattleUseCardUICtr : QUIBase
    {

        MapBattlingUICtr _root;

        List<BattleCardUICtr> _list ;

        int _normalMaxCount = 8;

        int _startOffest = -300;

        int _endOffest = 330;

        int _xNormal = 100;

        bool _isAllClear = true;

        int _length;

        string _strTweenId = "usecardtween";

        public void Init(MapBattlingUICtr _Root)
        {
            _root = _Root;
            _list = new List<BattleCardUICtr>();
        }

        public void EndUIInfo()
        {
            _isAllClear = true;
            _list.Clear();
        }

        public void AddCardUI(BattleCardUICtr _UICtr,int _MoveSpeed)
        {
            // While a clear is still running, its tweens are killed with completion, so their
            // OnComplete callbacks run and the old cards go back before the new card joins the
            // row.
            if (!_isAllClear&&0 < _list.Count)
            {
                for (int i = 0; i < _list.Count; i++)
                {
                    DOTween.Kill(_strTweenId + i, true);
                }
            }

            _UICtr.transform.rotation = Quaternion.identity;
            _list.Add(_UICtr);
            _UICtr.SetParent(transform);

            Vector3 cur = _UICtr.transform.localPosition;
            // Slots start at -300 and step by 100, so the third card goes to -100. From the ninth
            // card on, the new card flies to the right end at 330.
            Vector3 end = Vector3.right * (_startOffest + (_list.Count - 1) * _xNormal);

            if(_normalMaxCount < _list.Count)
            {
                end = Vector3.right * _endOffest;
            }

            float distance = Vector3.Distance(cur,end);
            // Duration grows with distance, so every card moves at _MoveSpeed units per second.
            float time = distance / _MoveSpeed;

            _UICtr.transform.localScale = Vector3.one * 0.4f;

             _UICtr.transform.DOLocalMove(end, time).SetEase(Ease.Linear).OnComplete(() =>
            {
                updatePos();
            });
        }

        public void ClearCardUI(Transform _TraEndPoint)
        {
              _length = 0;
            _isAllClear = false;

            for (int i = 0; i < _list.Count; i++)
            {
                _list[i].transform.DOMove(_TraEndPoint.position, 0.2f).SetEase(Ease.Linear).OnComplete(()=>
                {
                    _length++;
                    if (_list.Count <= _length)
                    {
                        //返回对象池
                        for (int j = 0; j < _list.Count; j++)
                        {
                            _root.PoolDisSpawn(_list[j]);
                        }

                        _list.Clear();
                        _isAllClear = true;
                    }
                }).SetId(_strTweenId+i);
            }
        }


        private void updatePos()
        {
            int count = _list.Count;

            int offest = _xNormal;

            if (_normalMaxCount < count)
            {
                // Spreads the row evenly from -300 to 330 with integer steps: 10 cards give 630 /
                // 9 = 70. With eight or fewer cards, the slots set by AddCardUI are kept.
                offest = (_endOffest - _startOffest) / (count - 1);

                for (int i = 0; i < count; i++)
                {
                    _list[i].transform.localPosition = Vector3.right * (_startOffest + i * offest);
                }
            }
        }
    }
}
