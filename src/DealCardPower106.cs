/*
 * Randomizes the damage type of every damaging card in the actor's hand, and supplies the colored
 * keyword and its explanation text.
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
    public class DealCardPower106 : DealCardPower
    {
        public DealCardPower106() { }
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            int i;
            CardModel itemModel;
            eHurtType hurtValue;
            if (_Actor.GetListHandCount() > 0)
            {
                // The hand count is re-read on each pass; only entries that are CardModel
                // instances and report damage are changed.
                for (i = 0; i < _Actor.GetListHandCount(); i++)
                {
                    itemModel = _Actor.GetHandCardByIndex(i) as CardModel;
                    if (itemModel != null && itemModel.HaveDamage())
                    {
                        // Unity's int overload of Random.Range excludes the upper bound, so the
                        // new type is drawn from the values 2 through 6.
                        hurtValue = (eHurtType)(UnityEngine.Random.Range(2, 7));
                        itemModel.SetHurtTypeNoIdle(hurtValue);
                    }
                }
            }
        }
        public override string GetExplainInfo()
        {
            string desc;
            desc = base.GetExplainInfo();
            // A line break separates this entry only when the base explanation already has text.
            if (!String.IsNullOrEmpty(desc))
                desc += "\r\n";
            desc += getRealDescInfo() + ":所有手牌的伤害类型随机发生变化";
            return desc;
        }
        protected override string getRealDescInfo()
        {
            return QExtend.ChangeStrColor("伤害混乱", "#E83654FF");
        }
    }
}
