/*
 * A debuff worth stack times value1, capped at MaxInfo and shown as a floored percentage.
 */
using DG.Tweening;
using UnityEngine;


namespace JiangHu
{
    public class Buff11 : Buff
    {
        /// <summary>
        /// Cap on GetNowValue: 3 stacks at 0.25 give 0.75, clamped to 0.5 and shown as 50%.
        /// </summary>
        public static float MaxInfo = 0.5f;

        public override bool IsDebuff()
        {
            return true;
        }
        public override float GetNowValue(bool _Calcul)
        {
            var _Value = tpl.stack * tpl.value1;
            if (MaxInfo < _Value)
                _Value = MaxInfo;

            // A positive value read with _Calcul false also runs DealBuff, so pure calculations
            // pass true.
            if (0 < _Value)
            {
                if (!_Calcul)
                    DealBuff();
            }
            return _Value;
        }
        public override string GetIconStr()
        {
            return "11";
        }
        public override string GetBuffCountInfo()
        {
            var _Value = (QTool.FloatFloor(GetNowValue(true) * 100)) + "%";
            return _Value;
        }
    }

}
