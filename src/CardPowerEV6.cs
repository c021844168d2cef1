/*
 * Derives the count from the owning actor's Model.CurHp times the current effect value, passed
 * through QTool.FloatCelling, or 0 with no actor.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV6 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor != null)
            {
                return QTool.FloatCelling(this.curPowerInfo.NowEffectValue * this.selfActor.Model.CurHp);
            }

            return 0;
        }

        public override string GetNumAboutDesc()
        {
            // Text is the target effect prefix, then current life, the GetEV100Str value and a
            // trailing possessive particle.
            string desc = this.getTargetEffectDesc(true) + "当前生命";
            desc = desc + this.GetEV100Str() + "的";
            return desc;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
