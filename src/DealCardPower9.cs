/*
 * Copies a card in an actor's hand. Deal runs only when the hand holds at least two cards. For the
 * user, the choice goes to the player through DreamBattleMng with the Copy select type. For any
 * other actor, the top hand card is copied through CardLoadMng and added to the hand. The
 * description is the fixed text "选择并复制1张手牌" (choose and copy one hand card).
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower9 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a non-null one replaces the matching body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower9()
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
                int listHandCount = _Actor.GetListHandCount();
                // The hand must hold more than one card. With exactly 1 card, or none, nothing
                // happens.
                if (1 < listHandCount)
                {
                    if (!_Actor.IsUser())
                    {
                        // The opponent does not choose: it always copies whatever GetHandTopCard
                        // returns.
                        JsonCardModel topCard = _Actor.Model.GetHandTopCard();
                        // CopyOneCard makes a separate card model, which is then added to the hand
                        // with a count of 1.
                        JsonCardModel model2 = Singleton<CardLoadMng>.Instance.CopyOneCard(topCard);
                        _Actor.AddHandConCard(model2, 1);
                    }
                    else
                    {
                        MonoSingleton<DreamBattleMng>.Instance.PlayerStartSelectCard(eSelectCardType.Copy);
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
            return "选择并复制1张手牌";
        }

        /// <summary>
        /// Public wrappers calling the base DealCardPower versions of the overridden members.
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
