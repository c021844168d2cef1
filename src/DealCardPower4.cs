/*
 * Changes the target's rage by the power's amount and records it under a result type chosen by
 * IsMp. The description has a separate percentage form.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower4 : DealCardPower
    {
        /// <summary>
        /// Only the addAp right type is reported as left; every other type returns false.
        /// </summary>
        protected override bool GetIsCardLeft(eCardRightType _Type)
        {
            if (_Type == eCardRightType.addAp)
            {
                return true;
            }

            return false;
        }

        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            var num = this.GetNumInt();
            _Actor.OpLan(num, false);

            eBattleResoultType owerType = this.IsMp(_Actor) ?
                eBattleResoultType.OpShenQi : eBattleResoultType.OpLan;

            this.returnResoultModel.OpInfo(_Type, owerType, num);
        }

        protected override string getRealDescInfo()
        {
            var str = string.Empty;
            var num = this.GetNumInt();
            // A zero amount yields no gain or loss text.
            if (num != 0)
            {
                str += base.getRealDescInfo();
                str += this.getTargetOpDesc(true);
                str += num < 0 ? "失去" : "获得";
                str += this.getNumDesc() + "怒气";
            }

            // With EffectValueType 30 and a negative amount, the text is replaced by a loss whose
            // amount comes from GetEV100Str. An amount of exactly -1 instead reads as losing all
            // rage.
            if (this.curPowerInfo.EffectValueType == 30 && this.GetNumInt() < 0)
            {
                var value = this.ev.GetEV100Str();
                if (this.GetNumInt() == -1)
                {
                    value = "所有";
                }

                str = "失去" + QTool.ChangeStrColor(value, "#59E800FF") + "怒气";
            }

            return str;
        }
    }
}
