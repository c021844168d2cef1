/*
 * Derives the count from the actor's attack as returned by GetAtk(true, true), and describes it as
 * a bracketed detail clause via AddKuoHao.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV23 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            // Unlike its siblings, this scales by GetBaseInfoFloat rather than
            // curPowerInfo.NowEffectValue.
            float EffectValue = this.GetBaseInfoFloat();
            int Atk = this.selfActor.GetAtk(true, true);
            return QTool.FloatFloor(EffectValue * Atk);
        }

        public override string GetNumAboutDesc()
        {
            string desc = "等同于当前攻击的";
            desc += this.GetEV100Str();
            return this.AddKuoHao(desc);
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
