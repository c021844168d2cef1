/*
 * Scales the count by the number of cards in the actor's hand and builds the matching front
 * description text.
 */
using System;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV22 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor == null)
            {
                return 0;
            }

            int count = this.selfActor.GetListHandCount();
            return QTool.FloatFloor(this.curPowerInfo.NowEffectValue * count);
        }

        public override string GetNumAboutDesc()
        {
            float this_num = this.GetBaseInfoFloat();
            // The card step is the truncated reciprocal of the base value: 0.3 gives 1/0.3 ≈ 3.33,
            // shown as 3, and values above 1 show 1.
            int show_num = (int) (1.0f / this_num);
            if (this_num > 1)
                show_num = 1;
            string desc = "手牌中每有" + show_num;
            desc += "张牌,";
            return desc;
        }

        public override string GetDescEffectValue()
        {
            // The shown effect value comes from GetNumInfoMin1, converted to text.
            return this.GetNumInfoMin1() + String.Empty;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
