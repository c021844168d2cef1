/*
 * Lowers every formation counter of the target by one by calling OpCardExtraCount with 3 and -1,
 * and states this in the card text.
 */
namespace JiangHu
{
    using XLua;

    [Hotfix]
    public class DealCardPower31 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            _Actor.OpCardExtraCount(3, -1);
        }

        protected override string getRealDescInfo()
        {
            var str = "使" + this.getTargetOpDesc(false) + "的所有阵法计数减1";

            return str;
        }
    }
}
