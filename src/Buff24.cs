/*
 * Sums value1 across merged copies and returns it as the current value; unlike Buff18, DealBuffUI
 * fires on positive reads only when _Calcul is true.
 */
using UnityEngine;

namespace JiangHu
{
    /*显示：神之指引	{0}%概率大成功
     */
    public class Buff24 : Buff
    {
        public override void AddBuff(Buff _Buff)
        {
            tpl.value1 += _Buff.tpl.value1;
        }

        public override float GetNowValue(bool _Calcul)
        {
            float v = tpl.value1;

            if (0<v && _Calcul)
            {
                DealBuffUI();
            }
            return v;
        }

        public override string GetIconStr()
        {
            return 24.ToString();
        }


    }
}	
