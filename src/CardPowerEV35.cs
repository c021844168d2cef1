/*
 * Scales a card effect by a trigger-timing record kept on either a skill or the attacking card.
 * The description reuses the attacking card's timing text.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;

namespace JiangHu
{
    public class CardPowerEV35 : CardPowerEV
    {
        protected override int getCountNum()
        {
            int _timingCount = 0;
            // A skill takes precedence over the attack card. With neither, the amount stays 0.
            if (skill != null)
            {
                // For example, a timing record of 4 with a float of 0.5 gives 2 before
                // QTool.FloatCelling.
                _timingCount = QTool.FloatCelling(skill.GetTimingRecord() * GetBaseInfoFloat());
            }
            else if (attackCard != null)
            {
                _timingCount = QTool.FloatCelling(attackCard.GetTimingRecoreInfo() * GetBaseInfoFloat());
            }
            return _timingCount;
        }
        public override string GetNumAboutDesc()
        {
            string _info = string.Empty;
            if (attackCard != null)
            {
                // The card's own timing description is followed by "this card additionally".
                // Without an attack card, a generic "trigger-timing related" label is used.
                _info = attackCard.Gen.GetTimingDesc() + "，此牌额外";
            }
            else
            {
                _info = "触发时机相关";
            }
            return _info;
        }

        public override string GetDescEffectValue()
        {
            // The effect value is shown in percentage form.
            return GetEV100Str();
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
