/*
 * Implements the "混乱" (chaos) keyword, which randomly changes the cost of every card in an actor's
 * hand. For each hand card, Deal reads its use value for this actor, draws a random number with
 * 2×value+1 as the bound, and adds the difference between the draw and the old value as extra use.
 * The explanation adds "所有手牌的费用随机变化" (all hand card costs change randomly).
 */
namespace JiangHu
{
    using System;
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower49 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; when set, the C# body of that member is skipped.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_GetExplainInfo;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower49()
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
            else if (0 < _Actor.GetListHandCount())
            {
                for (int i = 0; i < _Actor.GetListHandCount(); i++)
                {
                    JsonCardModel handCardByIndex = _Actor.GetHandCardByIndex(i);
                    // The value is read per actor, so any modifiers that actor already applies are
                    // part of the starting point.
                    int useValueHaveActor = handCardByIndex.GetUseValueHaveActor(_Actor);
                    // The bound is 2×value+1. For example, a value of 3 gives a bound of 7; if the
                    // draw returns 5, the card gets +2 extra use, and a draw of 1 gives -2.
                    int num4 = QTool.RangeInt((2 * useValueHaveActor) + 1, (System.Random)null);
                    handCardByIndex.OpExtraUse(num4 - useValueHaveActor);
                }
            }
        }

        public override string GetExplainInfo()
        {
            DelegateBridge bridge = __Hotfix0_GetExplainInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            string str = base.GetExplainInfo();
            if (!string.IsNullOrEmpty(str))
            {
                str = str + "\r\n";
            }
            return (str + this.getRealDescInfo() + ":所有手牌的费用随机变化");
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            return QExtend.ChangeStrColor("混乱", "#E83654FF");
        }

        /// <summary>
        /// Public wrappers exposing the base DealCardPower implementations.
        /// </summary>
        public void BaseDeal(BattleActorCtr _Actor, eActorType _Type)
        {
            base.Deal(_Actor, _Type);
        }

        public string BaseGetExplainInfo()
        {
            return base.GetExplainInfo();
        }

        public string BaseGetRealDescInfo()
        {
            return base.getRealDescInfo();
        }
    }
}
