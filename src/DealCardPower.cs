/*
 * Resolves one card effect in battle and builds the tooltip text for it. An Init or Deal entry
 * point loads a BattleEffectModel and gets a CardPowerEV from CardPowerEVFactroy, keyed by
 * EffectValueType. It binds that EV to the actor who owns the value: the attacker, or the opponent
 * found through DreamBattleMng.GetOtherCtr. Deal then splits the effect by OpActor and hands each
 * side to the virtual Deal(actor, type) hook that subclasses fill in, writing into the shared
 * DealPowerResoultModel. The description getters read the same curPowerInfo and ev, so an Init or
 * Deal call must come first.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 这个类用来处理单个卡牌效果的处理,用于tips显示
    /// 可以添加委托
    /// </summary>
    public class DealCardPower
    {
        /// <summary>
        /// The acting controller. Self resolves to it and Other to GetOtherCtr(attack); most entry
        /// points keep the previous value when they are passed a null controller.
        /// </summary>
        protected BattleActorCtr attack = null;
        protected JsonCardModel cardInfo = null;
        protected SkillModel skillInfo = null;
        /// <summary>
        /// Set only by DealSkill and stored for subclasses; nothing in this class reads it.
        /// </summary>
        protected object timingObj = null;
        /// <summary>
        /// Set by the private Init; most getters dereference it without a null check.
        /// </summary>
        protected BattleEffectModel curPowerInfo = null;
        /// <summary>
        /// Copied from OpActor. Double makes Deal run once for Self and once for Other.
        /// </summary>
        protected eActorType targetType;
        protected int powerIndex = 0;
        /// <summary>
        /// Null when the factory gives no EV; the numeric getters then return 0.
        /// </summary>
        protected CardPowerEV ev = null;
        //需要返回到表现层的内容：
       protected DealPowerResoultModel returnResoultModel = null;

        /// <summary>
        /// Placeholder words that RemoveFacSubOther replaces, by index, with the card's sub type,
        /// faction and name.
        /// </summary>
        private List<string> info = new List<string>{ "同职业","同阵营","同名"};
         /// <summary>
         /// 获取实际数值
         /// </summary>
         /// <returns></returns>
         public int GetNumInt()
         {
            // Returns 0 without an EV. It returns the live EV value only while an attacker is set
            // and the battle is not over; otherwise it returns the base table integer.
            if (this.ev != null)
            {
                if (this.attack != null && !MonoSingleton<DreamBattleMng>.Instance.BattlingIsOver())
                {
                    return this.ev.GetRealEffectValue();
                }
                else
                {
                    return this.GetBaseNumInt();
                }
            }
            else
            {
                return 0;
            }
         }

        protected int GetBaseNumInt()
        {
            if (this.ev != null)
            {
                return this.ev.GetBaseInfoInt();
            }
            else
            {
                return 0;
            }
        }

        protected float GetBaseNumFloat()
        {
            if (this.ev != null)
            {
                return this.ev.GetBaseInfoFloat();
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 没有牌在战斗中的时候的剩余值
        /// </summary>
        /// <returns></returns>
        private int GetNoBattlingLeftNumInfo()
        {
            if (this.ev != null)
            {
                return this.ev.GetNoBattlingLeftNumInfo();
            }
            else
            {
                return 0;
            }
        }

        private List<int> GetBattlingLeftNumInfo(eCardRightType _Type)
        {
            // A -1 entry means there is no value to show.
            List<int> info = new List<int>{-1};
            // Damage rows delegate to the subclass hook. For any other row, only a Self-targeted
            // power fills slot 0.
            if(_Type == eCardRightType.damage)
            {
                info = this.GetBattlingDamage();
            }else
            {
                if(this.curPowerInfo.OpActor == eActorType.Self)
                {
                   info[0] = this.GetNumInt();
                }
            }
            return info;
        }

        private void Init(BattleEffectModel _Model)
        {
            this.curPowerInfo = _Model;
            this.ev = CardPowerEVFactroy.CreateEV(this.curPowerInfo.EffectValueType);
            this.targetType = this.curPowerInfo.OpActor;
            // Clears skillInfo, so DealSkill must assign its skill after calling this.
            this.skillInfo = null;
        }

        /// <summary>
        /// Card path: _PowerIndex picks which power of the card is loaded.
        /// </summary>
        public void Init(JsonCardModel _Info, int _PowerIndex, BattleActorCtr _Ctr = null)
        {
            this.cardInfo = _Info;
            this.powerIndex = _PowerIndex;
            this.Init(this.cardInfo.GetPowerByIndex(_PowerIndex));
            if (_Ctr != null)
            {
                this.attack = _Ctr;
            }

            if (this.ev != null)
            {
                BattleActorCtr ctr = null;
                // This checks _Ctr and not attack, so when this call passes no controller the EV
                // gets null, even if attack still holds a controller from earlier.
                if (_Ctr != null)
                {
                    //如果是自己，直接赋值，否则取对方
                    ctr = (this.curPowerInfo.EffectValueActor == eActorType.Self) ? this.attack : MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack);
                }
                this.ev.InitCardHaveActor(ctr, _Info, _PowerIndex);
            }
        }

        /// <summary>
        /// Unlike the card overload, ctr defaults to attack here, so a controller set by an earlier
        /// call is still used.
        /// </summary>
        public void Init(BattleEffectModel _Info, BattleActorCtr _Ctr = null)
        {
            this.Init(_Info);
            if (_Ctr != null)
            {
                this.attack = _Ctr;
            }

            if (this.ev != null)
            {
                BattleActorCtr ctr = this.attack;
                if (this.attack != null)
                {
                    //如果是自己，直接赋值，否则取对方
                    ctr = (this.curPowerInfo.EffectValueActor == eActorType.Self) ? this.attack : MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack);
                }
                this.ev.InitSpecialCardHaveActor(ctr, _Info);
            }
        }

        public void Deal(BattleActorCtr _Ctr, JsonCardModel _Info, int _PowerIndex, DealPowerResoultModel _Resoult)
        {
            // The result model is stored before Init so that the subclass Deal writes into it.
            this.returnResoultModel = _Resoult;
            this.Init(_Info, _PowerIndex, _Ctr);
            this.Deal();
        }

        /// <summary>
        /// 设置返回对象
        /// </summary>
        /// <param name="_Model"></param>
        public void SetReturnResoultModel(DealPowerResoultModel _Model)
        {
            this.returnResoultModel = _Model;
        }

        //战术卡使用
        public void Deal(BattleActorCtr _Ctr, BattleEffectModel _Model)
        {
            // Builds a fresh result model for this actor and forwards to the three-argument
            // overload.
            this.SetReturnResoultModel(new DealPowerResoultModel(_Ctr));
            this.Deal(_Ctr, _Model, this.returnResoultModel);
        }

        public void Deal(BattleActorCtr _Ctr, BattleEffectModel _Model,DealPowerResoultModel _Resoult)
        {
            this.SetReturnResoultModel(_Resoult);
            // Assigned unconditionally, even when null, unlike the other entry points.
            this.attack = _Ctr;
            this.Init(_Model);
            if (this.ev != null)
            {
                BattleActorCtr ctr = null;
                if (_Ctr != null)
                {
                    //如果是对方，取对方，否则直接赋值
                    ctr = (this.curPowerInfo.EffectValueActor == eActorType.Other) ? MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack) : this.attack;
                }
                this.ev.InitSpecialCardHaveActor(ctr, _Model);
            }
            this.Deal();
        }

        public void DealSkill(BattleActorCtr _Ctr, SkillModel _Skill, BattleEffectModel _Model, DealPowerResoultModel _Resoult, object _Info)
        {
            this.timingObj = _Info;
            this.returnResoultModel = _Resoult;
            // Init resets skillInfo, so the skill is assigned after it.
            this.Init(_Model);
            this.skillInfo = _Skill;
            if (_Ctr != null)
            {
                this.attack = _Ctr;
            }
            if (this.ev != null)
            {
                BattleActorCtr ctr = this.attack;
                if (this.attack != null)
                {
                    //如果是自己，直接赋值，否则取对方
                    ctr = (this.curPowerInfo.EffectValueActor == eActorType.Self) ? this.attack : MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack);
                }
                this.ev.InitSkill(ctr, _Model, _Skill);
            }
            this.Deal();
        }

        /// <summary>
        /// 效果实现
        /// </summary>
        private void Deal()
        {
            // For Double the Self side is applied before the Other side, and each reaches the
            // virtual hook with its own controller.
            if (this.targetType == eActorType.Double)
            {
                this.Deal(eActorType.Self);
                this.Deal(eActorType.Other);
            }
            else
            {
                this.Deal(this.targetType);
            }
        }

        private void Deal(eActorType _Type)
        {
            // Any type other than Self resolves to the opponent.
            BattleActorCtr ctr = (_Type == eActorType.Self) ? this.attack : MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack);
            this.Deal(ctr, _Type);
        }

        /// <summary>
        /// Empty hook; subclasses apply the effect to _Actor here.
        /// </summary>
        protected virtual void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
        }

        /// <summary>
        /// 获得效果解释信息,前面是，后面是数值
        /// </summary>
        /// <returns></returns>
        public virtual string GetExplainInfo()
        {
            string t1 = string.Empty;
            eTriggerCondition tType = this.curPowerInfo.TriggerCon;
            // A trigger line is built only for conditions that HaveExplore accepts, and never for
            // hand timing or passive triggers.
            if (tType != eTriggerCondition.HandTiming && tType != eTriggerCondition.HandPassive && this.HaveExplore(tType))
            {
                // Colors the trigger name with a fixed color and appends its explanation after a
                // colon.
                t1 = QExtend.ChangeStrColor(QLangeage.TranTriggerConditionToStr(tType),"#E83654FF") + ":" + QLangeage.GetExplainInfo(tType);
                t1 = this.RemoveFacSubOther(t1);
            }
            // The EV explanation follows on a new line. If either part is empty, no separator is
            // added.
            string t2 = this.ev.GetExplainInfo();
            if (!string.IsNullOrEmpty(t2))
            {
                if (!string.IsNullOrEmpty(t1))
                {
                    t1 += "\r\n";
                }
                t1 += t2;
            }
            return t1;
        }

        /// <summary>
        /// 获得实时解释信息,前面是，后面是数值
        /// </summary>
        /// <returns></returns>
        public string GetRealDescInfo()
        {
            eTriggerCondition tType = this.curPowerInfo.TriggerCon;
            string t1 = string.Empty;
            // Hand timing and passive powers use the card's timing text as their prefix. There is
            // no prefix when no card is loaded or the effect type is 35 or 37. Every other trigger
            // uses its own name.
            if (tType == eTriggerCondition.HandTiming || tType == eTriggerCondition.HandPassive)
            {
                int powerType = this.curPowerInfo.EffectValueType;
                if (this.cardInfo != null && powerType != 35 && powerType != 37)
                {
                    //第一段能力描述
                    t1 = this.cardInfo.Gen.GetTimingDesc() + ":";
                }
            }
            else
            {
                t1 = QLangeage.TranTriggerConditionToStr(tType);
            }
            t1 = this.RemoveFacSubOther(t1);
            // The colon and color are added only for triggers that HaveExplore accepts, so a
            // RoundStart prefix stays bare.
            if (this.HaveExplore(tType))
            {
                t1 = QTool.ChangeStrColor(t1+":","#E83654FF");
            }
           
            string t2 = this.getRealDescInfo();
            if (!string.IsNullOrEmpty(t2))
            {
                // The current-number text from the EV is appended after the subclass description.
                t1 += t2;

                if(ev != null)
                {
                    t1 += ev.GetCurNumDesc();
                }
                

            }
            else
            {
                // An empty subclass description blanks the whole result, including the trigger
                // prefix.
                t1 = string.Empty;
            }
          

            return t1;
        }
        /// <summary>
        /// Subclasses return true to take part in the remaining-count display for the given row
        /// type.
        /// </summary>
        protected virtual bool GetIsCardLeft(eCardRightType _Type)
        {
            return false;
        }

        /// <summary>
        /// Returns [-1] when nothing applies. During battle it needs the attacker's condition check
        /// to pass for this card's trigger. Outside battle, only powers triggered Now show the EV's
        /// remaining number.
        /// </summary>
        public List<int> GetLeftValueInfo(eCardRightType _Type)
        {
            List<int> info = new List<int>{-1};
            //是否是剩余牌显示
            bool isLeft = this.GetIsCardLeft(_Type);
            if (isLeft)
            {
                if (this.attack != null && !MonoSingleton<DreamBattleMng>.Instance.BattlingIsOver())
                {
                    bool isConditionOk = this.attack.IsConditionOk(this.cardInfo, curPowerInfo.TriggerCon, false);
                    if (isConditionOk)
                    {
                        info = this.GetBattlingLeftNumInfo(_Type);
                    }

                }
                else
                {
                    //没有牌打出时
                    if (this.curPowerInfo.TriggerCon == eTriggerCondition.Now)
                    {
                        int tNumInt = this.GetNoBattlingLeftNumInfo();
                        info[0] = tNumInt;
                    }
                }
            }

            return info;
        }

        /// <summary>
        /// Only Front-type EVs contribute text here. Normal and Detail put their numbers in
        /// getNumDesc instead.
        /// </summary>
        protected virtual string getRealDescInfo()
        {
            string str = string.Empty;
            if (this.ev != null)
            {
                if (this.ev.GetDescType() == eCardDescType.Front)
                {
                    str += this.ev.GetNumAboutDesc();
                }
            }

            return str;
        }

        /// <summary>
        /// 如果是敌人的话，不显示敌人的对象操作
        /// </summary>
        /// <param name="_Enemy"></param>
        /// <returns></returns>
        public string getTargetOpDesc(bool _Enemy)
        {
            string str = QLangeage.TranInfoToStr(this.targetType);
            // When describing an enemy's card, the target word is hidden for powers aimed at that
            // card's own side.
            if (_Enemy && this.curPowerInfo.OpActor == eActorType.Self)
            {
                str = string.Empty;
            }
            return str;
        }

        public string getNumDesc()
        {
            // Stays "?" when there is no EV or the description type is none of the three cases
            // below.
            string str = "?";
            if (this.ev != null)
            {
                // Normal gives the value plus its related text, Front gives only the value, and
                // Detail gives only the related text.
                switch (this.ev.GetDescType())
                {
                    case eCardDescType.Normal:
                        str = this.ev.GetDescEffectValue();
                        str += this.ev.GetNumAboutDesc();
                        break;
                    case eCardDescType.Front:
                        str = this.ev.GetDescEffectValue();
                        break;
                    case eCardDescType.Detail:
                        str = ev.GetNumAboutDesc();
                        break;
                }
            }
            
            return str;
        }

        /// <summary>
        /// 获得数值对象描述
        /// </summary>
        /// <returns></returns>
        public string GetNumTarget()
        {
            return QLangeage.TranInfoToStr(this.curPowerInfo.EffectValueActor);
        }

        /// <summary>
        /// True only for a non-null actor of the QiZong faction.
        /// </summary>
        protected bool IsMp(BattleActorCtr _Actor)
        {
            bool result = false;
            if (_Actor != null)
            {
                result = (_Actor.Model.faction == eHeroFaction.QiZong);
            }
            return result;
        }

        protected bool IsMp(eActorType _Type)
        {
            bool result = false;
            // Without an attacker the result is false; the Other side is looked up through
            // GetOtherCtr.
            if (this.attack != null)
            {
                if (_Type == eActorType.Self)
                {
                    result = (this.attack.Model.faction == eHeroFaction.QiZong);
                }
                else
                {
                    result = (MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack).Model.faction == eHeroFaction.QiZong);
                }
            }
            return result;
        }

        protected string GetNormalNumDesc()
        {
            string result = string.Empty;
            // An effect type of 22 prints "所有". Otherwise the number is printed, so a value of 3
            // gives "3张".
            if (this.GetIsAllHandCard())
            {
                result = "所有";
            }
            else
            {
                int numInt = this.GetNumInt();
                result = numInt + "张";
            }
            return result;
        }

        protected bool HaveExplore(eTriggerCondition _Codition)
        {
            // Every condition listed below returns false and any other returns true.
            bool result = true;
            switch (_Codition)
            {
                case eTriggerCondition.OtherIce:
                case eTriggerCondition.OtherDrug:
                case eTriggerCondition.OtherFlame:
                case eTriggerCondition.HandTiming:
                case eTriggerCondition.HandPassive:
                case eTriggerCondition.None:
                case eTriggerCondition.Now:
                case eTriggerCondition.RoundStart:
                case eTriggerCondition.Revolt:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// 替换字符
        /// 可能在效果解释描述使用
        /// 这个方法可能是一个伪需求，就是手动的写相关描述文字，没有动态取值
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string RemoveFacSubOther(string str)
        {
            // Without a card the string comes back unchanged. Each placeholder has every
            // occurrence replaced.
            if (this.cardInfo != null)
            {
                if (str.Contains(info[0]))
                {
                    str = str.Replace(info[0], QLangeage.TranInfoToStr(this.cardInfo.GetSubType()));
                }
                if (str.Contains(info[1]))
                {
                    string tStr = QLangeage.TranInfoToStr(this.cardInfo.GetFaction());
                    str = str.Replace(info[1], tStr);
                }
                if (str.Contains(info[2]))
                {
                    str = str.Replace(info[2], this.cardInfo.GetName());
                }
            }
            return str;
        }
        /*
     * 返回值等于-1 也是无效
     */
        protected virtual List<int> GetBattlingDamage( )
        {
            // Default damage info of [-1], which callers read as no value.
            List<int> tInfo = new List<int>{ -1 };
            return tInfo;           
        }

        public virtual string GetEffectName()
        {
            // Default is an empty name; subclasses may override it.
            return string.Empty;
        }

        protected bool GetIsAllHandCard()
        {
            return this.curPowerInfo.EffectValueType == 22;
        }
    }
}
