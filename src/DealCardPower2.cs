/*
 * Gives the actor new cards, either by discovery or by card id, and describes the result. With a
 * card-type variable, the actor discovers cards of that type. A specific card tid range instead
 * receives repeated copies of one id picked at random from a fixed list. A card-id variable gives
 * that card, and any other variable discovers cards from a general range.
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
    public class DealCardPower2 : DealCardPower
    {
        /// <summary>
        /// Candidate card ids for the isTianJiang case; one entry is chosen per Deal call.
        /// </summary>
        List<int> listInfo = new List<int>{ 3002, 3008, 3009, 3013, 3018, 3007};
        public DealCardPower2() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i, num, randomIndex;
            bool tianJiang;
            if (curPowerInfo.GetVariType() == eVariType.CardType)
            {
                num = GetNumInt();
                tianJiang = isTianJiang();
                if (tianJiang)
                {
                    // The id is drawn only once, so all num copies share it; a num of 3 gives
                    // three of the same card.
                    randomIndex = QTool.RangeInt(listInfo.Count);
                    i = listInfo[randomIndex];
                    for (randomIndex = 0; randomIndex < num; randomIndex++)
                    {
                        _Actor.FindConCardById(i, eCardSpeicalType.BoningUp);
                    }
                }
                else
                {
                    for (i = 0; i < num; i++)
                    {
                        _Actor.FindOneCardByType(curPowerInfo.VariValue);
                    }
                }
            }
            else if (curPowerInfo.GetVariType() == eVariType.CardId)
            {
                for (i = 0; i < GetNumInt(); i++)
                {
                    _Actor.FindConCardById(curPowerInfo.VariValue, eCardSpeicalType.BoningUp);
                }
            }
            else
            {
                for (i = 0; i < GetNumInt(); i++)
                {
                    _Actor.FindOneCardRange();
                }
            }
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = base.getRealDescInfo();
            res += getTargetOpDesc(true);
            // Other variable types add no card text beyond the base prefix and the target wording.
            if (curPowerInfo.GetVariType() == eVariType.CardType)
            {
                res = res + "发现" + getNumDesc() + "张";
                res += JsonCardModel.GetCardTypeDesc(curPowerInfo.VariValue);
            }
            else if (curPowerInfo.GetVariType() == eVariType.CardId)
            {
                res += "获得武学";
                int num = GetNumInt();
                // The count suffix appears only for more than one copy; a count of 3 appends x3.
                if (1 < num)
                {
                    res += "x"+ num;
                }
                res += ":";
                res +=  Singleton<CardLoadMng>.Instance.GetCard(curPowerInfo.VariValue).GetName();
            }
            return res;
        }
        private bool isTianJiang()
        {
            bool res = false;
            if (cardInfo != null)
            {
                // Tids 5251 to 5259 qualify. A tid of 5250 gives 0 and 5260 gives 10, so both are
                // excluded. A null cardInfo yields false.
                int baseTid = cardInfo.GetTid() - 5250;
                if (0 < baseTid && baseTid < 10)
                    res = true;
            }
            return res;
        }
    }
}
