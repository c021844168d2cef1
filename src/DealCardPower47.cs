/*
 * Implements the "连携" (chain) keyword. Deal adds one copy of the owning card, matched by its tid,
 * to the attacker's hand. Then, for each card that AddHandCardById returns, it asks DreamBattleMng
 * to play that card for the attacker. The keyword text is shared by getRealDescInfo, GetEffectName
 * and GetExplainInfo; the explanation adds "抽1张同名牌并免费打出" (draw one same-named card and play it
 * free).
 */
namespace JiangHu
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using UnityEngine;
    using XLua;

    public class DealCardPower47 : DealCardPower
    {
        /// <summary>
        /// Static XLua hotfix bridges; a non-null one runs instead of the C# body.
        /// </summary>
        private static DelegateBridge _c__Hotfix0_ctor;
        private static DelegateBridge __Hotfix0_Deal;
        private static DelegateBridge __Hotfix0_GetExplainInfo;
        private static DelegateBridge __Hotfix0_getRealDescInfo;
        private static DelegateBridge __Hotfix0_GetEffectName;

        public DealCardPower47()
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
                // The copy is keyed by the source card's tid. This needs cardInfo to be set before
                // Deal runs.
                int tid = this.cardInfo.GetTid();
                // The hand change and the plays go to base.attack, not to the _Actor argument, so
                // the attacker is always the one who chains.
                List<JsonCardModel> list = base.attack.AddHandCardById(tid, 1);
                for (int i = 0; i < list.Count; i++)
                {
                    // The cards are played through DreamBattleMng.PlayCard with false as the last
                    // argument. That is the free play the explanation promises, if the flag means
                    // that.
                    MonoSingleton<DreamBattleMng>.Instance.PlayCard(base.attack, list[i], false);
                }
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
            return (str + this.getRealDescInfo() + ":抽1张同名牌并免费打出");
        }

        protected override string getRealDescInfo()
        {
            DelegateBridge bridge = __Hotfix0_getRealDescInfo;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            return QExtend.ChangeStrColor("连携", "#E83654FF");
        }

        public override string GetEffectName()
        {
            DelegateBridge bridge = __Hotfix0_GetEffectName;
            if (bridge != null)
            {
                return bridge.__Gen_Delegate_Imp9(this);
            }
            // The effect name is the same colored keyword used in the description.
            return this.getRealDescInfo();
        }

        /// <summary>
        /// Public wrappers that reach the base DealCardPower implementations hidden by the
        /// overrides.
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

        public string BaseGetEffectName()
        {
            return base.GetEffectName();
        }
    }
}
