/*
 * Extends all of the target's summons by one round through PetAddRound(1), with a matching
 * description built from getTargetOpDesc.
 */
namespace JiangHu
{
    using XLua;

    [Hotfix]
    public class DealCardPower32 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            _Actor.PetAddRound(1);
        }

        protected override string getRealDescInfo()
        {
            var str = "使" + this.getTargetOpDesc(false) + "的所有召唤物持续回合加1";

            return str;
        }
    }
}
