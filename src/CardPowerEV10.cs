/*
 * A CardPowerEV33 variant that reports its variation type as CardType and its card type info as
 * the constant 12; all other behaviour comes from CardPowerEV33. Each override defers to its
 * static XLua bridge when that bridge is set, and the constructor does the same.
 */
using UnityEngine;


namespace JiangHu
{
    /// <summary>
    /// 伤害 暂时使用
    /// </summary>
    public class CardPowerEV10 : CardPowerEV33
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        private static XLua.DelegateBridge __Hotfix0_GetVariType;

        private static XLua.DelegateBridge __Hotfix0_GetCardTypeInfo;

        public CardPowerEV10()

        {

            XLua.DelegateBridge _gen_cmd = CardPowerEV10._c__Hotfix0_ctor;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp7(this);

                return;

            }

        }

        protected override eVariType GetVariType()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV10.__Hotfix0_GetVariType;

            if (_gen_cmd != null)

            {

                return (eVariType)_gen_cmd.__Gen_Delegate_Imp455(this);

            }

            return eVariType.CardType;
        }

        protected override int GetCardTypeInfo()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV10.__Hotfix0_GetCardTypeInfo;

            if (_gen_cmd != null)

            {

                return (int)_gen_cmd.__Gen_Delegate_Imp59(this);

            }

            // The variants deriving from CardPowerEV33 in this set differ only in this returned
            // constant; nothing here interprets the number.
            return 12;
        }
        
        
        /// <summary>
        /// Public access to the CardPowerEV33 base versions of the two overrides, bypassing this
        /// class.
        /// </summary>
        public eVariType axx() {
            return base.GetVariType();
        }
        
        public int axy() {
            return base.GetCardTypeInfo();
        }
    }
}
