/*
 * Hands its current value to the base SomeGetNowValue with _Calcul unchanged, overriding nothing
 * else but the icon key.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：[color=red]本回合[/color]若没有弃牌，所有牌的消耗为0（具有[color=red]过牌[/color]的卡牌不受影响）	
     */
    public class Buff25 : Buff
    {       
        public override float GetNowValue(bool _Calcul)
        {
            return SomeGetNowValue(_Calcul);
        }

        public override string GetIconStr()
        {
            return 25.ToString();
        }


    }
}	
