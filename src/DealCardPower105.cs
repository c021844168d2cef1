/*
 * Applies a stun-and-discard power: after the base handling, the actor throws away every card in
 * hand and its first unit plays the stun animation.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower105 : DealCardPower
    {
        public DealCardPower105() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int handCount;
            base.Deal(_Actor, _Type);
            handCount = _Actor.GetListHandCount();
            // The discard is skipped on an empty hand; otherwise the full hand count is passed
            // with animation turned off.
            if (0 < handCount)
            {
                _Actor.GiveUpCard(false, handCount);
            }
            _Actor.GetFirstOne().PlayeStunAnim();
        }
        protected override string getRealDescInfo()
        {
            return "眩晕，并丢弃所有手牌";
        }
    }
}
