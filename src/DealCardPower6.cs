/*
 * Changes an actor's qi. Deal applies the amount through OpLan. It then records it in the shared
 * result model as mp or lan, depending on what base.IsMp returns for that actor. GetIsCardLeft
 * answers true only for addMp. getRealDescInfo builds a gain or lose phrase for "真气" (qi), and for
 * EffectValueType 0x12 it uses a special loss text.
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower6 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a set bridge replaces the matching method body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_GetIsCardLeft;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower6()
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
            // Only eCardRightType.addMp counts for this effect.
            if (_Type != eCardRightType.addMp)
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
                _Actor.OpLan(numInt, false);
                // The same amount is recorded under either the mp or the lan result type. The
                // choice depends on IsMp for the actor, so the display can tell the two resources
                // apart.
                eBattleResoultType type = !base.IsMp(_Actor) ? eBattleResoultType.lan : eBattleResoultType.mp;
                base.returnResoultModel.OpInfo(_Type, type, numInt);
            }
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            int numInt = base.GetNumInt();
            string str = string.Empty;
            // With an amount of 0, even the base prefix is left out, so a 0 amount with a type
            // other than 0x12 gives an empty string.
            if (numInt != 0)
            {
                str = str + base.getRealDescInfo();
                str = str + base.getTargetOpDesc(true);
                // A negative amount reads "失去" (lose) and a non-negative one reads "获得" (gain).
                // For example, -4 gives a loss of 4 qi.
                str = str + (base.GetNumInt() < 0 ? "失去" : "获得");
                str = str + base.getNumDesc() + "真气";
            }
            // For EffectValueType 0x12 with a negative amount, the whole text is replaced. -1
            // reads as losing all qi, and other negatives use ev.GetEV100Str().
            if ((this.curPowerInfo.EffectValueType == 0x12) && (base.GetNumInt() < 0))
            {
                string str2 = ev.GetEV100Str();
                if (base.GetNumInt() == -1)
                {
                    str2 = "所有";
                }
                str = "失去" + QTool.ChangeStrColor(str2, "#59E800FF") + "真气";
            }
            return str;
        }

        /// <summary>
        /// Public wrappers calling the base DealCardPower implementations.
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
