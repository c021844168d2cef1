/*
 * Derives the count from the actor's Model.MaxHp times the current effect value via
 * QTool.FloatCelling; with no actor it is 0.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV7 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            return QTool.FloatCelling(this.selfActor.Model.MaxHp * this.curPowerInfo.NowEffectValue);
        }

        public override string GetNumAboutDesc()
        {
            // Text names max life followed by the GetEV100Str value, with no target prefix, unlike
            // the current-life variant.
            string desc = "生命上限" + this.GetEV100Str() + "的";
            return desc;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
