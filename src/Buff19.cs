/*
 * Reacts only to SelfPlayCard: at the start of each played card it calls DealBuff, and its icon
 * key is 19.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：蓄力		类型：光环		持续：本回合前{value1}张卡牌	 
     */
    public class Buff19 : Buff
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
            return 19.ToString();
        }

    }
}	
