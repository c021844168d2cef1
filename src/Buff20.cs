/*
 * Reacts only to SelfPlayCard: at the start of each played card it calls DealBuff, and its icon
 * key is 20.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：法则之力		类型：光环	持续：本局	 
     */
    public class Buff20 : Buff
    {
        public override void SelfPlayCard(CardModel _Card, bool _Start)
        {
            if (_Start)
            {
                DealBuff();
            }
        }

        public override string GetIconStr()
        {
            return 20.ToString();
        }


    }
}	
