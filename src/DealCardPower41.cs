/*
 * Supplies text only for an innate keyword, whose explanation says the card is put into the hand
 * at the start of each battle. There is no Deal override, and GetEffectName returns the colored
 * keyword.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower41 : DealCardPower
    {
        public override string GetExplainInfo()
        {
            string ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("固有", "#E83654FF") + ":每局战斗开始时，额外将此牌放入手牌";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            var tarStr = "固有";
            return QExtend.ChangeStrColor(tarStr, "#E83654FF");
        }

        public override string GetEffectName()
        {
            return this.getRealDescInfo();
        }
    }
}
