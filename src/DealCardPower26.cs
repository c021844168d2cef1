/*
 * Sets the IsAllType special effect on the card during battle and supplies the keyword and
 * explanation shown for it.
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
    public class DealCardPower26 : DealCardPower
    {
        
        public DealCardPower26() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // The change is made on cardInfo; _Actor and _Type are not used.
            cardInfo.OpBattlingSpeicalEffect(eCardSpeicalType.IsAllType, false);
        }
        public override string GetExplainInfo()
        {
            string desc;
            desc = base.GetExplainInfo();
            if (!String.IsNullOrEmpty(desc))
                desc += "\r\n";
            desc = desc + QExtend.ChangeStrColor("化形", "#E83654FF") + ":此卡随时都是所有类型和阵营";
            return desc;
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = QExtend.ChangeStrColor("化形", "#E83654FF");
            return res;
        }
        /// <summary>
        /// The effect name is the same colored keyword that getRealDescInfo returns as the
        /// description.
        /// </summary>
        public override string GetEffectName()
        {
            return getRealDescInfo();
        }
    }
}
