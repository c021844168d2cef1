/*
 * Applies and previews damage for a card effect. Deal hands the base hurt type to HurtDamge, which
 * computes the amount with CalculDamage, resolves the final hurt type with DamageType, applies it
 * to the receiver and then handles reflection, life steal and result records. GetBattlingDamage
 * previews the same numbers with the calculation flag set, and the text methods describe the
 * amount and any piercing type. Subclasses can change the starting type by overriding
 * GetBaseHurtType, and every method defers to its XLua bridge when that bridge is set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    /// <summary>
    /// 伤害
    /// </summary>
    public class DealCardPowerHurt : DealCardPower {
        /// <summary>
        /// Static XLua bridges for the constructor and each method below; a C# body runs only while
        /// its bridge is null.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        private static XLua.DelegateBridge __Hotfix0_Deal;

        private static XLua.DelegateBridge __Hotfix0_GetIsCardLeft;

        private static XLua.DelegateBridge __Hotfix0_getRealDescInfo;

        private static XLua.DelegateBridge __Hotfix0_GetExplainInfo;

        private static XLua.DelegateBridge __Hotfix0_GetBaseHurtType;

        private static XLua.DelegateBridge __Hotfix0_GetBattlingDamage;

        private static XLua.DelegateBridge __Hotfix0_HurtDamge;

        private static XLua.DelegateBridge __Hotfix0_CalculDamage;

        private static XLua.DelegateBridge __Hotfix0_DamageType;

        public DealCardPowerHurt()

        {

            XLua.DelegateBridge _gen_cmd = DealCardPowerHurt._c__Hotfix0_ctor;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp7(this);

                return;

            }

        }

        /// <summary>
        /// 处理
        /// </summary>
        /// <param name="_Actor"></param>
        /// <param name="_Type"></param>
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_Deal;

			if (_gen_cmd != null)

			{

				_gen_cmd.__Gen_Delegate_Imp437(this, _Actor, _Type);

				return;

			}
			// The receiver and its actor type come straight from the caller; HurtDamge treats
			// _Actor as the one taking the damage.
			this.HurtDamge(this.GetBaseHurtType(), _Actor, _Type);
        }
        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        protected override bool GetIsCardLeft(eCardRightType _Type)
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_GetIsCardLeft;

			if (_gen_cmd != null)

			{

                return (bool)_gen_cmd.__Gen_Delegate_Imp439(this, _Type);

			}

			// Only the damage right type counts for this handler; every other eCardRightType
			// returns false.
			if (_Type == eCardRightType.damage)
            {
                return true;
            }
            return false;
        }

        protected override string getRealDescInfo()
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_getRealDescInfo;

			if (_gen_cmd != null)

			{

                return _gen_cmd.__Gen_Delegate_Imp9(this) as string;

			}

			string nStr = base.getRealDescInfo();
			string temp = nStr;
			// Builds base prefix, 对, target text, 造成 and the number; when EffectValueType is 34
			// the text is rebuilt from a fresh base prefix with 此牌增加 and no target.
			nStr = temp + "对" + this.getTargetOpDesc(false) + "造成" + this.getNumDesc();
			if (this.curPowerInfo.EffectValueType == 34)
			{
				nStr = base.getRealDescInfo() + "此牌增加" + this.getNumDesc();
			}
			// The type is resolved in calculation mode, so the suffix reflects neiJing and the
			// attacker's hurt change, not only GetBaseHurtType.
			eHurtType nHurtType = this.DamageType(this.GetBaseHurtType(), true);
			nStr += QLangeage.TranHurtTypeToStr(nHurtType, true);
			return nStr;
        }

        public override string GetExplainInfo()
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_GetExplainInfo;

			if (_gen_cmd != null)

			{

                return _gen_cmd.__Gen_Delegate_Imp9(this) as string;

			}

			string nStr = base.GetExplainInfo();

            // Uses the resolved type, so a card turned into Ptr by neiJing or by the attacker's
            // GetHurtChange also gets the piercing explanation.
            bool nBool = this.DamageType(this.GetBaseHurtType(), true) == eHurtType.Ptr;
            if (!string.IsNullOrEmpty(nStr) && (nBool))
            {
                // The separator is added only when base text exists, so a piercing-only
                // explanation has no leading CRLF.
                nStr += "\r\n";
            }
            if (nBool)
            {
                nStr += QExtend.ChangeStrColor("穿刺伤害", "#E83654FF") + ":无视敌方护甲，直接造成伤害";
            }
            return nStr;
        }
        /// <summary>
        /// 获取基础伤害类型
        /// </summary>
        /// <returns></returns>
        protected virtual eHurtType GetBaseHurtType()
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_GetBaseHurtType;

			if (_gen_cmd != null)

			{

                return (eHurtType)_gen_cmd.__Gen_Delegate_Imp432(this);

			}

			// Subclasses override this to start from another hurt type; DamageType can still
			// replace it afterwards.
			return eHurtType.Normal;
        }
        /// <summary>
        /// 获取正在战斗中的伤害
        /// </summary>
        /// <returns></returns>
        protected override List<int> GetBattlingDamage()
        {
			XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_GetBattlingDamage;

			if (_gen_cmd != null)

			{

                return _gen_cmd.__Gen_Delegate_Imp65(this) as List<int>;

			}

			List<int> nList = new List<int>();
            eHurtType nType = this.GetBaseHurtType();
            int nValue = base.GetNumInt();
            //目前直接计算 未修改原数据
            int nHp = this.CalculDamage(nType, true, this.targetType);
            nType = this.DamageType(nType, true);
            BattleActorCtr nActor = null;
            // The receiver is the attacker itself for Self-targeted effects and otherwise the
            // opponent returned by DreamBattleMng.
            if (this.targetType == eActorType.Self)
            {
                nActor = this.attack;
            }
            else
            {
                nActor = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.attack);
            }
            AttackInfo nInfo = new AttackInfo(nType, nHp, true);
            // The receiver's CalculHurtInfo adjusts type and amount, and the result model, when
            // present, records that adjusted damage.
            nInfo = nActor.CalculHurtInfo(new AttackInfo(nType, nHp, true), this.returnResoultModel);
            //伤害类型
            if (this.returnResoultModel != null)
            {
                this.returnResoultModel.SetGetDamageInfo(nInfo.type, nInfo.damage);
            }
            // Index 0 holds the adjusted damage and index 1 the raw GetNumInt value: a raw 10 that
            // ends up as 14 after adjustment gives 14 then 10.
            nList.Add(nInfo.damage);
            nList.Add(nValue);

            return nList;
        }
        /// <summary>
        /// 伤害
        /// 目标应该是伤害的接收者
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Ctr"></param>
        /// <param name="_ActorType"></param>
        private void HurtDamge(eHurtType _Type, BattleActorCtr _Ctr, eActorType _ActorType)
        {
            XLua.DelegateBridge _gen_cmd = DealCardPowerHurt.__Hotfix0_HurtDamge;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp451(this, _Type, _Ctr, _ActorType);

                return;

            }
            // Passes false for _Calcul, so buff reads inside depend on whether the result model
            // has already marked each trigger.
            int nValue = this.CalculDamage(_Type, false, _ActorType);
            _Type = this.DamageType(_Type, false);

            int nReturnInfo = 0;
            int nHurt = 0;
            int nDodge = 0;
            // nReturnInfo is the amount GetHurt reports back; life steal, PlayDamage and the final
            // Hp record use it, while nValue stays the intended amount.
            nReturnInfo = _Ctr.GetHurt(_Type, nValue, out nDodge, returnResoultModel);
            // A positive intended hit that reports nothing back, with no dodge from the result
            // model or from nDodge, is recorded as Immune for the receiver.
            if (0 < nValue && nReturnInfo <= 0 && !this.returnResoultModel.GetDodge() && nDodge <= 0)
            {
                this.returnResoultModel.OpInfo(_ActorType, eBattleResoultType.Immune, 1);
            }
            // Reflection, life steal and the attacker's own records apply only when the receiver
            // is the opponent.
            if (_ActorType == eActorType.Other)
            {
                // WantDamage records the intended amount, before anything the receiver's GetHurt
                // does to it.
                this.returnResoultModel.OpInfo(eActorType.Self, eBattleResoultType.WantDamage, nValue);
                int nSumHp = 0;
                // With no result model this passes true; otherwise it passes whether the Those
                // trigger is already marked.
                bool nCalculByTrigger = this.returnResoultModel == null ? true : this.returnResoultModel.HaveTrigger(eBuffTriggerType.Those);
                float nReboundScale = _Ctr.GetBuffNowValue(14, nCalculByTrigger);
                if (0 < nReboundScale && returnResoultModel != null)
                {
                    this.returnResoultModel.SetTrigger(eBuffTriggerType.Those);

                }
                // The reflection scale is the receiver's buff value 14 plus ExtraThoseScale;
                // either part alone is enough to reflect.
                nReboundScale += _Ctr.ExtraThoseScale();
                if (0 < nReboundScale)
                {
                    //反弹
                    int nRetrnNV;
                    int nTargetValue = nValue;
                    if (attack.HaveSpeicalEffect(eBattleSpecialType.ThoseDouble))
                    {
                        nTargetValue *= 2;
                    }
                    // Reflection uses the intended amount, doubled under ThoseDouble, times the
                    // scale and passed through QTool.FloatCelling: 10 doubled to 20 at scale 0.25
                    // sends 5 to the attacker, with the same hurt type and no result model.
                    nHurt = attack.GetHurt(_Type, QTool.FloatCelling(nTargetValue * nReboundScale), out nRetrnNV, null);
                    //返回到自身
                    nSumHp -= nHurt;
                }
                if (attack.HaveSpeicalEffect(eBattleSpecialType.SuckBlock))
                {
                    //吸血为回复
                    int nHealHp = QTool.FloatCelling(nReturnInfo * 0.2f);
                    // SuckBlock heals from the damage reported back, not the intended amount: 7
                    // gives FloatCelling(1.4), and AddCurHp's return is what counts toward nSumHp.
                    nHealHp = attack.AddCurHp(nHealHp, true, false);
                    nSumHp += nHealHp;
                }
                // The variable is reused for the attacker's buff value 24, a second heal scaled on
                // the same reported damage and independent of SuckBlock.
                nReboundScale = attack.GetBuffNowValue(24, false);
                if (0f < nReboundScale)
                {
                    //吸血为回复
                    int nHealHp = QTool.FloatCelling(nReturnInfo * nReboundScale);
                    nHealHp = attack.AddCurHp(nHealHp, true, false);
                    nSumHp += nHealHp;
                }
                // nSumHp nets the attacker's heals against the reflected hurt, giving a single Hp
                // entry for Self.
                this.returnResoultModel.OpInfo(eActorType.Self, eBattleResoultType.Hp, nSumHp);
                if (0 < nReturnInfo)
                {
                    this.attack.TriggerInfo(eTimingType.PlayDamage, eActorType.Self, nReturnInfo, false);
                }
                // ActorAttack runs even when nothing got through, and then receives 0.
                this.attack.ActorAttack(nReturnInfo);
            }
            // Recorded for Self and Other receivers alike, as a negative Hp change equal to the
            // reported damage.
            this.returnResoultModel.OpInfo(_ActorType, eBattleResoultType.Hp, -nReturnInfo);
        }
        /// <summary>
        /// 计算伤害
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Calcul">是否为计算 默认false</param>
        /// <param name="_ActorType"></param>
        /// <returns></returns>
        protected int CalculDamage(eHurtType _Type, bool _Calcul, eActorType _ActorType)
        {
            XLua.DelegateBridge _gen_exec = DealCardPowerHurt.__Hotfix0_CalculDamage;

            if (_gen_exec != null)

            {

                return (int)_gen_exec.__Gen_Delegate_Imp452(this, _Type, _Calcul, _ActorType);

            }
            // Starts from the effect number, applies the doublings, then three percentage scales
            // in a fixed order with FloatFloor after each, and clamps at zero.
            int nValue = base.GetNumInt();
            bool nAddV = false;
            if (this.cardInfo != null)

            {
                int nBaseValue = nValue;
                bool nCalculByTrigger = this.returnResoultModel == null ? true : this.returnResoultModel.HaveTrigger(eBuffTriggerType.Buff3);
                // Doubling needs a receiver other than Self and the attacker's buff value 3 at 1
                // or more; _Calcul true forces the flag passed to GetBuffNowValue to true.
                nAddV = _ActorType != eActorType.Self && 1f <= this.attack.GetBuffNowValue(3, _Calcul || nCalculByTrigger);
                if (nAddV)
                {
                    nValue *= 2;
                    if (returnResoultModel != null)
                    {
                        this.returnResoultModel.SetTrigger(eBuffTriggerType.Buff3);
                    }
                }
                //反击
                if (DealCardPower42.HaveDouble(cardInfo, attack))
                {
                    // With both doublings a base of 10 becomes 30, the base being added again
                    // rather than 20 doubled; with only HaveDouble it becomes 20.
                    if (nAddV)
                    {
                        nValue += nBaseValue;
                    }
                    else
                    {
                        nValue *= 2;
                    }
                }
                
            }
            // The scales run as extra add, buff value 11 reduction, then extra cut: 30 with add
            // 0.5 gives 45, reduction 0.2 gives 36, cut 0.1 gives FloatFloor(32.4).
            float nScale = attack.ExtraOpDamageAddScale();
            if (0f < nScale)
            {
                nValue = QTool.FloatFloor(nValue * (1f + nScale));
            }
            bool nCalculByTriggerIce = this.returnResoultModel == null ? true : this.returnResoultModel.HaveTrigger(eBuffTriggerType.Ice);
            nScale = this.attack.GetBuffNowValue(11, _Calcul || nCalculByTriggerIce);
            if (0f < nScale)
            {
                nValue = QTool.FloatFloor(nValue * (1f - nScale));
                if (returnResoultModel != null)
                {
                    this.returnResoultModel.SetTrigger(eBuffTriggerType.Ice);
                }
            }
            nScale = attack.ExtraOpDamageCutScale();
            if (0f < nScale)
            {
                //目标伤害降低
                nValue = QTool.FloatFloor(nValue * (1f - nScale));
            }
            // Reduction scales above 1 would give a negative amount, so the result is clamped to
            // zero.
            if (nValue < 0)
            {
                nValue = 0;
            }
            return nValue;
        }
        /// <summary>
        /// 转换伤害类型
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Calcul"></param>
        /// <returns></returns>
        protected eHurtType DamageType(eHurtType _Type, bool _Calcul)
        {
            XLua.DelegateBridge _gen_exec = DealCardPowerHurt.__Hotfix0_DamageType;

            if (_gen_exec != null)

            {

                return (eHurtType)_gen_exec.__Gen_Delegate_Imp453(this, _Type, _Calcul);

            }
            // A card carrying the neiJing battle effect starts as Ptr.
            if (this.cardInfo != null && this.cardInfo.HaveBattleEffect(BattleEffectModel.neiJing))
            {
                _Type = eHurtType.Ptr;
            }
            if (this.attack != null)
            {
                eHurtType _ReType = eHurtType.None;
                CardModel nCard = this.cardInfo as CardModel;
                if (nCard != null && nCard.GetHurtType() != eHurtType.None)
                {
                    _ReType = nCard.GetHurtType();
                }
                // The attacker's GetHurtChange receives the card's own hurt type, or None when the
                // card is not a CardModel or has none; any non-None answer overrides both the base
                // type and the neiJing Ptr.
                eHurtType retype = this.attack.GetHurtChange(_Calcul, _ReType);
                if (retype != eHurtType.None)
                {
                    _Type = retype;
                }
            }
            return _Type;
        }
        /// <summary>
        /// Public passthroughs to the DealCardPower base implementations of the overridden methods.
        /// </summary>
        public void axd(BattleActorCtr P0, eActorType P1) {
            base.Deal(P0, P1);
        }
        
        public bool axe(eCardRightType P0) {
            return base.GetIsCardLeft(P0);
        }
        
        public string axf() {
            return base.getRealDescInfo();
        }
        
        public string axg() {
            return base.GetExplainInfo();
        }
        
        public List<System.Int32> axh() {
            return base.GetBattlingDamage();
        }
    }
}
