/*
 * Scales a card effect by how many times the attacking card itself has been played. The card's
 * explanation text presents this as a coloured "evolve" keyword.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    public class CardPowerEV34 : CardPowerEV
    {
        protected override int getCountNum()
        {
            if (attackCard == null)
            {
                return 0;
            }
            // For example, NowEffectValue 2 with a play count of 3 gives 6 before
            // QTool.FloatFloor. Without an attack card the result is 0.
            return QTool.FloatFloor(curPowerInfo.NowEffectValue * attackCard.GetPlayCount());
        }
        public override string GetExplainInfo()
        {
            return GetExplainInfoReal();
        }
        public override string GetNumAboutDesc()
        {
            return GetNumDesc();
        }
        /// <summary>
        /// Static so that GetExplainInfoReal, also static, can build the same coloured label
        /// without an instance.
        /// </summary>
        static string GetNumDesc()
        {
            string info = QTool.ChangeStrColor("进化", "#E83654FF") + ":";
            return info;
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
        public static string GetExplainInfoReal()
        {
            // The explanation is the label followed by "evolves each time this card is played".
            string info = GetNumDesc() + "每次打出此牌后进化";
            return info;
        }
    }
}
