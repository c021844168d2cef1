/*
 * Supplies a CardPowerEV variant whose card description uses the Normal type, whose out-of-battle
 * number is the real effect value, and whose current-number text is empty. Each method first
 * checks its static XLua DelegateBridge field; when that field is set, the bridge's result is
 * returned and the C# body below is skipped.
 */
using UnityEngine;


namespace JiangHu
{
    /// <summary>
    /// 部分牌使用
    /// </summary>
    public class CardPowerEV0 : CardPowerEV
    {
        /// <summary>
        /// Stays null until a Lua replacement is installed, and the constructor body then does
        /// nothing further; the three fields below follow the same rule for their methods.
        /// </summary>
        private static XLua.DelegateBridge _c__Hotfix0_ctor;

        private static XLua.DelegateBridge __Hotfix0_GetDescType;

        private static XLua.DelegateBridge __Hotfix0_GetNoBattlingLeftNumInfo;

        private static XLua.DelegateBridge __Hotfix0_GetCurNumDesc;

        public CardPowerEV0()

        {

            XLua.DelegateBridge _gen_cmd = CardPowerEV0._c__Hotfix0_ctor;

            if (_gen_cmd != null)

            {

                _gen_cmd.__Gen_Delegate_Imp7(this);

                return;

            }

        }

        public override eCardDescType GetDescType()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV0.__Hotfix0_GetDescType;

            if (_gen_cmd != null)

            {

                return (eCardDescType)_gen_cmd.__Gen_Delegate_Imp454(this);

            }

            return eCardDescType.Normal;
        }

        public override int GetNoBattlingLeftNumInfo()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV0.__Hotfix0_GetNoBattlingLeftNumInfo;

            if (_gen_cmd != null)

            {

                return (int)_gen_cmd.__Gen_Delegate_Imp59(this);

            }

            // Computes the number through GetRealEffectValue from CardPowerEV rather than holding
            // a value of its own.
            return this.GetRealEffectValue();
        }

        public override string GetCurNumDesc()
        {
            XLua.DelegateBridge _gen_cmd = CardPowerEV0.__Hotfix0_GetCurNumDesc;

            if (_gen_cmd != null)

            {

                return _gen_cmd.__Gen_Delegate_Imp9(this) as string;

            }

            return string.Empty;
        }
        
        
        /// <summary>
        /// Public passthroughs to the CardPowerEV base implementations, reachable even though this
        /// class overrides them.
        /// </summary>
        public eCardDescType axi() {
            return base.GetDescType();
        }
        
        public int axj() {
            return base.GetNoBattlingLeftNumInfo();
        }
        
        public string axk() {
            return base.GetCurNumDesc();
        }
    }
}
