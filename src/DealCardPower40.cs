/*
 * Handles a looping keyword. Deal sets SetEnterPool on the result model, and the explanation says
 * the card returns to the top of the draw pile after being played.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower40 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Deal changes no actor state; it only sets a flag on returnResoultModel.
            returnResoultModel.SetEnterPool();
        }

        public override string GetExplainInfo()
        {
            string ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("循环", "#E83654FF") + ":此牌在打出后立即回到牌堆顶";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            var tarStr = "循环";
            return QTool.ChangeStrColor(tarStr, "#E83654FF");
        }

        public override string GetEffectName()
        {
            return this.getRealDescInfo();
        }
    }
}
