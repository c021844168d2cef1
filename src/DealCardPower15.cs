/*
 * Flags the result model so the card is removed, and supplies the text for the remove keyword.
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
    public class DealCardPower15 : DealCardPower
    {
        
        public DealCardPower15() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Deal removes nothing itself; it only sets the flag on returnResoultModel.
            returnResoultModel.SetNeedRemove();
        }
        public override string GetExplainInfo()
        {
            string desc;
            desc = base.GetExplainInfo();
            // The explanation gets its own line only when the base text is not empty.
            if (!String.IsNullOrEmpty(desc))
                desc += "\r\n";
            desc += GetExplainInfoH();
            return desc;
        }
        protected override string getRealDescInfo()
        {
            string res;
            res = base.getRealDescInfo();
            res += getTargetOpDesc(true);
            res = res + QTool.ChangeStrColor("移除", "#E83654FF") + "此牌";
            return res;
        }
        /// <summary>
        /// Static, so the removal explanation can be produced without an instance of this power.
        /// </summary>
        public static string GetExplainInfoH()
        {
            return QExtend.ChangeStrColor("移除", "#E83654FF") + ":从本局战斗中移除卡牌";
        }
    }
}
