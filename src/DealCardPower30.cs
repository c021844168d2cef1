/*
 * Strips a share of the target's extra HP. The base number is a ratio applied to current extra HP,
 * rounded with QTool.FloatCelling and removed with CutExtraHp.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower30 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Example: 25 extra HP with a ratio of 0.3 passes 7.5 to FloatCelling before the cut.
            var value = QTool.FloatCelling(_Actor.GetExtraHp() * this.GetBaseNumFloat());
            _Actor.CutExtraHp(value, true);
        }

        public override string GetExplainInfo()
        {
            var ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("破甲", "#E83654FF") + ":";

            ret += "使" + this.getTargetOpDesc(false) + "失去";

            // GetEV100Str supplies the amount text shown for the lost armor.
            ret += this.ev.GetEV100Str() + "护甲";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            return QExtend.ChangeStrColor("破甲", "#E83654FF");
        }
    }
}
