/*
 * Restores health to a battle actor. Deal passes the effect amount to AddCurHp and records the
 * value that AddCurHp returns as an Hp entry in the shared result model. GetIsCardLeft answers
 * true only for the addHp card-right type. The description reads "获得 N 气血" (gain N health) after
 * the base prefix and target phrase.
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower5 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a non-null bridge handles the call in place of the C# body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_GetIsCardLeft;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower5()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp7(this);
            }
        }

        protected override bool GetIsCardLeft(eCardRightType _Type)
        {
            DelegateBridge bridge = __Hotfix0_GetIsCardLeft;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp439(this, _Type);
            }
            // Only eCardRightType.addHp counts for this effect; every other type returns false.
            if (_Type != eCardRightType.addHp)
            {
                return false;
            }
            return true;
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
                int numInt = base.GetNumInt();
                // The recorded amount is the value AddCurHp returns, not the requested amount. If
                // AddCurHp returns less (for example, because it is limited to the actor's
                // maximum), the result model shows that smaller number.
                numInt = _Actor.AddCurHp(numInt, true, false);
                base.returnResoultModel.OpInfo(_Type, eBattleResoultType.Hp, numInt);
            }
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            string str = base.getRealDescInfo();
            str = str + base.getTargetOpDesc(true);
            str = str + "获得";
            return (str + base.getNumDesc() + "气血");
        }

        /// <summary>
        /// Public wrappers calling the base DealCardPower versions of the overridden members.
        /// </summary>
        public bool BaseGetIsCardLeft(eCardRightType _Type)
        {
            return base.GetIsCardLeft(_Type);
        }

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
