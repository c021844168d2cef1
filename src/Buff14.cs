/*
 * A buff worth value1 times stack, shown as a percentage: value1 0.05 with 4 stacks gives 0.2,
 * shown as 20%.
 */
using DG.Tweening;
using UnityEngine;

namespace JiangHu
{
    public class Buff14 : Buff
    {
        /// <summary>
        /// Empty override, so the base Init does not run for this buff.
        /// </summary>
        public override void Init()
        {
        }
        public override float GetNowValue(bool _Calcul)
        {
            var _Value = GetValue();
            // A positive value read with _Calcul false also runs DealBuff.
            if (0 < _Value)
            {
                if (!_Calcul)
                    DealBuff();
            }
            return _Value;
        }
        public override string GetIconStr()
        {
            var _Str = "14";
            return _Str;
        }
        public override string GetBuffCountInfo()
        {
            return (GetValue() * 100) + "%";
        }
        float GetValue()
        {
            return this.tpl.value1 * this.tpl.stack;
        }
    }

}
