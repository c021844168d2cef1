/*
 * Drains an amount from the target, hands the same amount to the opposing actor, and records the
 * transfer in the result model.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower33 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            var num = this.GetNumInt();
            // The target receives the negative delta and the actor from GetOtherCtr the positive
            // one. An amount of 5 is passed as -5 and +5.
            _Actor.OpLan(-num, false);

            BattleActorCtr otherActor = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(_Actor);
            otherActor.OpLan(num, false);
            // The result type follows the receiving actor's faction check, not that of the drained
            // actor.
            eBattleResoultType owerType = otherActor.GetIsMpFaction() ?
                eBattleResoultType.OpShenQi : eBattleResoultType.OpLan;

            this.returnResoultModel.OpInfo(_Type, owerType, num);
        }

        protected override string getRealDescInfo()
        {
            var str = base.getRealDescInfo();

            str += "吸取对手" + this.getNumDesc() + "真气和怒气";

            return str;
        }
    }
}
