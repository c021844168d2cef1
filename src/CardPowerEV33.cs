/*
 * Counts the cards the owning actor has played this round (ePowerArea.Cur) that match a configured
 * card id or card type, and scales that count by the configured float. The description names the
 * matching card or type. GetCardTypeInfo and GetVariType are virtual, so a subclass can change
 * which variant value and variant kind drive both the count and the text.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    /// <summary>
    /// 牌类型相关
    /// </summary>
    public class CardPowerEV33 : CardPowerEV
    {
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            if (_nowFighter == null)
            {
                return 0;
            }
            // The count is always taken by type with the variant value, whichever variant kind is
            // configured.
            int cardCount = _nowFighter.GetPlayCountByType(ePowerArea.Cur, GetCardTypeInfo());
            var varType = GetVariType();
            // Both recognised variant kinds scale the count identically. Any other kind returns
            // the raw, unscaled count.
            if (varType == eVariType.CardId)
            {
                // For example, 3 matching plays with a float of 0.5 gives 1.5 before
                // QTool.FloatFloor.
                cardCount = QTool.FloatFloor(GetBaseInfoFloat() * cardCount);
            }
            else if (varType == eVariType.CardType)
            {
                cardCount = QTool.FloatFloor(GetBaseInfoFloat() * cardCount);
            }
            return cardCount;
        }
        public override string GetNumAboutDesc()
        {
            string _typeDesc = GetNumInfoOne() + "";//打了几张
            string _conditionCardInfoStr = string.Empty;
            var varType = GetVariType();
            if (varType == eVariType.CardId)
            {
                // For the CardId variant, VariValue is looked up as a card template id, and the
                // card's name goes into the text.
                TplCard _tplCard = (TplCard)MonoSingleton<TplTool>.Instance.GetTplData(eTplType.CardInfo, curPowerInfo.VariValue);
                _conditionCardInfoStr = _tplCard.GetName();
            }
            else if (varType == eVariType.CardType)
            {

                // For the CardType variant, VariValue is turned into a readable card-type name.
                _conditionCardInfoStr = JsonCardModel.GetCardTypeDesc(GetCardTypeInfo());
            }

            // The result reads "this round, for every N card(s) of X played", followed by a comma
            // that joins it to the effect amount.
            string _info = "本回合每打出过" + _typeDesc + "张" + _conditionCardInfoStr;
            _info += "，";
            return _info;
        }

        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }

        protected virtual int GetCardTypeInfo()
        {
            return curPowerInfo.VariValue;
        }

        protected virtual eVariType GetVariType()
        {
            return curPowerInfo.GetVariType(true);
        }
        public override string GetDescEffectValue()
        {
            // The amount shown next to the phrase comes from GetNumInfoMin1.
            return GetNumInfoMin1() + "";
        }
    }
}
