/*
 * Destroys random formations belonging to the actor, once for each unit of the power's number, and
 * describes this with the break-formation keyword.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower23 : DealCardPower
    {
        public DealCardPower23() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i;
            // Each pass calls RangeKillZhenFa once, so a number of 3 makes three separate random
            // destructions.
            for (i = 0; i < GetNumInt(); i++)
            {
                _Actor.RangeKillZhenFa();
            }
        }
        protected override string getRealDescInfo()
        {
            string res;
            string tmpStr;
            res = base.getRealDescInfo();
            tmpStr = res;
            res = tmpStr + "破阵：随机摧毁" + getNumDesc() + "只" + getTargetOpDesc(false) + "的阵法";
            return res;
        }
    }
}
