/*
 * Plays a two-sided robot battle on screen. BattlingStart binds each side's stats panel and spine
 * controller, ShowRound resets per-round state and positions, and ShowAction plays one action,
 * first walking the attacker forward when its skill is in the close-attack list. Spine callbacks
 * drive the rest: a "hit" or "buff" event applies the action's stat changes to both panels. A
 * finished atk, buff or dead animation calls AttackFinsh, which may walk both sides home and then
 * invokes the callback stored by ShowAction. The fields action, delFinsh, isNeedBack and
 * leftMoveAtk carry the current action's state between these calls, and each ShowAction overwrites
 * them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace JiangHu
{
    /// <summary>
    /// 战斗主界面
    /// </summary>
    public class RobotBattlingUICtr : QUIPanel
    {
        /// <summary>
        /// 左侧ui控制脚本
        /// </summary>
        private RobotUserUICtr leftUICtr;
        /// <summary>
        /// 右侧ui控制脚本
        /// </summary>
        private RobotUserUICtr rightUICtr;
        /// <summary>
        /// 左侧spine位置
        /// </summary>
        private Transform traLeftPoint;
        /// <summary>
        /// 右侧spine位置
        /// </summary>
        private Transform traRightPoint;
        /// <summary>
        /// 左侧spine控制器
        /// </summary>
        private QSpineNormalCtr leftSpineCtr;
        /// <summary>
        /// 右侧spine控制器
        /// </summary>
        private QSpineNormalCtr rightSpineCtr;
        /// <summary>
        /// 移动距离
        /// </summary>
        private const int moveDistan = 450;
        /// <summary>
        /// 是否需要返回原位
        /// </summary>
        private bool isNeedBack;
        /// <summary>
        /// 当前回合
        /// </summary>
        private int curRound;
        /// <summary>
        /// 左侧是否有移动攻击
        /// </summary>
        private int leftMoveAtk;
        /// <summary>
        /// 结束时回调
        /// </summary>
        private Action delFinsh;
        /// <summary>
        /// 行为脚本
        /// </summary>
        private JsonActionModel action;
        /// <summary>
        /// 近战技能列表
        /// </summary>
        private List<int> closeAttackIds = new List<int> { 1, 6, 9, 14, 15, 19, 22, 25, 26, 27, 28, 29, 30, 31, 35 };

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Init()
        {
            base.Init();
            // UpdateInfo receives these anchors as the points for newly created spine objects, so
            // they must be found before BattlingStart runs.
            traLeftPoint = GetTra("leftPoint");
            traRightPoint = GetTra("rightPoint");
            leftUICtr = GetGo<RobotUserUICtr>("left");
            rightUICtr = GetGo<RobotUserUICtr>("right");
            // The side panels are initialised once here so their widget and skill-slot references
            // are ready before UpdateInfo calls into them.
            leftUICtr.Init();
            rightUICtr.Init();
        }

        /// <summary>
        /// 退出
        /// </summary>
        public override void Exit()
        {
            base.Exit();
        }

        /// <summary>
        /// 战斗开始
        /// </summary>
        /// <param name="info">战斗信息</param>
        public void BattlingStart(JsonGundamBattleInfo info)
        {
            // UpdateInfo takes the spine field by ref, so the first battle stores the new
            // controller in leftSpineCtr or rightSpineCtr, and later battles reuse it.
            UpdateInfo(leftUICtr, info.GundamId1, info.Skill1, info.Prop1, traLeftPoint, ref leftSpineCtr);
            UpdateInfo(rightUICtr, info.GundamId2, info.Skill2, info.Prop2, traRightPoint, ref rightSpineCtr);
            // This must come after both UpdateInfo calls, because the controllers may not exist
            // before them.
            leftSpineCtr.SetDir(false);
            rightSpineCtr.SetDir(true);
            Debug.Log("回合数:" + info.Info.Count);
        }

        /// <summary>
        /// 移动到目标位置
        /// </summary>
        /// <param name="_Left">左侧移动</param>
        /// <param name="_DelFinsh">回调</param>
        private void MoveTarget(bool _Left, Action _DelFinsh)
        {
            QSpineNormalCtr move = _Left ? leftSpineCtr : rightSpineCtr;
            // The left attacker goes to local x 450 and the right one to -450, relative to its own
            // anchor; MoveBack later returns both to 0.
            float posX = _Left ? moveDistan : -moveDistan;
            move.transform.DOLocalMoveX(posX, 0.5f).SetEase(Ease.Linear).OnComplete(() =>
            {
                _DelFinsh();
            });
        }

        /// <summary>
        /// 移动回到原位
        /// </summary>
        /// <param name="_DelFinsh">回调</param>
        public void MoveBack(Action _DelFinsh)
        {
            // Both sides are tweened back even if only one moved; a robot that never moved just
            // tweens from 0 to 0.
            leftSpineCtr.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.Linear);
            rightSpineCtr.transform.DOLocalMoveX(0, 0.5f).SetEase(Ease.Linear);

            // The callback runs on a separate 0.5 s timer that matches the tween length, not on
            // either tween's completion.
            QTool.WaitTime(0.5f, _DelFinsh, string.Empty);
        }

        /// <summary>
        /// 显示回合(回到初始位置)
        /// </summary>
        /// <param name="_CurRound">当前回合</param>
        public void ShowRound(int _CurRound)
        {
            // AttackFinsh reads curRound later to tell whether this is the last round.
            curRound = _CurRound;
            isNeedBack = false;
            // Clearing leftMoveAtk lets the first close attack of the new round walk forward
            // again.
            leftMoveAtk = 0;
            // Snaps both robots back to their anchor origin in case the previous round left them
            // moved.
            leftSpineCtr.SetPos(Vector3.zero, Space.Self);
            rightSpineCtr.SetPos(Vector3.zero, Space.Self);
        }

        /// <summary>
        /// 显示行为
        /// </summary>
        /// <param name="_IsBack">是否需要返回原位</param>
        /// <param name="_Action">行为</param>
        /// <param name="_Finsh">完成回调</param>
        public void ShowAction(bool _IsBack, JsonActionModel _Action, Action _Finsh)
        {
            // The spine callbacks read action and delFinsh later, so they always refer to the
            // latest call.
            isNeedBack = _IsBack;
            delFinsh = _Finsh;
            action = _Action;
            // Side 1 means the left robot acts; any other value picks the right one.
            bool left = (action.GetSide() == 1);
            QSpineNormalCtr nowAtk = left ? leftSpineCtr : rightSpineCtr;
            // leftMoveAtk is set for whichever side moves. After the first close attack in a
            // round, later ones play in place. Example: skill 6 with leftMoveAtk 0 walks and then
            // plays, while a skill 9 later in the same round plays at once.
            if (CheckClose(action) && (leftMoveAtk == 0))
            {
                leftMoveAtk = 1;
                // The attack animation starts only after the walk tween completes.
                MoveTarget(left, () =>
                {
                    ShowAction(nowAtk, action);
                });
            }
            else
            {
                ShowAction(nowAtk, action);
            }
        }

        /// <summary>
        /// 检查是否需要移动
        /// </summary>
        /// <param name="_Action">行为类</param>
        /// <returns>True( 移动</returns>
        private bool CheckClose(JsonActionModel _Action)
        {
            // Linear search of the fixed id list; an id outside it, such as 2, plays at the
            // current position.
            return closeAttackIds.Contains(_Action.GetSkillId());
        }

        /// <summary>
        /// 是不是BUFF攻击
        /// </summary>
        /// <param name="_Action">行为类</param>
        /// <returns>True: BUFF攻击</returns>
        private bool GetIsBuff(JsonActionModel _Action)
        {
            return (_Action.GetStatus() == (int)eRobotStatus.Buff);
        }

        /// <summary>
        /// 实际播放行为动画
        /// </summary>
        /// <param name="_Ctr">播放角色</param>
        /// <param name="_Action">行为类</param>
        private void ShowAction(QSpineNormalCtr _Ctr, JsonActionModel _Action)
        {
            TplRobotSkill skill = TplRobotSkill.GetTpl(_Action.GetSkillId());
            // Buff-status actions use the shared buff animation instead of the skill's own, and
            // SpineAnimFinsh treats buff as ending the action.
            if (GetIsBuff(_Action))
            {
                _Ctr.PlayAnim(RobotAnimName.buff, false);
            }
            else
            {
                _Ctr.PlayAnim(skill.GetAnimName(), false);
            }
            RobotUserUICtr.ShowHudInfo(_Ctr, skill.GetName(), false, "#59E800FF");
        }

        /// <summary>
        /// 获取对立面
        /// </summary>
        /// <param name="_Self">自己方</param>
        /// <returns>对立面</returns>
        private QSpineNormalCtr GetOther(QSpineNormalCtr _Self)
        {
            // Only the left controller is tested; any other argument, including null, yields left.
            if (leftSpineCtr.Equals(_Self))
            {
                return rightSpineCtr;
            }
            else
            {
                return leftSpineCtr;
            }
        }

        /// <summary>
        /// 更新双方信息
        /// </summary>
        /// <param name="_UICtr">左右UI脚本</param>
        /// <param name="_Id">机甲ID</param>
        /// <param name="_Skill">技能</param>
        /// <param name="_Prop">属性</param>
        /// <param name="_Point">挂载点</param>
        /// <param name="_Ctr">动画脚本</param>
        private void UpdateInfo(RobotUserUICtr _UICtr, int _Id, List<int> _Skill, List<int> _Prop, Transform _Point, ref QSpineNormalCtr _Ctr)
        {
            // The robot template found by id supplies the display name and the spine model used
            // below.
            TplRobotProp tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.RobotProp, _Id) as TplRobotProp;
            _UICtr.UpdateInfo(_Prop);
            _UICtr.UpdateName(tpl.GetName());
            // First use creates a spine object at the anchor; later calls reload the model's
            // skeleton data into the existing controller.
            if (null == _Ctr)
            {
                _Ctr = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.RobotSpine, tpl.GetSpineModle(), _Point);
            }
            else
            {
                var sda = QLoad.LoadSDA(eABType.RobotSpine, tpl.GetSpineModle());
                _Ctr.Init(sda, string.Empty);
            }
            // The handlers are registered on every call, whichever branch ran.
            _Ctr.SetCustonEvent(CustomEvent);
            _Ctr.SetCompleteFinsh(SpineAnimFinsh);
            _Ctr.PlayAnim(RobotAnimName.standby, true, false);
            // The panel keeps this controller so its floating numbers and dead animation attach to
            // this robot.
            _UICtr.SetCtr(_Ctr, _Skill);
        }

        /// <summary>
        /// 自定义动画
        /// </summary>
        /// <param name="_Ctr">动画脚本</param>
        /// <param name="_trackEntry">动画类</param>
        /// <param name="_event">事件类</param>
        private void CustomEvent(QSpineNormalCtr _Ctr, Spine.TrackEntry _trackEntry, Spine.Event _event)
        {
            // Only the "hit" and "buff" event names act; all others are ignored.
            switch (_event.data.Name)
            {
                case "hit":
                    // On a hit the opponent of the event's owner plays damage, and then both
                    // panels apply the stat changes.
                    QSpineNormalCtr other = GetOther(_Ctr);
                    other.PlayAnim(RobotAnimName.damage, false);
                    UpdateChange();
                    break;
                case "buff":
                    UpdateChange();
                    break;
            }
        }

        /// <summary>
        /// 更新属性调整
        /// </summary>
        private void UpdateChange()
        {
            // The S-change list goes to the acting side's panel and the E-change list to the
            // other. When the side is 2, the right panel gets GetSChange and the left gets
            // GetEChange.
            List<int> left = action.GetSide() == 1 ? action.GetSChange() : action.GetEChange();
            List<int> right = action.GetSide() == 1 ? action.GetEChange() : action.GetSChange();
            leftUICtr.UpdateChange(left);
            rightUICtr.UpdateChange(right);
        }

        /// <summary>
        /// 动作完成
        /// </summary>
        /// <param name="_Ctr">动画脚本</param>
        /// <param name="_trackEntry">动画类</param>
        private void SpineAnimFinsh(QSpineNormalCtr _Ctr, Spine.TrackEntry _trackEntry)
        {
            string aniName = _trackEntry.animation.Name;
            // Damage, atk and buff animations return the robot to looping standby.
            if ((aniName == RobotAnimName.damage) || 
                (aniName == RobotAnimName.atk) || 
                (aniName == RobotAnimName.buff))
            {
                _Ctr.PlayAnim(RobotAnimName.standby, true);
            }
            // Only atk, buff or dead end the action. A finished damage animation does not, and a
            // skill animation with any other name neither returns to standby nor advances.
            if ((aniName == RobotAnimName.atk) || 
                (aniName == RobotAnimName.buff) || 
                (aniName == RobotAnimName.dead))
            {
                AttackFinsh();
            }
        }

        /// <summary>
        /// 攻击结束，进行到下一个流程
        /// </summary>
        private void AttackFinsh()
        {
            // isNeedBack is cleared before the walk home, so another finish during the wait skips
            // the walk and calls the callback directly.
            if (isNeedBack)
            {
                isNeedBack = false;
                MoveBack(() =>
                {
                    JsonGundamBattleInfo info = MonoSingleton<RobotBattlingMng>.Instance.GetBattleInfo();
                    QSpineNormalCtr winner = info.WinSide == 1 ? leftSpineCtr : rightSpineCtr;
                    QSpineNormalCtr loser = GetOther(winner);
                    // Last-round test: with 5 rounds the last index is 4, so curRound 4 puts the
                    // winner in standby; earlier rounds restore the loser instead.
                    if ((info.Info.Count - 1) <= curRound)
                    {
                        winner.PlayAnim(RobotAnimName.standby);
                    }
                    else
                    {
                        loser.PlayAnim(RobotAnimName.standby);
                    }
                    // The round callback runs only after the walk home; without isNeedBack it runs
                    // at once in the else branch.
                    delFinsh();
                });
            }
            else
            {
                delFinsh();
            }
        }
    }
}
