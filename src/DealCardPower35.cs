/*
 * Calls DealBuff with the constant 10 on the target and gives a fixed description about igniting
 * the opponent's burn effect.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower35 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            _Actor.DealBuff(10);
        }

        protected override string getRealDescInfo()
        {
            var str = "点燃对手的灼烧效果";

            return str;
        }
    }
}
