/*
 * Removes cards from the target's hand for the rest of the battle. If exactly one card is to go,
 * the hand holds more than one, and both actors are the user, the player picks it. Otherwise cards
 * are removed automatically, sparing this power's own card.
 */
namespace JiangHu
{
    using DG.Tweening;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower38 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            var num = this.GetNumInt();
            var handCount = _Actor.GetListHandCount();
            // Example: num 1 with 3 cards in hand enables selection, while num 1 with one card, or
            // num 2, skips it.
            var isSelectCard = num == 1 && 1 < handCount;

            if (isSelectCard && _Actor.IsUser() && this.attack.IsUser())
            {
                MonoSingleton<DreamBattleMng>.Instance.PlayerStartSelectCard(eSelectCardType.RemoveCard);
                // Returning here means no automatic removal happens while the player makes the
                // selection.
                return;
            }

            for (int i = 0; i < num; i++)
            {
                // RemoveHandCardRangeExcept runs once per card to remove and excludes cardInfo.
                _Actor.RemoveHandCardRangeExcept(this.cardInfo);
            }
        }

        public override string GetExplainInfo()
        {
            string ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("移除", "#E83654FF") + ":从本局战斗中移除卡牌";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            var str = base.getRealDescInfo();
            str += this.getTargetOpDesc(true);
            str += QTool.ChangeStrColor("移除", "#E83654FF") + this.getNumDesc() + "张手牌";

            // When the power covers the whole hand, the count-based text is replaced entirely by
            // an all-hand-cards wording.
            if (this.GetIsAllHandCard())
            {
                str = QExtend.ChangeStrColor("移除", "#E83654FF") + "所有手牌";
            }

            return str;
        }
    }
}
