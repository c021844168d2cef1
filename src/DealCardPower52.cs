/*
 * Supplies the text for the "透支" (overdraw) keyword. Outside a hotfix, Deal does nothing. The
 * explanation adds "当怒气不足时，可透支使用怒气" (when rage is short, rage can be overdrawn) after the base
 * explanation, split by a line break when the base text is not empty.
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower52 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a non-null bridge runs instead of the C# body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_GetExplainInfo;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower52()
        {
            DelegateBridge bridge = _c__Hotfix0_ctor;
            if (bridge != null)
            {
                bridge.__Gen_Delegate_Imp7(this);
            }
        }

        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            DelegateBridge bridge = __Hotfix0_Deal;
            if (bridge != null)
            {
                // Only a hotfix bridge gives Deal any effect; otherwise the call returns without
                // changes.
                bridge.__Gen_Delegate_Imp437(this, _Actor, _Type);
            }
        }

        public override string GetExplainInfo()
        {
            DelegateBridge bridge = __Hotfix0_GetExplainInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            string str = base.GetExplainInfo();
            if (!string.IsNullOrEmpty(str))
            {
                str = str + "\r\n";
            }
            return (str + this.getRealDescInfo() + ":当怒气不足时，可透支使用怒气");
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            // The keyword is colored by QExtend.ChangeStrColor and then reused in GetExplainInfo.
            return QExtend.ChangeStrColor("透支", "#E83654FF");
        }

        /// <summary>
        /// Public wrappers that call the base DealCardPower members hidden by the overrides.
        /// </summary>
        public void BaseDeal(BattleActorCtr _Actor, eActorType _Type)
        {
            base.Deal(_Actor, _Type);
        }

        public string BaseGetExplainInfo()
        {
            return base.GetExplainInfo();
        }

        public string BaseGetRealDescInfo()
        {
            return base.getRealDescInfo();
        }
    }
}
