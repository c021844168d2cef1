/*
 * Adds cards to the acting actor's hand based on the effect's variable type: a specific card id, a
 * card type, or otherwise a plain count. The description text follows the same three branches.
 */
using UnityEngine;

namespace JiangHu {
    /// <summary>
    /// 抽卡人物手牌中点张牌
    /// </summary>
    public class DealCardPower1 : DealCardPower {

        protected override void Deal(BattleActorCtr _Actor, eActorType _Type) {
            // Without `curPowerInfo`, nothing is drawn.
            if (curPowerInfo!=null) {
                // The same `GetNumInt` count is used in every branch.
                int num = GetNumInt();
                switch (curPowerInfo.GetVariType(false)) {
                    case eVariType.CardId:
                        int cardId = curPowerInfo.VariValue;
                        _Actor.AddHandCardById(cardId, num);
                        break;
                    case eVariType.CardType:
                        _Actor.AddHandCardByType(curPowerInfo.VariValue, num);
                        break;
                    default:
                        // Any other variable type falls back to drawing by count, with `true`
                        // passed.
                        _Actor.AddHandCardByCount(num, true);
                        break;
                }
            }
        }

        protected override string getRealDescInfo() {
            string desc = base.getRealDescInfo();
            switch (curPowerInfo.GetVariType(false)) {
                case eVariType.CardId:
                    // The card's name comes from looking up `VariValue` as a card id.
                    CardModel cardModel = Singleton<CardLoadMng>.Instance.GetCard(curPowerInfo.VariValue);
                    desc += getTargetOpDesc(true) + "抽" + getNumDesc() + "张" + cardModel.GetName();
                    break;
                case eVariType.CardType:
                    desc += getTargetOpDesc(true) + "抽" + getNumDesc() + "张" + JsonCardModel.GetCardTypeDesc(curPowerInfo.VariValue);
                    break;
                default:
                    desc += getTargetOpDesc(true) + "抽" + getNumDesc() + "张牌";
                    break;
            }
            return desc;
        }
    }
}
