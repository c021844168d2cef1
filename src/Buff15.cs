/*
 * At each round start, adds value1, floored, to the actor's current HP and then runs DealBuff.
 */
using DG.Tweening;
using UnityEngine;

namespace JiangHu
{
    public class Buff15 : Buff
    {
        protected override void RealStartRound()
        {
            var _Value = QTool.FloatFloor(tpl.value1);
            GetActor().AddCurHp(_Value, true, true);
            DealBuff();
        }
        public override void AddBuff(Buff _Buff)
        {
            // Replaces base stacking by summing amounts: 3 merged with 5 gives 8, which
            // GetBuffCountInfo shows.
            tpl.value1 += _Buff.tpl.value1;
        }
        public override string GetIconStr()
        {
            return "15";
        }
        public override string GetBuffCountInfo()
        {
            return (tpl.value1).ToString();
        }
    }
}
