/*
 * Copies random cards from the actor's hand into the attacker's hand, repeating GetNumInt times.
 * Each round rebuilds the candidate list from the actor's current hand, filtered by card type, by
 * card id, or not filtered at all, so each pick reflects the hand at that moment.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower13 : DealCardPower
    {
        public DealCardPower13() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i, randomIndex;
            List<JsonCardModel> listHand;
            JsonCardModel itemModel;
            for (i = 0; i < GetNumInt(); i++)
            {
                listHand = null;
                if (curPowerInfo.GetVariType() == eVariType.CardType)
                {
                    listHand = _Actor.GetHandsCardByType(curPowerInfo.VariValue);
                }
                else if (curPowerInfo.GetVariType() == eVariType.CardId)
                {
                    listHand = _Actor.GetHandsCardById(curPowerInfo.VariValue);
                }
                else
                {
                    listHand = _Actor.GetListHand();
                }
                // An empty or null list skips only that round.
                if (listHand != null && listHand.Count > 0)
                {
                    // The picked card is duplicated through CardLoadMng and the copy goes to
                    // attack with argument 2; the source card is not removed from the actor's hand
                    // here.
                    randomIndex = QTool.RangeInt(listHand.Count);
                    itemModel = listHand[randomIndex];
                    itemModel = Singleton<CardLoadMng>.Instance.CopyOneCard(itemModel);
                    attack.AddHandConCard(itemModel, 2);
                }
            }
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = base.getRealDescInfo();
            res += "偷取对手" + getNumDesc() + "张手牌";
            return res;
        }
    }
}
