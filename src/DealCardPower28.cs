/*
 * Adds a keyword to a card's tooltip. GetExplainInfo appends a colored keyword line, saying the
 * card's damage is piercing, after the base explanation, while getRealDescInfo returns only the
 * colored keyword.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower28 : DealCardPower
    {
        public override string GetExplainInfo()
        {
            var ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("内劲", "#E83654FF") + ":此牌的伤害为穿刺伤害";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            var tarStr = "内劲";
            return QTool.ChangeStrColor(tarStr, "#E83654FF");
        }
    }
}
