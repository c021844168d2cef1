/*
 * Specializes CardPowerEV33 to vary by card type, with card type info 24 handed to the inherited
 * logic.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;

namespace JiangHu
{
    public class CardPowerEV16 : CardPowerEV33
    {
        protected override eVariType GetVariType()
        {
            return eVariType.CardType;
        }

        protected override int GetCardTypeInfo()
        {
            return 24;
        }
    }
}
