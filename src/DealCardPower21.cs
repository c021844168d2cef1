/*
 * Puts trap cards onto the actor and describes them using the name of the configured card.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower21 : DealCardPower
    {
        public DealCardPower21() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i;
            CardModel tmpModel;
            // GetNumInt is evaluated again on every loop check.
            for (i = 0; i < GetNumInt(); i++)
            {
                tmpModel = null;
                // Each round spawns a fresh card from the configured id. A variable type other
                // than card id logs an error once per round and adds nothing.
                if (curPowerInfo.GetVariType() == eVariType.CardId)
                {
                    tmpModel = Singleton<CardLoadMng>.Instance.SpawnCard(curPowerInfo.VariValue);
                    _Actor.AddTrapCard(tmpModel);
                }
                else
                {
                    Debug.LogError("陷阱卡的变量类型不是卡牌id");
                }
            }
        }
        protected override string getRealDescInfo()
        {
            string res;
            string tmpStr;
            CardModel tmpCard;
            res = base.getRealDescInfo();
            tmpStr = res;
            res = tmpStr + "使" + getTargetOpDesc(false) + "获得" + getNumDesc() + "张";
            // A card is spawned only to read its name; if spawning returns null, the text falls
            // back to the generic trap-card wording.
            tmpCard = Singleton<CardLoadMng>.Instance.SpawnCard(curPowerInfo.VariValue);
            
            if (tmpCard != null)
            {
                res = res + tmpCard.GetName() + "卡";
            }
            else
            {
                res += "陷阱卡";
            }
            return res;
        }
    }
}
