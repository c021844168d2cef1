/*
 * Reacts only to SelfPlayCard: at the start of each played card it calls DealBuff, and its icon
 * key is 21.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：气愤		类型：状态		持续：2	 
     */
    public class Buff21 : Buff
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
            return 21.ToString();
        }


    }
}	
