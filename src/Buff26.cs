/*
 * When the owner starts playing a card without the BoningUp effect, a copy of that card is played
 * again through DreamBattleMng, then DealBuff runs.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：疾行：本回合若出牌超过[color=red]{0}[/color]张，每打出的卡牌额外打出一遍	
     */
    public class Buff26 : Buff
    {
        public override void SelfPlayCard(CardModel _Card, bool _Start)
        {
            if (_Start&& !_Card.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp))
            {
                var c = Singleton<CardLoadMng>.Instance.CopyOneCard(_Card);

                // NeedRemove is cleared on the copy only; the original card keeps its own effects,
                // and the count shown comes from GetStack.
                c.OpBattlingSpeicalEffect(eCardSpeicalType.NeedRemove,false);

                MonoSingleton<DreamBattleMng>.Instance.PlayCard(GetActor(), c, false);

                DealBuff();
            }
        }

        public override string GetIconStr()
        {
            return 26.ToString();
        }

        public override string GetBuffCountInfo()
        {
            int v = GetStack();
            return v.ToString();
        }

    }
}	
