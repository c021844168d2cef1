/*
 * Damage reduction for a hurt type taken from value1: the fraction is value2 times stack, capped
 * at 1, and only buffs with equal value1 merge.
 */
using UnityEngine;

namespace JiangHu
{
    /*名称：[color=red]伤害[/color]减免				持续：1	 
     */
    public class Buff6 : Buff
    {
        eHurtType type = eHurtType.None;
        public override void Init()
        {
            base.Init();
            type = (eHurtType)(int)tpl.value1;
        }

        public override float GetNowValue(bool _Calcul)
        {
            float v = tpl.value2 * tpl.stack;
            // Cap keeps the reduction at most 100%: value2 0.4 with stack 3 gives 1.2, returned as
            // 1.
            if (1< v)
            {
                v = 1;
            }

            if (0 < v)
            {
                if (!_Calcul)
                {
                    DealBuffUI();
                }
            }
            return v;
        }

        public override eHurtType GetChangeHurtType()
        {
            return type;
        }

        public override bool CanAdd(Buff _Buff)
        {
            bool _Can = base.CanAdd(_Buff);
            bool _Can2 = tpl.value1 == _Buff.tpl.value1;
            return _Can && _Can2;
        }

        public override string GetIconStr()
        {
            return "6_" + (int)type;
        }

        public override string GetBuffCountInfo()
        {
            float v = (tpl.value2 * tpl.stack);
            // Display floors the percentage and mirrors the cap: 0.256 shows 25%, while anything
            // above 1 shows 100%.
            string s = QTool.FloatFloor(v * 100) + "%";
            if (1<v)
            {
                s = "100%";
            }
            return s;
        }


    }
}	
