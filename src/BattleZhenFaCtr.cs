namespace JiangHu
{
    public class BattleZhenFaCtr : IOtherCard
    {
        /// <summary>
        /// Formation template id; RemoveSelf passes it to the owning actor to detach this
        /// formation.
        /// </summary>
        public int id;
        private int star;
        /// <summary>
        /// Countdown of qualifying triggers left; each DealEffect lowers it by one and the effect
        /// fires when it reaches zero or below, so an Init count of 2 fires on the second
        /// qualifying trigger.
        /// </summary>
        private int num;
        private bool isLeft;
        private eTimingType timingType;
        private eActorType timingTarge;
        private BattleEffectModel effectModel;
        private int timingValue;
        /// <summary>
        /// Latch that stops the DamgeMore check from firing more than once per round; it is cleared
        /// at RoundStart.
        /// </summary>
        private bool timingDamageMore;

        public BattleZhenFaCtr()
        {
            this.timingType = eTimingType.None;
        }

        /// <summary>
        /// Copies the timing rules and effect from the template; until this runs, timingType stays
        /// None.
        /// </summary>
        public void Init(bool _IsLeft, int _Star, TplCardFormation _ForInfo, int _Num)
        {
            this.isLeft = _IsLeft;
            this.id = _ForInfo.id;
            this.star = _Star;
            this.num = _Num;
            this.timingType = (eTimingType) _ForInfo.timing;
            this.timingTarge = (eActorType) _ForInfo.timingTarget;
            this.effectModel = this.getEffectModel(_ForInfo);
            this.timingValue = _ForInfo.timingValue;
        }

        public eActorType TimingTarget()
        {
            return this.timingTarge;
        }

        /// <summary>
        /// Raises the countdown, which delays when the effect fires.
        /// </summary>
        public void AddRoundCount(int _RoundCount)
        {
            this.num += _RoundCount;
        }

        public void TriggerInfo(eTimingType _TimeType, object _Info)
        {
            if (this.timingType == _TimeType)
            {
                // A PlayCardStart event counts only when its payload is a CardModel.
                if (_TimeType == eTimingType.PlayCardStart)
                {
                    CardModel model = _Info as CardModel;
                    if (model != null)
                    {
                        this.DealEffect();
                    }
                }
                else if (_TimeType == eTimingType.UseHandCount)
                {
                    // The payload must be a boxed int, and the event counts only when it equals
                    // timingValue.
                    int num = (int) _Info;
                    if (this.timingValue == num)
                    {
                        this.DealEffect();
                    }
                }
                else
                {
                    this.DealEffect();
                }
            }
            else if (((_TimeType == eTimingType.GetDamage) && (this.timingType == eTimingType.DamgeMore)) && !this.timingDamageMore)
            {
                // The threshold is timingValue percent of MaxHp, using integer math: MaxHp 1000
                // and timingValue 30 give 300, so the event counts once curRoundGetDamage reaches
                // 300.
                int num2 = this.GetActor().Model.MaxHp * this.timingValue / 100;
                if (num2 <= this.GetActor().Model.curRoundGetDamage)
                {
                    this.DealEffect();
                    this.timingDamageMore = true;
                }
            }
            // The latch is reset after the checks above, so the formation can trigger again in the
            // new round.
            if (_TimeType == eTimingType.RoundStart)
            {
                this.timingDamageMore = false;
            }
        }

        private void DealEffect()
        {
            this.num--;
            if (this.num <= 0)
            {
                // The effect plays on this formation's side, and then the formation removes itself
                // from its actor.
                MonoSingleton<DreamBattleMng>.Instance.PlaySpecialCardOne(this.isLeft, this.effectModel);
                this.RemoveSelf();
            }
        }

        public void RemoveSelf()
        {
            this.GetActor().RemoveZhenFa(this.id);
        }

        private BattleEffectModel getEffectModel(TplCardFormation _For)
        {
            // Turns the template's target, trigger, value and variation fields into a chained
            // effect model.
            return new BattleEffectModel(_For.effect).SetOpActor((eActorType) _For.target).SetTriggerTime((eTriggerCondition) _For.trigger).SetEffectValueInfo(_For.numType, (eActorType) _For.numTarget, _For.num).SetVariType((eVariType) _For.variType, _For.vari);
        }

        public int GetTId()
        {
            return this.id;
        }

        public int GetNum()
        {
            return this.num;
        }

        private BattleActorCtr GetActor()
        {
            // The actor is looked up by side on each call instead of being cached.
            return MonoSingleton<DreamBattleMng>.Instance.GetActor(this.isLeft);
        }

        public int GetStar()
        {
            return this.star;
        }
    }
}
