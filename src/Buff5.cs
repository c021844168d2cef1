/*
 * Holds a hurt type cast from value1 and exposes it through GetHurtType, which calls DealBuffUI on
 * non-calculation reads when the type is not None; merging only extends rounds.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：［color=red]伤害[/color]转换之剑	持续：1	 
     */
    public class Buff5 : Buff
    {
        eHurtType type = eHurtType.None;
        public override void Init()
        {
            base.Init();
            type = (eHurtType)tpl.value1;
        }

        public eHurtType GetHurtType(bool _Calcul)
        {
            if (eHurtType.None != type &&  !_Calcul)
            {
                DealBuffUI();
            }
            return type;
        }

        public override void AddBuff(Buff _Buff)
        {
            tpl.round += _Buff.tpl.round;
        }

        public override string GetIconStr()
        {
            // Icon key joins 5_ with the type's integer value.
            return "5_" + (int)type;
        }


    }
}	
