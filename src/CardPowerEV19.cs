/*
 * Scales the count by the stack count of buff 10 on the owning actor, rounded through
 * QTool.FloatCelling, and describes it as a front clause.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV19 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            return QTool.FloatCelling(this.selfActor.GetBuffStack(10) * this.curPowerInfo.NowEffectValue);
        }

        public override string GetNumAboutDesc()
        {
            string desc = string.Empty;
            // With an attackCard the text is the target effect prefix plus a per-stack phrase;
            // otherwise a generic related-to-stacks phrase is shown.
            if (this.attackCard != null)
            {
                desc = this.getTargetEffectDesc(true) + "每有1层灼烧";
            }
            else
            {
                desc = "灼烧层数相关";
            }

            return desc;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
