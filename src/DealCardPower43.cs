/*
 * Applies a defense change to a battle actor and builds the card text for it. Deal reads the
 * effect's integer amount, passes it to the actor's OpDef, and records the same amount in the
 * shared result model as a Def entry. getRealDescInfo turns that amount into a "gain" or "lose"
 * phrase. Every member first checks its static XLua DelegateBridge and, when one is set, hands the
 * whole call to it instead of running the C# body.
 */
namespace JiangHu
{
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower43 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges, one per overridden member; while a bridge is null the C#
        /// body below runs.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_getRealDescInfo;

        public DealCardPower43()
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
                bridge.__Gen_Delegate_Imp437(this, _Actor, _Type);
            }
            else
            {
                int numInt = base.GetNumInt();
                _Actor.OpDef(numInt);
                // The recorded amount is the raw value from GetNumInt; OpDef's result is not read
                // back.
                base.returnResoultModel.OpInfo(_Type, eBattleResoultType.Def, numInt);
            }
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            string str = string.Empty;
            str = str + base.getRealDescInfo();
            // A zero amount adds no target phrase, so the text is just the base prefix. The sign
            // picks the verb: 5 reads "获得" (gain) and -3 reads "失去" (lose), followed by getNumDesc
            // and "防御" (defense).
            if (base.GetNumInt() != 0)
            {
                str = str + base.getTargetOpDesc(true);
                str = str + (base.GetNumInt() >= 0 ? "获得" : "失去");
                str = str + base.getNumDesc() + "防御";
            }
            // With EffectValueType 0x12 and a negative amount, the whole string is replaced, base
            // prefix included. -1 reads as losing "所有" (all) defense; any other negative uses
            // ev.GetEV100Str(). Both are colored through QTool.ChangeStrColor.
            if ((this.curPowerInfo.EffectValueType == 0x12) && (base.GetNumInt() < 0))
            {
                string str2 = ev.GetEV100Str();
                if (base.GetNumInt() == -1)
                {
                    str2 = "所有";
                }
                str = "失去" + QTool.ChangeStrColor(str2, "#59E800FF") + "防御";
            }
            return str;
        }

        /// <summary>
        /// Public wrappers that call the DealCardPower implementations this class overrides, so
        /// code outside the class can still reach the base behaviour.
        /// </summary>
        public void BaseDeal(BattleActorCtr _Actor, eActorType _Type)
        {
            base.Deal(_Actor, _Type);
        }

        public string BaseGetRealDescInfo()
        {
            return base.getRealDescInfo();
        }
    }
}
