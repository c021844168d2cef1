/*
 * Current value is value1, summed across merged copies and shown multiplied by 100 as a percent;
 * non-calculation reads of a positive value call DealBuffUI.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：每消耗1费，神罚+{0}%
     */
    public class Buff7 : Buff
    {
        /// <summary>
        /// Init is left empty, so base.Init does not run for this buff.
        /// </summary>
        public override void Init()
        {
            
        }

        public override float GetNowValue(bool _Calcul)
        {
            float v = tpl.value1;

            if (0 < v)
            {
                if (!_Calcul)
                {
                    DealBuffUI();
                }
            }
            return v;
        }

        public override void AddBuff(Buff _Buff)
        {
            tpl.value1 += _Buff.tpl.value1;
        }

        public override string GetIconStr()
        {
            return 7.ToString();
        }

        public override string GetBuffCountInfo()
        {
            string v = tpl.value1*100 + "%";
            return v;
        }


    }
}	
