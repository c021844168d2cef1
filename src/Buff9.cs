/*
 * A debuff that, after its owner plays a card (`_Start` false), deals `Drug` damage of stack ×
 * `value1` to its own actor and then drops one stack.
 */
namespace JiangHu {
    //中毒
    public class Buff9 : Buff {
        public override bool IsDebuff() {
            return true;
        }

        public override void DealBuff() {
            // Stack 4 with `value1` 1.5 gives 6, computed before the base call cuts the stack.
            float realValue = tpl.stack * tpl.value1;
            GetActor().GetHurtByConDamage(eHurtType.Drug, QTool.FloatCelling(realValue));
            base.DealBuff();
        }
        
        public override void SelfPlayCard(CardModel _Card, bool _Start) {
            if (!_Start) {
                DealBuff();
            }
        }

        public override string GetIconStr() {
            return "9";
        }

        public override string GetBuffCountInfo() {
            return tpl.stack.ToString();
        }
    }
}
