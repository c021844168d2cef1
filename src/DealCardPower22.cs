/*
 * Kills random summons belonging to the actor, once for each unit of the power's number, and
 * describes this with the kill keyword.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower22 : DealCardPower
    {
        public DealCardPower22() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i;
            // Each pass calls RangeKillPet once, so a number of 3 makes three separate random
            // kills.
            for (i = 0; i < GetNumInt(); i++)
            {
                _Actor.RangeKillPet();
            }
        }
        protected override string getRealDescInfo()
        {
            string res;
            string tmpStr;
            res = base.getRealDescInfo();
            tmpStr = res;
            res = tmpStr + "杀生：随机击杀" + getNumDesc() + "只" + getTargetOpDesc(false) + "的召唤物";
            return res;
        }
    }
}
