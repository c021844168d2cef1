/*
 * Supplies the description for spending rage as qi when this card is played, with each point of
 * rage counting as two points of qi.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower27 : DealCardPower
    {
        
        public DealCardPower27() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = "打出此牌时，优先将怒气当作真气使用，每点怒气相当于2点真气";
            return res;
        }
    }
}
