/*
 * Derives the count from GetExtraHp() on the owning actor times the current effect value via
 * QTool.FloatCelling, or 0 with no actor.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV8 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            return QTool.FloatCelling(this.selfActor.GetExtraHp() * this.curPowerInfo.NowEffectValue);
        }

        public override string GetNumAboutDesc()
        {
            // Text joins the target effect prefix, current armor and the GetEV100Str value, then a
            // trailing possessive particle.
            string desc = this.getTargetEffectDesc(true) + "当前护甲" + this.GetEV100Str();
            desc += "的";
            return desc;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
