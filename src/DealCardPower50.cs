/*
 * Removes every buff and debuff from an actor. Deal calls ClearBuffInfo on the actor it is given
 * and records nothing in the result model. The description reads "清除" + target + "身上所有增益、减益效果"
 * (clear all buffs and debuffs on the target).
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower50 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a set bridge takes over the matching member.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower50()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp7(this);
            }
        }

        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            DelegateBridge bridge = __Hotfix0_Deal;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp437(this, _Actor, _Type);
            }
            else
            {
                _Actor.ClearBuffInfo();
            }
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            // The target phrase is requested with false, unlike the true used by the gain-style
            // effects.
            return ("清除" + base.getTargetOpDesc(false) + "身上所有增益、减益效果");
        }

        /// <summary>
        /// Public wrappers that reach the hidden base DealCardPower members.
        /// </summary>
        public void BaseDeal(BattleActorCtr _Actor, eActorType _Type)
        {
            base.Deal(_Actor, _Type);
        }

        public string BaseGetRealDescInfo()
        {
            return base.getRealDescInfo();
        }
    }
}
