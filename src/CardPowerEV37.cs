/*
 * Scales a card effect by the attacking card's trigger count. The description uses the card's
 * timing text with a "for each" phrasing.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;

namespace JiangHu
{
    public class CardPowerEV37 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (attackCard == null)
            {
                return 0;
            }
            // The trigger count comes from the attack card. Without one, the amount is 0.
            int playCount = attackCard.GetTimingCount();
            // For example, 3 triggers with a float of 2 gives 6 before QTool.FloatCelling.
            return QTool.FloatCelling(playCount * GetBaseInfoFloat());
        }
        public override string GetNumAboutDesc()
        {
            string _info = string.Empty;
            if (attackCard != null)
            {
                _info = "每" + attackCard.Gen.GetTimingDesc() + ",此牌额外";
            }
            else
            {
                _info = "触发次数相关";
            }
            return _info;
        }

        public override string GetDescEffectValue()
        {
            // The displayed amount is the configured value as an integer, not the computed total.
            int realVal = GetBaseInfoInt();
            return realVal.ToString();
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
