/*
 * Runs the base `Deal`. Then, if the timing object is a `CardModel`, it asks `CardLoadMng` for a
 * copy and adds that copy to the actor's hand with 0. Any other timing object leaves the hand
 * unchanged.
 */
using UnityEngine;

namespace JiangHu {
    /// <summary>
    /// 把打出的卡牌复制进手牌
    /// </summary>
    public class DealCardPower104 : DealCardPower {

        protected override void Deal(BattleActorCtr _Actor, eActorType _Type) {
            base.Deal(_Actor, _Type);
            CardModel cardModel = timingObj as CardModel;
            if (cardModel!=null) {
                JsonCardModel newJson = Singleton<CardLoadMng>.Instance.CopyOneCard(cardModel);
                _Actor.AddHandConCard(newJson,0);
            }
        }

        protected override string getRealDescInfo() {
            return "复制卡牌";
        }
    }
}
