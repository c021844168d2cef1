/*
 * Derives the count from GetPetCount() on the owning actor times the current effect value, floored
 * through QTool.FloatFloor, or 0 with no actor.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV5 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor != null)
            {
                return QTool.FloatFloor(this.selfActor.GetPetCount() * this.curPowerInfo.NowEffectValue);
            }

            return 0;
        }

        public override string GetNumAboutDesc()
        {
            // The detail text says the value equals the GetEV100Str share of summoned beasts
            // owned, bracketed by AddKuoHao.
            string desc = "等同于拥有的召唤兽数量的";
            desc += this.GetEV100Str();
            return this.AddKuoHao(desc);
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
