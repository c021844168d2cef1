/*
 * Gives a card power that is described only by text: Deal is overridden to do nothing when played.
 * GetExplainInfo states that rage cost drops by one per card of a faction, and GetEffectName
 * reuses the colored keyword from getRealDescInfo.
 */
namespace JiangHu
{
    using XLua;

    [Hotfix]
    public class DealCardPower29 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
        }

        public override string GetExplainInfo()
        {
            string ret = base.GetExplainInfo();

            // A line break is added only when the base text is non-empty, so the entry never
            // starts with a blank line.
            if (!string.IsNullOrEmpty(ret))
            {
                ret += "\r\n";
            }

            ret += this.getRealDescInfo() + ":每打出一张";

            // Without a bound card the text falls back to a generic same-class wording; otherwise
            // the card's faction is translated into its display name.
            if (this.cardInfo == null)
            {
                ret += "同职业";
            }
            else
            {
                ret += QLangeage.TranInfoToStr(this.cardInfo.GetFaction());
            }

            ret += "卡牌，此牌消耗的怒气-1";

            return ret;
        }

        protected override string getRealDescInfo()
        {
            var ret = QExtend.ChangeStrColor("共鸣", "#E83654FF");
            return ret;
        }

        public override string GetEffectName()
        {
            return this.getRealDescInfo();
        }
    }
}
