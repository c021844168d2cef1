/*
 * Draws cards into the target's hand and plays each one at once. The kind of draw depends on the
 * power's variable type: a specific card id, a card type, or any cards. getRealDescInfo follows
 * the same three-way switch, so both methods need the same cases when one is added.
 */
namespace JiangHu
{
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower37 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Without power info nothing is drawn or played.
            if (this.curPowerInfo != null)
            {
                int num = this.GetNumInt();

                List<JsonCardModel> tmpList = null;
                // GetVariType(false) picks the draw method, and every branch returns the list of
                // cards that were added.
                switch (this.curPowerInfo.GetVariType(false))
                {
                    case eVariType.CardId:
                        int cardId = this.curPowerInfo.VariValue;
                        tmpList = _Actor.AddHandCardById(cardId, num);
                        break;

                    case eVariType.CardType:
                        tmpList = _Actor.AddHandCardByType(this.curPowerInfo.VariValue, num);
                        break;

                    default:
                        // Any other variable type draws num cards by count alone.
                        tmpList = _Actor.AddHandCardByCount(num, true);
                        break;
                }

                // Each drawn card is passed to DreamBattleMng.PlayCard with false as the third
                // argument, which the description calls a free play.
                for (int i = 0; i < tmpList.Count; i++)
                {
                    MonoSingleton<DreamBattleMng>.Instance.PlayCard(_Actor, tmpList[i], false);
                }
            }
        }

        protected override string getRealDescInfo()
        {
            var str = base.getRealDescInfo();

            switch (this.curPowerInfo.GetVariType(false))
            {
                case eVariType.CardId:
                    // For a card id, the name comes from CardLoadMng so the text names the exact
                    // card.
                    var card = Singleton<CardLoadMng>.Instance.GetCard(this.curPowerInfo.VariValue);
                    str += this.getTargetOpDesc(true) + "抽" + this.getNumDesc() + "张" + card.GetName();
                    break;

                case eVariType.CardType:
                    str += this.getTargetOpDesc(true) + "抽" + this.getNumDesc() + "张" +
                        JsonCardModel.GetCardTypeDesc(this.curPowerInfo.VariValue);
                    break;

                default:
                    str += this.getTargetOpDesc(true) + "抽" + this.getNumDesc() + "张牌";
                    break;
            }

            // The free-play suffix is appended in every case.
            str += "并免费打出";

            return str;
        }
    }
}
