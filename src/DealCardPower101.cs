/*
 * Reads a card's battle effect 101 and casts `NowEffectValue` to int, returning 0 when the card
 * has no such effect.
 */
namespace JiangHu {
    /// <summary>
    /// 获取额外张数
    /// </summary>
    public class DealCardPower101 : DealCardPower {

        public static int GetNum(JsonCardModel _Card) {
            int num = 0;
            BattleEffectModel battleEffect = _Card.GetBattleEffect(101);
            if (battleEffect != null) {
                num = (int)battleEffect.NowEffectValue;
            }
            return num;
        }
    }
}
