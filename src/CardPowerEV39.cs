/*
 * Counts matching cards played across the whole battle (ePowerArea.All) by the owning actor,
 * either by card id or by card type, and scales the count by NowEffectValue. The description names
 * the matching card or type. The variant value comes from a private, non-virtual GetCardTypeInfo,
 * so subclasses cannot change it.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    public class CardPowerEV39 : CardPowerEV
    {
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            int num = 0;
            // Both an attack card and an owning actor are needed. Otherwise the amount stays 0.
            if (attackCard != null && _nowFighter != null)
            {
                // The variant kind decides whether plays are counted by card id or by card type.
                var varType = curPowerInfo.GetVariType(true);
                if (varType == eVariType.CardId)
                {
                    // For a card-id variant, only plays of that exact card are counted. For
                    // example, 2 plays with an effect value of 3 gives 6 before QTool.FloatFloor.
                    num = QTool.FloatFloor(curPowerInfo.NowEffectValue * _nowFighter.GetPlayCountById(ePowerArea.All, curPowerInfo.VariValue));
                }
                else if (varType == eVariType.CardType)
                {
                    //牌类型
                    num = QTool.FloatFloor(curPowerInfo.NowEffectValue * _nowFighter.GetPlayCountByType(ePowerArea.All, GetCardTypeInfo()));
                }
            }
            // A variant kind other than card id or card type leaves the amount at 0.
            return num;
        }
        public override string GetNumAboutDesc()
        {
            // The per-step card count shown in the text comes from GetNumInfoOne.
            string _typeDesc = GetNumInfoOne() + "";//打了几张
            string _conditionCardInfoStr = string.Empty;
            var varType = curPowerInfo.GetVariType(true);
            if (varType == eVariType.CardId)
            {
                // For the CardId variant, VariValue is looked up as a card template id, and the
                // card's name is used in the text.
                TplCard _tplCard = (TplCard)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, curPowerInfo.VariValue);
                _conditionCardInfoStr = _tplCard.GetName();
            }
            else if (varType == eVariType.CardType)
            {

                // For the CardType variant, VariValue is turned into a readable card-type name.
                _conditionCardInfoStr = JsonCardModel.GetCardTypeDesc(GetCardTypeInfo());
            }

            // The result reads "this battle, for every N card(s) of X played", followed by a
            // comma.
            string _info = "本场战斗每打出过" + _typeDesc + "张" + _conditionCardInfoStr;
            _info += "，";
            return _info;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
        private int GetCardTypeInfo()
        {
            //配表数值
            return curPowerInfo.VariValue;
        }
        public override string GetDescEffectValue()
        {
            // The amount shown next to the phrase comes from GetNumInfoMin1.
            return GetNumInfoMin1() + "";
        }
    }
}
