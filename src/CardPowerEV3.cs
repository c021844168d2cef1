/*
 * A CardPowerEV33 variant returning CardType from GetVariType and 2 from GetCardTypeInfo,
 * inheriting all other behaviour. Each method, including the constructor, hands control to its
 * static XLua bridge when one is set.
 */
using UnityEngine;


namespace JiangHu
{
    /// <summary>
    /// 抡
    /// </summary>
    public class CardPowerEV3 : CardPowerEV33
    {
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        private static XLua.DelegateBridge __Hotfix0_GetVariType;

        private static XLua.DelegateBridge __Hotfix0_GetCardTypeInfo;

        public CardPowerEV3()

        {

            XLua.DelegateBridge _gen_cmd = CardPowerEV3._c__Hotfix0_ctor;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp7(this);

                return;

            }

        }

        protected override eVariType GetVariType()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV3.__Hotfix0_GetVariType;

            if (_gen_cmd != null)

            {

                return (eVariType)_gen_cmd.__Gen_Delegate_Imp455(this);

            }

            return eVariType.CardType;
        }

        protected override int GetCardTypeInfo()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV3.__Hotfix0_GetCardTypeInfo;

            if (_gen_cmd != null)

            {

                return (int)_gen_cmd.__Gen_Delegate_Imp59(this);

            }

            // The value that sets this variant apart from the siblings, which return 1, 11, 12, 13
            // and 14 here.
            return 2;
        }
        
        
        /// <summary>
        /// Public passthroughs that reach the CardPowerEV33 base versions of the two overrides.
        /// </summary>
        public eVariType axt() {
            return base.GetVariType();
        }
        
        public int axu() {
            return base.GetCardTypeInfo();
        }
    }
}
