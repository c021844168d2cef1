/*
 * When OtherPlayCard signals a card's start, that card's IsNoEffect effect is cleared and DealBuff
 * runs; the count shown is the raw stack.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：继续行动				持续：1	 
     */
    public class Buff8 : Buff
    {
        public override void OtherPlayCard(CardModel _Card, bool _Start)
        {
            if (_Start)
            {
                _Card.OpBattlingSpeicalEffect(eCardSpeicalType.IsNoEffect, false);

                DealBuff();
            }
        }

        public override string GetBuffCountInfo()
        {
            return tpl.stack.ToString();
        }

        public override string GetIconStr()
        {
            return 8.ToString();
        }


    }
}	
