/*
 * Scales a card effect by the owning actor's dodge count. The description reads "this battle, for
 * every dodge, this card additionally".
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    public class CardPowerEV38 : CardPowerEV
    {
        protected override int getCountNum()
        {
            // Both an attack card and an owning actor are required. If either is absent, the
            // amount is 0.
            if (attackCard != null && selfActor != null)
            {
                int playCount = selfActor.Model.dodgeCount;
                // dodgeCount is multiplied by the configured float. For example, 4 dodges times
                // 1.5 gives 6 before QTool.FloatCelling.
                return QTool.FloatCelling(playCount * GetBaseInfoFloat());
            }
            return 0;
        }
        public override string GetNumAboutDesc()
        {
            string _info = string.Empty;
            if (attackCard != null)
            {
                _info = "本场战斗每闪避一次,此牌额外";
            }
            else
            {
                _info = "闪避次数相关";
            }
            return _info;
        }

        public override string GetDescEffectValue()
        {
            // The displayed amount is the configured value as an integer.
            int realVal = GetBaseInfoInt();
            return realVal.ToString();
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
