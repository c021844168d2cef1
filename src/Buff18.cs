/*
 * Reads the template's value1 as the current value, summing value1 when copies merge; a positive
 * value read outside a calculation calls DealBuffUI.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：丝之链	{0}%概率大成功
     */
    public class Buff18 : Buff
    {
        public override float GetNowValue(bool _Calcul)
        {
            float v = tpl.value1;

            if (0 < v)
            {
                // With _Calcul true, or value1 zero or below, the value returns without
                // DealBuffUI.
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
            return 18.ToString();
        }

        public override string GetBuffCountInfo()
        {
            return "+" + tpl.value1;
        }


    }
}	
