/*
 * Makes the actor discard a number of hand cards and describes the discard keyword, with separate
 * wording for discarding the whole hand.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower14 : DealCardPower
    {
        
        public DealCardPower14() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            bool showAni = false;
            int giveupNum = GetNumInt();
            int handCount = _Actor.GetListHandCount();
            // The animated discard is used only when both the actor and the attacker are users,
            // exactly one card is discarded, the hand holds at least two cards and the all-hand
            // option is off. For example, discarding 1 of 3 cards animates, but discarding 1 of 1
            // does not.
            if (!GetIsAllHandCard() && _Actor.IsUser() && attack.IsUser() && 1 == giveupNum && 1 < handCount)
            {
                showAni = true;
            }
            if (0 < handCount)
            {
                _Actor.GiveUpCard(showAni, giveupNum);
            }
        }
        public override string GetExplainInfo()
        {
            string desc;
            desc = base.GetExplainInfo();
            if (!String.IsNullOrEmpty(desc))
                desc += "\r\n";
            desc = desc + QExtend.ChangeStrColor("丢弃", "#E83654FF") + ":将卡牌移至弃牌堆";
            return desc;
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = base.getRealDescInfo();
            res += getTargetOpDesc(true);
            res = res + QExtend.ChangeStrColor("丢弃", "#E83654FF") + getNumDesc() + "张手牌";
            if (GetIsAllHandCard())
            {
                // Discarding the whole hand replaces the entire text, so the base prefix and the
                // target wording are dropped.
                res = QExtend.ChangeStrColor("丢弃", "#E83654FF") + "所有手牌";
            }
            return res;
        }
    }
}
