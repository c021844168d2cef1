/*
 * Changes the rage cost of matching hand cards by the power's number and builds the matching
 * description. Deal selects cards by type or by id from the power's variable and applies
 * OpExtraUse with the computed number to each card. GetUseNum lets callers read that number for a
 * card without applying the power.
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
    public class DealCardPower11 : DealCardPower
    {
        
        public DealCardPower11() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int num = GetNumInt();
            List<JsonCardModel> list = null;
            // Only the CardType and CardId variable types select cards; any other type leaves the
            // list null, so nothing changes.
            if (curPowerInfo.GetVariType() == eVariType.CardType)
            {
                list = _Actor.GetHandsCardByType(curPowerInfo.VariValue);
            }
            else if (curPowerInfo.GetVariType() == eVariType.CardId)
            {
                list = _Actor.GetHandsCardById(curPowerInfo.VariValue);
            }
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].OpExtraUse(num);
                }
            }
        }
        protected override string getRealDescInfo()
        {
            string res = base.getRealDescInfo();
            res = res.Replace("额外", string.Empty);
            res += getTargetOpDesc(true);
            if ((int)curPowerInfo.GetVariType() != 0)
            {
                if (curPowerInfo.VariValue == 0)
                {
                    res += "所有手牌";
                }
                else
                {
                    res += "手牌中所有的" + JsonCardModel.GetCardTypeDesc(curPowerInfo.VariValue);
                }
            }
            res += "消耗的怒气";
            // A plus sign is prefixed only when GetBaseNumInt is zero or more, so a base of 2 puts
            // '+' before the getNumDesc text.
            string numDesc = (GetBaseNumInt() < 0 ? "" : "+") + getNumDesc();
            res += numDesc;
            // Effect value type 34 replaces the whole text with the unmodified base prefix plus
            // this card's own rage cost, which drops the target and card-filter wording.
            if (curPowerInfo.EffectValueType == 34)
            {
                res = base.getRealDescInfo() + "此牌消耗的怒气" + numDesc;
            }
            return res;
        }
        public static int GetUseNum(JsonCardModel _Card, BattleActorCtr _Ctr)
        {
            DealCardPower11 tmpModel = new DealCardPower11();
            // A throwaway instance is initialized at the card's power 11 entry, so GetNumInt reads
            // the number configured for that power.
            int power_index = BattleEffectModel.HaveBattleEffect(_Card.GetPowers(), 11);
            tmpModel.Init(_Card, power_index, _Ctr);
            return tmpModel.GetNumInt();
        }
    }
}
