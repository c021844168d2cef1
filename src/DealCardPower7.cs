/*
 * Grants armor to an actor. Deal passes the effect amount to AddExtraHp and records nothing in the
 * result model. GetIsCardLeft answers true only for addExtraHp. The description reads "获得 N 护甲"
 * (gain N armor). When EffectValueType is 0x22 it switches to "此牌增加 N 护甲" (this card adds N
 * armor).
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower7 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; when non-null, the bridged code runs instead of the C# body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_GetIsCardLeft;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower7()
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
            // Only eCardRightType.addExtraHp counts for this effect.
            if (_Type != eCardRightType.addExtraHp)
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
                numInt = _Actor.AddExtraHp(numInt, true);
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
            str = str + base.getNumDesc() + "护甲";
            // For EffectValueType 0x22, the target phrase is dropped and the text is rebuilt from
            // the base prefix. The effect is then described as applying to this card.
            if (this.curPowerInfo.EffectValueType == 0x22)
            {
                str = base.getRealDescInfo() + "此牌增加" + base.getNumDesc() + "护甲";
            }
            return str;
        }

        /// <summary>
        /// Public wrappers exposing the base DealCardPower members.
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
