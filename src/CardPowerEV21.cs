/*
 * Scales the count by the stack count of buff 12 on the owning actor, floored through
 * QTool.FloatFloor, and describes it as a front clause.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV21 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            return QTool.FloatFloor(this.curPowerInfo.NowEffectValue * this.selfActor.GetBuffStack(12));
        }

        public override string GetNumAboutDesc()
        {
            string desc = string.Empty;
            // With an attackCard the text is the target effect prefix plus a per-stack phrase;
            // otherwise a generic related-to-stacks phrase is shown.
            if (this.attackCard != null)
            {
                desc = this.getTargetEffectDesc(true) + "每有1层中毒";
            }
            else
            {
                desc = "中毒层数相关";
            }

            return desc;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
