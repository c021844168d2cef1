/*
 * Computes a count scaled by the size of the actor's Giveup card pool and builds the front
 * description text for it.
 */
using System;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV17 : CardPowerEV
    {
        protected override int getCountNum()
        {
            // Without an owning actor there is no pool to count, so the result is 0.
            if (this.selfActor == null)
            {
                return 0;
            }

            int giveup_count = this.selfActor.GetPoolCardCount(eCardPoolType.Giveup);
            int now_num = QTool.FloatFloor(this.curPowerInfo.NowEffectValue * giveup_count);
            return now_num;
        }

        public override string GetNumAboutDesc()
        {
            float this_num = this.GetBaseInfoFloat();
            // show_num is the card step named in the text: 0.5 gives 1/0.5 = 2 and 0.25 gives 4,
            // while any value above 1 is shown as 1.
            int show_num = (int) (1.0f / this_num);
            if (this_num > 1)
                show_num = 1;
            string desc = "废牌堆中每有" + show_num + "张牌,";
            return desc;
        }

        public override string GetDescEffectValue()
        {
            return this.GetNumInfoMin1() + String.Empty;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
