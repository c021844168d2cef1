/*
 * Base class for one battle status effect. Its round and stack counters live in the `tpl`
 * template, and subclasses override the empty hooks. `StartRound` runs the start hook and then
 * counts down a non-debuff; `EndRound` counts down a debuff and then runs the end hook. When a
 * counter reaches zero, `removeBuff` asks the actor chosen by `isLeft` in `DreamBattleMng` to drop
 * the buff. The optional `uiCtr` is refreshed or pulsed after stack changes.
 */
using DG.Tweening;
using UnityEngine
    ;


namespace JiangHu {
    public abstract class Buff {
        /// <summary>
        /// Every counter read and write goes through this template, and `SetBuff` replaces it
        /// whole.
        /// </summary>
        public TplBuff tpl;
        /// <summary>
        /// Selects which `DreamBattleMng` actor owns the buff; it is true until `SetActor` runs.
        /// </summary>
        protected bool isLeft;
        /// <summary>
        /// May be null, so each use checks it first; `removeBuff` clears it.
        /// </summary>
        public BuffItemUICtr uiCtr;

        public Buff() {
            isLeft = true;
        }

        public string GetName() {
            return tpl.name;
        }

        public int GetBuffType() {
            return tpl.type;
        }

        public int GetRound() {
            return tpl.round;
        }

        public int GetStack() {
            return tpl.stack;
        }

        /// <summary>
        /// Merging is allowed only when the round counts are equal: rounds 2 and 2 merge, rounds 2
        /// and 3 do not.
        /// </summary>
        public virtual bool CanAdd(Buff _Buff) {
            return GetRound() == _Buff.GetRound();
        }

        public virtual void AddBuff(Buff _Buff) {
            tpl.stack += _Buff.GetStack();
        }

        /// <summary>
        /// Skipped when the stack is -1; for example, stack 3 with `_Num` 0.5 passes 4.5 to
        /// `QTool.FloatCelling`.
        /// </summary>
        public void StackAddScale(float _Num) {
            if (tpl.stack != -1) {
                tpl.stack = QTool.FloatCelling(tpl.stack * (1 + _Num));
                UpdateBuffUI();
            }
        }

        /// <summary>
        /// A negative argument lowers the stack, but reaching zero here does not remove the buff.
        /// </summary>
        public void AddStack(int _Stack) {
            if (tpl.stack != -1) {
                tpl.stack += _Stack;
                UpdateBuffUI();
            }
        }

        public void SetBuff(TplBuff _Buff) {
            tpl = _Buff;
        }

        public void SetActor(bool _IsLeft) {
            isLeft = _IsLeft;
        }

        public virtual void Init() {
        }

        public virtual bool IsDebuff() {
            return false;
        }

        /// <summary>
        /// The start hook runs before the count-down, so a buff that expires here has already acted
        /// this round.
        /// </summary>
        public void StartRound() {
            RealStartRound();
            if (!IsDebuff()) {
                cutRoundCount();
            }
        }

        /// <summary>
        /// `RealEndRound` still runs after a count-down that removed the buff.
        /// </summary>
        public void EndRound() {
            if (IsDebuff()) {
                cutRoundCount();
            }
            RealEndRound();
        }

        protected virtual void RealStartRound() {
        }

        protected virtual void RealEndRound() {
        }

        public virtual void AddHandCard(CardModel _Card) {
        }

        public virtual void SelfPlayCard(CardModel _Card, bool _Start) {

        }

        public virtual void OtherPlayCard(CardModel _Card, bool _Start) {

        }

        public virtual float GetNowValue(bool _Calcul) {
            return 0;
        }

        public virtual eHurtType GetChangeHurtType() {
            return eHurtType.None;
        }

        /// <summary>
        /// Round 1 becomes 0 and is removed; a round already at 0 is removed again; a negative
        /// round is never decremented or removed.
        /// </summary>
        protected void cutRoundCount() {
            if (0 < tpl.round) {
                tpl.round--;
            }
            if (tpl.round == 0) {
                removeBuff();
            }
        }

        /// <summary>
        /// With stack 3 and `_Count` 1, the stack becomes 2 and the top bar refreshes; stack 1
        /// becomes 0 and is removed; a stack already at 0 is removed; stack -1 is ignored.
        /// </summary>
        public void CutStackCount(int _Count = 1) {
            if (0 < tpl.stack) {
                tpl.stack -= _Count;
                if (tpl.stack == 0) {
                    removeBuff();
                }
                else {
                    MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateTopBuffInfo(isLeft);
                }
            }
            else if (tpl.stack == 0) {
                removeBuff();
            }
        }

        /// <summary>
        /// Clearing `uiCtr` first makes the later UI calls on this buff return early.
        /// </summary>
        protected virtual void removeBuff() {
            uiCtr = null;
            MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft).RemoveBuff(this);
        }

        /// <summary>
        /// Describes the stack that is passed in, not the current one, and appends a note when
        /// `TrimmingCutNum` is true.
        /// </summary>
        public string GetDesc(int _Stack) {
            string str = tpl.GetExplainInfo(_Stack);
            if (tpl.TrimmingCutNum()) {
                str += "(每触发1次减1层)";
            }
            return str;
        }

        public virtual string GetBuffCountInfo() {
            return string.Empty;
        }

        /// <summary>
        /// A positive stack overrides the round as the value. With round 2 and stack 3, a real use
        /// (`_Calcul` false) returns 3 and leaves stack 2; with stack -1 it returns 2 and cuts
        /// nothing.
        /// </summary>
        protected float SomeGetNowValue(bool _Calcul) {
            int num = 0;
            if (0 < tpl.round) {
                num = tpl.round;
            }
            if (0 < tpl.stack) {
                num = tpl.stack;
                if (!_Calcul) {
                    CutStackCount(1);
                }
            }
            if (0 < num && !_Calcul) {
                // If the cut removed the buff, `uiCtr` is null, so this returns without a pulse.
                DealBuffUI();
            }
            return num;
        }

        public UnityEngine.Sprite GetIcon() {
            return SpriteGetTool.GetBuffIcon(this);
        }

        public virtual string GetIconStr() {
            return string.Empty;
        }

        private void UpdateBuffUI() {
            if (uiCtr != null) {
                uiCtr.UpdateUI();
            }
        }

        public void SetBuffUI(BuffItemUICtr _Tra) {
            uiCtr = _Tra;
        }

        /// <summary>
        /// Chains a scale-up and a scale-down of 0.2 seconds each, while the UI content updates at
        /// once rather than after the tween.
        /// </summary>
        public void DealBuffUI() {
            if (uiCtr == null) {
                return;
            }
            Sequence seq = DOTween.Sequence();
            Tweener tween1 = uiCtr.transform.DOScale(1.3f, 0.2f);//放大
            Tweener tween2 = uiCtr.transform.DOScale(1, 0.2f);//缩小
            seq.Append(tween1);
            seq.Append(tween2);
            uiCtr.UpdateUI();
        }

        /// <summary>
        /// The default use consumes one stack and pulses the icon; subclasses add their effect
        /// before calling it.
        /// </summary>
        public virtual void DealBuff() {
            CutStackCount(1);
            DealBuffUI();
        }

        protected BattleActorCtr GetActor() {
            return MonoSingleton<DreamBattleMng>.Instance.GetActor(isLeft);
        }
    }
}
