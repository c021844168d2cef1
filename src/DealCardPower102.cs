/*
 * Runs the base `Deal`, then triggers `NpcReadRun` on the actor with `false`, and describes itself
 * with fixed text.
 */
namespace JiangHu {
    /// <summary>
    /// 逃跑
    /// </summary>
    public class DealCardPower102 : DealCardPower {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type) {
            base.Deal(_Actor, _Type);
            _Actor.OpSpeicalEffect(eBattleSpecialType.NpcReadRun, false);
        }

        protected override string getRealDescInfo() {
            return "逃跑";
        }
    }
}
