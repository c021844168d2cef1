/*
 * Awards gold. Deal ignores the actor it is given. For any non-zero amount, it records a Gold
 * entry in the shared result model and asks DreamMapMng to play the gold animation for that
 * amount. The description reads "获得" (gain) + amount + the localized gold word from QLangeage.
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower8 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a set bridge takes over its member.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower8()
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
                int numInt = base.GetNumInt();
                // A zero amount records nothing and plays no animation. Negative amounts still go
                // through both calls.
                if (numInt != 0)
                {
                    base.returnResoultModel.OpInfo(_Type, eBattleResoultType.Gold, numInt);
                    MonoSingleton<DreamMapMng>.Instance.OpGoldAnim(numInt, 0);
                }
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
            // The gold word comes from the localization table, not from a literal string.
            return (str + base.getNumDesc() + QLangeage.GetStr(QLangeage.Common_Gold));
        }

        /// <summary>
        /// Public wrappers that reach the base DealCardPower implementations.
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
