/*
 * Drives one actor's attack run. It queues attack infos, moves the actor's transform toward the
 * first target, plays the attack animation, spawns bullets from animation events, and tweens the
 * actor back to its stored position. SetOldPos, SetDel and SetAnimCtr return this so they can be
 * chained, and they must run before Init, which uses animCtr. attackCount tracks attacks still
 * owed, and each animation end either starts the next one or starts the return. When the return
 * ends, the index callback fires and the component destroys itself.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class ActorAttackAnimCtr : MonoBehaviour
    {
        Vector3 oldPos;
        /// <summary>
        /// Passed back through delMoveBackFinsh so the owner can tell which actor finished.
        /// </summary>
        int index;
        System.Action<DealPowerResoultModel, int, int> delAnimAttack;
        System.Action<int> delMoveBackFinsh;
        QSpinePeopleCtr animCtr;
        eHeroMoveState state;
        /// <summary>
        /// Attacks started but not yet finished: Init and Continue add one, eventFinsh removes one,
        /// and reaching zero starts the return.
        /// </summary>
        int attackCount;

        /// <summary>
        /// Pending attack infos, with the front one being acted on; curModel keeps the last one
        /// dequeued so GetCurResoult still has a value once the queue is empty.
        /// </summary>
        Queue<ActorAttackInfo> que;
        ActorAttackInfo curModel;

        /// <summary>
        /// Prefix of the return tween id; moveBack and cancleMoveBack append GetHashCode so each
        /// instance kills only its own tween.
        /// </summary>
        string tweenMoveBack = "moveBack";
        int comboCount;

        /// <summary>
        /// Units per second for moves; getTimer divides distance by it, so 600 units takes 0.3 s.
        /// </summary>
        float moveSpeed = 2000;

        public ActorAttackAnimCtr()
        {
            que = new Queue<ActorAttackInfo>();
        }
        public ActorAttackAnimCtr SetOldPos(Vector3 _OldPos)
        {
            oldPos = _OldPos;
            return this;
        }
        public ActorAttackAnimCtr SetDel(System.Action<DealPowerResoultModel, int, int> _DelAnimAttack, System.Action<int> _DelMoveback)
        {
            delAnimAttack = _DelAnimAttack;
            delMoveBackFinsh = _DelMoveback;
            return this;
        }
        public ActorAttackAnimCtr SetAnimCtr(int _Index, QSpinePeopleCtr _Anim)
        {
            index = _Index;
            animCtr = _Anim;
            return this;
        }
        public void SetInfo(ActorAttackInfo _Info)
        {
            que.Enqueue(_Info);
        }
        /// <summary>
        /// Returns the queue front if there is one, else the last dequeued info, which stays null
        /// until eventDeal has dequeued once.
        /// </summary>
        public ActorAttackInfo GetCurResoult()
        {
            if (0 < que.Count)
                return que.Peek();
            return curModel;
        }
        public void Init()
        {
            attackCount += 1;
            animCtr.PlayAnim(eAnimState.Standby, null, null);
            moveForward();
        }
        /// <summary>
        /// If the actor is already returning, the return tween is killed and the run restarts from
        /// its current position; otherwise the added count is picked up when eventFinsh sees
        /// attackCount above zero.
        /// </summary>
        public void Continue(ActorAttackInfo _Model)
        {
            attackCount += 1;
            SetInfo(_Model);
            if (state == eHeroMoveState.MoveBack)
            {
                cancleMoveBack();
                moveForward();
            }
        }
        /// <summary>
        /// Special skill 1, then special skill 2, take over the approach in either branch;
        /// otherwise the actor tweens to the target x with a move sound when out of range, or
        /// attacks in place.
        /// </summary>
        void moveForward()
        {
            state = eHeroMoveState.MoveForward;

            var _Pos = this.GetTargetPos();
            var _TargetX = _Pos.x;
            if (GetIsNeedMove())
            {
                if (CheckSkillSpecial1())
                {
                    SpecialSkillDeal1(_TargetX);
                        return;
                }
                if (CheckSkillSpecial2())
                {
                    SpecialSkillDeal2(_TargetX);
                    return;
                }

                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_people_move);
                animCtr.transform
                    .DOLocalMoveX(_TargetX, getTimer(_TargetX))
                    .OnComplete(() =>
                    {
                        attacking();
                    });
            }
            else
            {
                if (CheckSkillSpecial1())
                {
                    SpecialSkillDeal1(_TargetX);
                        return;
                }
                if (CheckSkillSpecial2())
                {
                    SpecialSkillDeal2(_TargetX);
                        return;
                }
                attacking();
            }
        }

        /// <summary>
        /// 特殊技能处理1
        /// </summary>
        void SpecialSkillDeal1(float _TargetX)
        {
            // SkillNormal plays with no hit events; when it finishes, the spine is snapped to the
            // target x and attacking runs, where SkillNormal is swapped for SkillNext.
            animCtr.PlayAnim(eAnimState.SkillNormal, null, () =>
            {
                var _SpinePos = animCtr.GetSpinePos();
                _SpinePos.x = _TargetX;
                animCtr.SetPos(_SpinePos);
                attacking();

            });
        }
        /// <summary>
        /// 特殊技能处理2
        /// </summary>
        void SpecialSkillDeal2(float _TargetX)
        {
            //根据移动距离计算移动时间
            var _SourcePos = animCtr.transform.localPosition;
            // Duration uses 2000 directly, the same figure as moveSpeed's initial value; the tween
            // is linear and runs alongside the animation.
            var _CurTime = Math.Abs(_SourcePos.x - _TargetX) / 2000;

            animCtr.transform
                .DOLocalMoveX(_TargetX, _CurTime).SetEase(Ease.Linear);

            // Hits and the end of the attack come from this animation's eventDeal and eventFinsh,
            // so attacking is never called on this path.
            animCtr.PlayAnim(eAnimState.SkillNormal, eventDeal, eventFinsh);
        }

        /// <summary>
        /// True when the current attack is a normal skill or the last attack and the model has
        /// special 1; CheckSkillSpecial2 makes the same test for special 2, and moveForward checks
        /// special 1 first.
        /// </summary>
        bool CheckSkillSpecial1()
        {
            var _IsLast = GetCurResoult().isLastAtk;
            var _Model = GetCurResoult().model;
            var _State = _Model.state;
            return (_State == eAnimState.SkillNormal || _IsLast) &&
                animCtr.Model.GetSkillSpecial1();
        }
        bool CheckSkillSpecial2()
        {
            var _IsLast = GetCurResoult().isLastAtk;
            var _Model = GetCurResoult().model;
            var _State = _Model.state;
            return (_State == eAnimState.SkillNormal || _IsLast) &&
                animCtr.Model.GetSkillSpecial2();
        }

        /// <summary>
        /// Killing any earlier return tween with the same id first keeps only one return running.
        /// </summary>
        void moveBack()
        {
            var _HashCode = this.GetHashCode();
            var _TweenMoveBack = tweenMoveBack + _HashCode;
            DOTween.Kill(_TweenMoveBack);
            state = eHeroMoveState.MoveBack;
            animCtr.transform
                .DOLocalMoveX(oldPos.x, this.getTimer(oldPos.x))
                .SetId(_TweenMoveBack)
                .OnComplete(() =>
                {
                    moveFinsh();
                });
        }
        void moveFinsh()
        {
            // The component is destroyed at once after the callback, so nothing may call into it
            // afterwards.
            delMoveBackFinsh.Invoke(index);
            DestroyImmediate(this);
        }
        void cancleMoveBack()
        {
            var _HashCode = this.GetHashCode();
            var _TweenMoveBack = tweenMoveBack + _HashCode;
            DOTween.Kill(_TweenMoveBack);
        }
        void attacking()
        {
            // Once the battle is over, the actor returns and pending attacks are not played.
            if (MonoSingleton<DreamBattleMng>.Instance.BattlingIsOver())
            {
                moveBack();
                return;
            }
            
            state = eHeroMoveState.StartAttack;
            var _AnimState = GetCurResoult().GetAnimState(animCtr.Model);

            // With special 1, SpecialSkillDeal1 has already shown SkillNormal, so the follow-up
            // plays SkillNext instead.
            var _IsSkillSpecial = animCtr.Model.GetSkillSpecial1();
            if (_AnimState==eAnimState.SkillNormal&&_IsSkillSpecial)
                _AnimState = eAnimState.SkillNext;
            
            animCtr.PlayAnim(_AnimState, eventDeal, eventFinsh);
        }
        /// <summary>
        /// Fired once per hit with the hit index, and each hit spawns a bullet for the current
        /// info. When the index equals the combo count (the final hit), the front info is dequeued
        /// into curModel, so GetCurResoult then returns the next queued attack, or this one if none
        /// remain.
        /// </summary>
        void eventDeal(int _Index)
        {
            comboCount = animCtr.GetComboCount();
            MonoSingleton<QSpineMng>.Instance.SpawnBullet(animCtr, GetCurResoult(), comboCount, _Index, delAnimAttack);
            if (comboCount == _Index)
            {
                if (0 < que.Count)
                    curModel = que.Dequeue();
            }
        }
        /// <summary>
        /// Runs when an attack animation ends: with attacks still owed the actor approaches the
        /// next target, else it returns to oldPos.
        /// </summary>
        void eventFinsh()
        {
            attackCount -= 1;
            state = eHeroMoveState.EndAttack;
            if (attackCount <= 0)
                moveBack();
            else
                moveForward();
        }

        float getTimer(float _Target)
        {
            return this.getDistance(_Target) / moveSpeed;
        }
        /// <summary>
        /// Stands off from the target's first position by the attack range, on the side given by
        /// isLeft: target x 500, isLeft, range 120 gives x 380.
        /// </summary>
        Vector3 GetTargetPos()
        {
            var _CurModel = GetCurResoult();
            var _Pos = _CurModel.model.other.GetFirstPos();
            if (_CurModel.isLeft)
                _Pos += Vector3.left * GetRange(_CurModel.model.state, _CurModel.isLastAtk);
            else
                _Pos += Vector3.right * GetRange(_CurModel.model.state, _CurModel.isLastAtk);

            return _Pos;
        }
        /// <summary>
        /// Buff attacks never move. Others move when the distance to the target's first position
        /// exceeds the range, so a target 400 away with range 120 means a move.
        /// </summary>
        bool GetIsNeedMove()
        {
            var _Is = true;
            var _CurModel = GetCurResoult().model;
            var _IsLast = GetCurResoult().isLastAtk;
            var _State = _CurModel.state;
            if (_State == eAnimState.Buff)
                _Is = false;
            else
            {
                var _Range = GetRange(_State, _IsLast);
                var _Pos = _CurModel.other.GetFirstPos();

                _Is = _Range < getDistance(_Pos.x);
            }
            return _Is;
        }

        float getDistance(float _Target)
        {
            var _Result = Math.Abs(_Target - animCtr.transform.localPosition.x);
            return _Result;
        }
        /// <summary>
        /// Last attacks use skillRange whatever their state; Attack uses range, SkillNormal uses
        /// skillRange, and anything else gives 0. The result is scaled by 30, so a range of 4 gives
        /// 120 units.
        /// </summary>
        int GetRange(eAnimState _State, bool _IsLast)
        {
            var _Result = 0;
            if (_IsLast)
                _Result = animCtr.Model.skillRange;
            else if (_State == eAnimState.Attack)
                _Result = animCtr.Model.range;
            else if (_State == eAnimState.SkillNormal)
                _Result = animCtr.Model.skillRange;
            _Result *= 30;
            return _Result;
        }
    }
}
