/*
 * Upgrades cards in an actor's hand. It follows the same selection flow as the evolve effect, but
 * uses different eligibility and a different action. GetCanCard keeps only cards whose
 * GetHaveLevel is false. Deal then either lets the user player choose one card with the Upgrade
 * select type, or calls UpgradeLevel on cards picked through QTool.RangeIntMore. The description
 * reads "使 N 手牌升级" (upgrade N hand cards).
 */
namespace JiangHu
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower45 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a set bridge takes over the member and the C# body is
        /// skipped.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;
        private static DelegateBridge __Hotfix0_GetCanCard;

        public DealCardPower45()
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
                List<JsonCardModel> canCard = this.GetCanCard(_Actor.GetListHand());
                int numInt = base.GetNumInt();
                int count = canCard.Count;
                // The player chooses only when the actor is the user, the amount is exactly 1 and
                // at least one card qualifies. Otherwise the selection is automatic.
                if ((_Actor.IsUser() && (numInt == 1)) && (1 <= count))
                {
                    MonoSingleton<DreamBattleMng>.Instance.PlayerStartSelectCard(eSelectCardType.Upgrade);
                }
                else
                {
                    // The amount is clamped to the eligible count. For example, an amount of 4
                    // with 2 upgradable cards upgrades both; with 0 eligible cards nothing
                    // happens.
                    numInt = Math.Min(count, numInt);
                    List<int> list2 = QTool.RangeIntMore(count, numInt, null);
                    for (int i = 0; i < list2.Count; i++)
                    {
                        canCard[list2[i]].UpgradeLevel();
                    }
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
            return ("使" + base.GetNormalNumDesc() + "手牌升级");
        }

        private List<JsonCardModel> GetCanCard(List<JsonCardModel> _Card)
        {
            DelegateBridge bridge = __Hotfix0_GetCanCard;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp440(this, _Card);
            }
            List<JsonCardModel> list = new List<JsonCardModel>();
            for (int i = 0; i < _Card.Count; i++)
            {
                // A card is eligible only while GetHaveLevel returns false.
                if (!_Card[i].GetHaveLevel())
                {
                    list.Add(_Card[i]);
                }
            }
            return list;
        }

        /// <summary>
        /// Public wrappers exposing the base DealCardPower members that the overrides hide.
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
