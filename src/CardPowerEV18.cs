/*
 * Scales the count by the actor's GetLan() value and formats both the per-point description and
 * the shown effect value.
 */
using System;
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV18 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (this.selfActor != null)
            {
                return QTool.FloatFloor(this.curPowerInfo.NowEffectValue * this.selfActor.GetLan());
            }

            return 0;
        }

        public override string GetNumAboutDesc()
        {
            float this_num = this.GetBaseInfoFloat();
            int show_num = (int) (1.0f / this_num);
            if (this_num > 1)
                show_num = 1;
            // Negative values keep the step positive in the text: -0.5 gives 1/-0.5 = -2, shown as
            // 2.
            show_num = Math.Abs(show_num);
            return "每有" + show_num + "点真气";
        }

        public override string GetDescEffectValue()
        {
            float this_num = this.GetBaseInfoFloat();
            // Fractions are pushed away from zero so the text never shows 0: 0.5 shows 1 and -0.4
            // shows -1, while 2.7 truncates to 2.
            if (0f < this_num && this_num < 1)
            {
                this_num = 1;
            }
            else if (this_num < 0f && -1f < this_num)
            {
                this_num = -1f;
            }

            return (int) this_num + String.Empty;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
