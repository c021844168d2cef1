/*
 * Heals the actor for a fraction of the damage recorded against the other side, then records that
 * healing as a self hp change.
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
    public class DealCardPower25 : DealCardPower
    {
        
        public DealCardPower25() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            float num = GetBaseNumFloat();
            // The other side's hp entry is scaled by the base float: -40 times 0.25 gives -10, and
            // 10 hp is then added.
            int num2 = QTool.FloatFloor(returnResoultModel.GetInfo(eActorType.Other, eBattleResoultType.Hp) * num);
            // Only a negative scaled value counts as damage dealt; a zero or positive value heals
            // nothing.
            if (num2 < 0)
            {
                num2 = _Actor.AddCurHp(-num2, true, false);
                // The amount returned by AddCurHp is written back, not the amount requested.
                returnResoultModel.OpInfo(eActorType.Self, eBattleResoultType.Hp, (num2));
            }
        }
        public override string GetExplainInfo()
        {
            string desc;
            string tmpStr;
            desc = base.GetExplainInfo();
            if (!String.IsNullOrEmpty(desc))
                desc += "\r\n";
            tmpStr = desc;
            desc = tmpStr + QExtend.ChangeStrColor("虹吸", "#E83654FF") + ":造成的伤害" + ev.GetEV100Str() + "转化为己方气血";
            return desc;
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = QExtend.ChangeStrColor("虹吸", "#E83654FF");
            return res;
        }
    }
}
