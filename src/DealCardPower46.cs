/*
 * Gives hand cards an extra effect taken from the card that owns this power. GetAddPower reads
 * that effect from cardInfo, and Deal returns early when there is no card or no effect. Deal
 * gathers target hand cards either by card id or by card type from curPowerInfo, and leaves out
 * the source card itself. It then either lets the user choose, or attaches the effect to cards
 * picked through QTool.RangeIntMore. Both text methods create a separate DealCardPower for the
 * added effect through DealCardPowerFactroy, Init it with the effect and this power's attacker,
 * and borrow its text.
 */
namespace JiangHu
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower46 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; when set, each one replaces the body of its member.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_GetExplainInfo;
        private static DelegateBridge __Hotfix0_getRealDescInfo;
        private static DelegateBridge __Hotfix0_GetEffectDescName;
        private static DelegateBridge __Hotfix0_GetAddPower;

        public DealCardPower46()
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
                BattleEffectModel addPower = this.GetAddPower();
                // Without a source card or an added effect, Deal does nothing.
                if (addPower != null)
                {
                    List<JsonCardModel> listHand = null;
                    int numInt = base.GetNumInt();
                    // The variant type decides how targets are found: CardId matches hand cards by
                    // the id in VariValue, and CardType matches them by type.
                    eVariType variType = this.curPowerInfo.GetVariType(false);
                    if (variType == eVariType.CardId)
                    {
                        listHand = _Actor.GetHandsCardById(this.curPowerInfo.VariValue);
                    }
                    else if (variType == eVariType.CardType)
                    {
                        listHand = _Actor.GetHandsCardByType(this.curPowerInfo.VariValue);
                    }
                    // The card carrying this power is removed from the target list, so it never
                    // receives its own effect.
                    if (listHand.Contains(this.cardInfo))
                    {
                        listHand.Remove(this.cardInfo);
                    }
                    bool flag = ((numInt == 1) && (0 < listHand.Count)) && _Actor.IsUser();
                    // Player choice is used only for the user, an amount of exactly 1, at least
                    // one target, and type-based targeting. Id-based targeting always takes the
                    // automatic path.
                    if (flag && (variType == eVariType.CardType))
                    {
                        MonoSingleton<DreamBattleMng>.Instance.PlayerSelectCardAddPower(this.curPowerInfo.VariValue, addPower);
                    }
                    else
                    {
                        // The amount is clamped to the target count. For example, 3 with 1
                        // matching card gives that one card the effect.
                        numInt = Math.Min(numInt, listHand.Count);
                        List<int> list2 = QTool.RangeIntMore(listHand.Count, numInt, null);
                        for (int i = 0; i < list2.Count; i++)
                        {
                            listHand[list2[i]].AddPower(addPower);
                        }
                    }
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
            BattleEffectModel addPower = this.GetAddPower();
            // A fresh handler is built from the factory for the added effect's type, so its
            // explanation reflects that effect and not this one.
            DealCardPower deal = DealCardPowerFactroy.GetDeal(addPower.EffectType);
            deal.Init(addPower, base.attack);
            return (str + deal.GetExplainInfo());
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            // The text is built as "使" + amount + either the named card (looked up in CardLoadMng
            // by id) or the type description + "手牌获得效果:" (hand cards gain effect) + the added
            // effect's colored description.
            string str = "使" + base.GetNormalNumDesc();
            int variValue = this.curPowerInfo.VariValue;
            if (this.curPowerInfo.GetVariType(false) == eVariType.CardId)
            {
                JsonCardModel card = Singleton<CardLoadMng>.Instance.GetCard(variValue);
                str = str + card.GetName();
            }
            else if (this.curPowerInfo.GetVariType(false) == eVariType.CardType)
            {
                str = str + JsonCardModel.GetCardTypeDesc(variValue);
            }
            return (str + "手牌获得效果:" + this.GetEffectDescName());
        }

        private string GetEffectDescName()
        {
            DelegateBridge bridge = __Hotfix0_GetEffectDescName;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            BattleEffectModel addPower = this.GetAddPower();
            DealCardPower deal = DealCardPowerFactroy.GetDeal(addPower.EffectType);
            deal.Init(addPower, base.attack);
            // The added effect's own getRealDescInfo text is colored before being inserted into
            // this description.
            return QExtend.ChangeStrColor(deal.GetRealDescInfo(), "#E83654FF");
        }

        private BattleEffectModel GetAddPower()
        {
            DelegateBridge bridge = __Hotfix0_GetAddPower;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp441(this);
            }
            if (this.cardInfo != null)
            {
                BattleEffectModel model = this.cardInfo.GetAddPower();
                return model;
            }
            return null;
        }

        /// <summary>
        /// Public wrappers that give code outside the class the base DealCardPower behaviour.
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
