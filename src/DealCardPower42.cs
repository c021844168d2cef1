/*
 * Describes a damage-doubling effect. HaveDouble reports whether a card carries battle effect 42
 * and its trigger condition currently holds for the given actor.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower42 : DealCardPower
    {
        protected override string getRealDescInfo()
        {
            return "伤害翻倍";
        }

        public static bool HaveDouble(JsonCardModel _Card, BattleActorCtr _Ctr)
        {
            var haveDouble = false;

            // A null card, a card without effect 42, or a null actor all yield false.
            if (_Card != null)
            {
                var beTmpEffect = _Card.GetBattleEffect(42);
                if (beTmpEffect != null && _Ctr != null)
                {
                    haveDouble = _Ctr.IsConditionOk(_Card, beTmpEffect.TriggerCon, false);
                }

            }

            return haveDouble;
        }        
    }
}
