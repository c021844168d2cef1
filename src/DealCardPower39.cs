/*
 * Grants an extra round through DreamBattleMng.SetExtraRound; the description also states that the
 * starting hand holds two fewer cards.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower39 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            MonoSingleton<DreamBattleMng>.Instance.SetExtraRound();
        }

        protected override string getRealDescInfo()
        {
            return "进去额外一个回合，初始手牌数量减2";
        }
    }
}
