/*
 * While the buff lives the owner's IsRemoveType battle effect is off; removal turns it back on
 * before the base removal runs.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：良心不安：[color=red]本回合不会消失[/color]的卡牌	
     */
    public class Buff27 : Buff
    {       
        public override void Init()
        {
            base.Init();

            GetActor().OpSpeicalEffect(eBattleSpecialType.IsRemoveType, false);
        }

        protected override void removeBuff()
        {
            GetActor().OpSpeicalEffect(eBattleSpecialType.IsRemoveType, true);

            base.removeBuff();
        }

        public override string GetIconStr()
        {
            return 27.ToString();
        }


    }
}	
