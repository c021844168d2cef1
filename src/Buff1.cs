/*
 * A stacking buff worth 10% per stack, where stack -1 stands for a flat 100% that wins every merge
 * and is cleared by the next DealBuff.
 */
using DG.Tweening;
using UnityEngine;

namespace JiangHu
{
    public class Buff1 : Buff
    {
        /// <summary>
        /// Stacks taken off per DealBuff while the stack is larger than this.
        /// </summary>
        public static int power = 10;
        private float scale = 0.1f;
        public override float GetNowValue(bool _Calcul)
        {
            // 25 stacks give 2.5, shown as 250%; stack -1 gives 1.
            var _Value = tpl.stack * scale;
            if (tpl.stack == -1)
                _Value = 1;
            return _Value;
        }
        public override void DealBuff()
        {
            // Above power, the stack drops by what suit36Deal returns; at or below power,
            // including -1, the buff is cleared and removed.
            if (power < tpl.stack)
            {
                tpl.stack -= BattleSuitEffectCtr.suit36Deal(isLeft, power);

            }
            else
            {
                tpl.stack = 0;
                removeBuff();

            }
            DealBuffUI();
        }
        public override void AddBuff(Buff _Buff)
        {
            // A -1 on either side wins, so merging anything with -1 stays -1.
            var _IsAll = GetStack() == -1 || _Buff.GetStack() == -1;
            if (_IsAll)
                tpl.stack = -1;
            else
                base.AddBuff(_Buff);
        }
        public override string GetIconStr()
        {
            return "1";
        }
        public override string GetBuffCountInfo()
        {
            return (GetNowValue(true) * 100) + "%";
        }
    }

}
