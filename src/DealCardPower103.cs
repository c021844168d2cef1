/*
 * Runs the base `Deal`, then triggers `NpcReadDead` on the actor with `false`, and describes
 * itself with fixed text.
 */
namespace JiangHu {
    /// <summary>
    ///   死亡
    /// </summary>
    public class DealCardPower103 : DealCardPower {


        protected override void Deal(BattleActorCtr _Actor, eActorType _Type) {
            base.Deal(_Actor, _Type);
            _Actor.OpSpeicalEffect(eBattleSpecialType.NpcReadDead, false);
        }

        protected override string getRealDescInfo() {
            return "死亡";
        }
    }
}
