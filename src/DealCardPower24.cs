/*
 * Provides the text for the seal power: randomly sealing a number of the target's heroes, who then
 * cannot use skills.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
namespace JiangHu
{
    [XLua.LuaCallCSharp]
    public class DealCardPower24 : DealCardPower
    {
        public DealCardPower24() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
        }
        protected override string getRealDescInfo()
        {
            string res;
            string tmpStr;
            res = base.getRealDescInfo();
            tmpStr = res;
            // The base prefix is kept, and the number and target wording come from getNumDesc and
            // getTargetOpDesc.
            res = tmpStr + "封印：随机封印" + getNumDesc() + "名" + getTargetOpDesc(false) + "的武侠，被封印的武侠无法使用技能";
            return res;
        }
    }
}
