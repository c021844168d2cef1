/*
 * Describes a card power whose number grows with the attacker's attack beyond the opponent's
 * defence. getCountNum adds the non-negative attack-minus-defence surplus to the base info
 * integer. GetNoBattlingLeftNumInfo uses GetRealEffectValue when selfActor tests true and the raw
 * base integer otherwise. GetDescEffectValue prints that number as text. Every method runs its
 * static XLua bridge instead of its body while that bridge is set.
 */
using UnityEngine;


namespace JiangHu
{
    /// <summary>
    /// 攻强生效
    /// </summary>
    public class CardPowerEV1 : CardPowerEV
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        private static XLua.DelegateBridge __Hotfix0_getCountNum;

        private static XLua.DelegateBridge __Hotfix0_GetCurNumDesc;

        private static XLua.DelegateBridge __Hotfix0_GetNumAboutDesc;

        private static XLua.DelegateBridge __Hotfix0_GetDescType;

        private static XLua.DelegateBridge __Hotfix0_GetDescEffectValue;

        private static XLua.DelegateBridge __Hotfix0_GetNoBattlingLeftNumInfo;

        public CardPowerEV1()

        {

            XLua.DelegateBridge _gen_cmd = CardPowerEV1._c__Hotfix0_ctor;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp7(this);

                return;

            }

        }

        protected override int getCountNum()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_getCountNum;

            if (_gen_cmd != null)

            {

                return (int)_gen_cmd.__Gen_Delegate_Imp59(this);

            }

            // The opponent is looked up through the DreamBattleMng singleton, so this needs
            // selfActor set and a controller back from GetOtherCtr before GetDef can be read.
            BattleActorCtr nTotal = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this.selfActor);
            int nUpdate = this.selfActor.GetAtk(true, true) - nTotal.GetDef();
            // Clamps the surplus at zero so a defence above attack never lowers the card below its
            // base: base 5, attack 12, defence 8 gives 9; base 5, attack 6, defence 8 gives 5.
            if (nUpdate < 0)
            {
                nUpdate = 0;
            }
            return this.GetBaseInfoInt() + nUpdate;
        }

        public override string GetCurNumDesc()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_GetCurNumDesc;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp9(this) as string;

            }

            return string.Empty;
        }

        public override string GetNumAboutDesc()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_GetNumAboutDesc;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp9(this) as string;

            }

            // Wraps the label in the form AddKuoHao produces, after ChangeStrColor tints it with
            // the given RGBA hex colour.
            return this.AddKuoHao(QExtend.ChangeStrColor("与攻击相关", "#E28F00FF"));
        }

        public override eCardDescType GetDescType()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_GetDescType;

            if (_gen_cmd != null)

            {

                return (eCardDescType)_gen_cmd.__Gen_Delegate_Imp454(this);

            }

            return eCardDescType.Normal;
        }

        public override string GetDescEffectValue()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_GetDescEffectValue;

            if (_gen_cmd != null)

            {

                return (string)_gen_cmd.__Gen_Delegate_Imp9(this);

            }

            // Goes through the virtual GetNoBattlingLeftNumInfo, so an override or hotfix of that
            // method also changes this text.
            int nNum = this.GetNoBattlingLeftNumInfo();
            return nNum.ToString();
        }

        public override int GetNoBattlingLeftNumInfo()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV1.__Hotfix0_GetNoBattlingLeftNumInfo;

            if (_gen_cmd != null)

            {

                return (int)_gen_cmd.__Gen_Delegate_Imp59(this);

            }

            //重新计算
            if (this.selfActor) {
                // Taken when selfActor tests true through its bool conversion; otherwise the plain
                // base info integer is shown without recalculation.
                return this.GetRealEffectValue();
            }
            else
            {
                return this.GetBaseInfoInt();
            }
           
        }
        
        
        /// <summary>
        /// Public passthroughs to each CardPowerEV base implementation overridden above, bypassing
        /// this class's versions.
        /// </summary>
        public int axl() {
            return base.getCountNum();
        }
        
        public string axm() {
            return base.GetCurNumDesc();
        }
        
        public string axn() {
            return base.GetNumAboutDesc();
        }
        
        public eCardDescType axo() {
            return base.GetDescType();
        }
        
        public string axp() {
            return base.GetDescEffectValue();
        }
        
        public int axq() {
            return base.GetNoBattlingLeftNumInfo();
        }
    }
}
