/*
 * Reacts only to SelfPlayCard: at the start of each played card it calls DealBuff, and its icon
 * key is 22.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：额外回合结束后获得20费用	类型：状态		持续：本局	 
     */
    public class Buff22 : Buff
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
            return 22.ToString();
        }


    }
}	
