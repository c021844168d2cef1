/*
 * Handles a cost that scales with the actor's current resource: the base-number ratio times
 * GetLan, rounded with FloatCelling. Deal records that amount as a negative entry in the result
 * model. The static GetUseNum computes the same value for a card before play by initialising a
 * temporary instance.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower34 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Example: a resource of 7 and a ratio of 0.5 give FloatCelling(3.5).
            var value = QTool.FloatCelling(_Actor.GetLan() * this.GetBaseNumFloat());

            var owerType = this.IsMp(_Actor) ?
                eBattleResoultType.OpShenQi : eBattleResoultType.OpLan;

            this.returnResoultModel.OpInfo(_Type, owerType, -value);
        }

        public override string GetExplainInfo()
        {
            string ret = base.GetExplainInfo();

            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += QExtend.ChangeStrColor("竭力", "#E83654FF") + ":失去" + this.ev.GetEV100Str();

            // The resource name in the text follows the attacking actor's IsMp check.
            var isMp = this.IsMp(this.attack);
            ret += isMp ? "真气" : "怒气";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            return QExtend.ChangeStrColor("竭力", "#E83654FF");
        }

        public static int GetUseNum(JsonCardModel _Card, BattleActorCtr _Ctr)
        {
            DealCardPower34 tmpCtr = new DealCardPower34();

            // HaveBattleEffect locates effect 34 among the card's powers, so Init reads that
            // power's numbers.
            int index = BattleEffectModel.HaveBattleEffect(_Card.GetPowers(), 34);

            tmpCtr.Init(_Card, index, _Ctr);

            return QTool.FloatCelling(tmpCtr.GetBaseNumFloat() * _Ctr.GetLan());
        }
    }
}
