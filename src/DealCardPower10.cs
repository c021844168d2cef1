/*
 * Puts the buff whose id is `VariValue` on the actor, with its stack scaled by the effect number.
 * It also builds an explanation and a colored description. A static helper reads a card's buff
 * template from its effect with code 10.
 */
using UnityEngine;

namespace JiangHu {
    /// <summary>
    /// 对人物释放Buff
    /// </summary>
    public class DealCardPower10 : DealCardPower {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type) {
            // Any variable type other than `BuffId` only logs an error and adds no buff.
            if (curPowerInfo.GetVariType(true) == eVariType.BuffId) {
                // `_Actor.IsUser()` picks the side; for example, number 3 with a template stack of
                // 2 yields stack 6.
                BuffTool.AddBuffPower(curPowerInfo.VariValue, _Actor.IsUser(), GetNumInt());
            }
            else {
                Debug.LogError("效果是buff,但是变量类型不是buffid?");
            }
        }

        public override string GetExplainInfo() {
            var desc = base.GetExplainInfo();
            if (!string.IsNullOrEmpty(desc)) {
                desc += "\r\n";
            }
            TplBuff tplBuff = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Buff, curPowerInfo.VariValue) as TplBuff;
            if (tplBuff != null) {
                // A number that is zero or negative is explained as one stack.
                int num = GetNumInt();
                if (0 < num) {
                    desc += tplBuff.GetExplainInfo(num);
                }
                else {
                    desc += tplBuff.GetExplainInfo(1);
                }
            }
            return desc;
        }

        protected override string getRealDescInfo() {
            string desc = base.getRealDescInfo();
            TplBuff tplBuff = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Buff, curPowerInfo.VariValue) as TplBuff;
            if (tplBuff != null) {
                int num = GetNumInt();
                // Front-type descriptions use the base number instead of the current one.
                if (ev != null && ev.GetDescType() == eCardDescType.Front) {
                    num = GetBaseNumInt();
                }
                // Type 0 discards the base text and adds a leading word only when the target text
                // is non-empty. Other types append to it and choose the verb by whether the type
                // is 34.
                if (curPowerInfo.EffectValueType == 0) {
                    desc = string.Empty;
                    var str = getTargetOpDesc(true);
                    if (!string.IsNullOrEmpty(str)) {
                        desc += "使";  
                    }
                    desc += str + "获得";
                }
                else{
                    desc += "对" + getTargetOpDesc(false);
                    if (curPowerInfo.EffectValueType == 34) {
                        desc += "额外释放一次";
                    } else {
                        desc += "施放";
                    }
                }
                desc += QExtend.ChangeStrColor(tplBuff.GetName(num), "#E83654FF");
            }
            return desc;
        }

        /// <summary>
        /// Returns the looked-up template itself, or null when the card has no effect 10 or its
        /// variable type is not `BuffId`.
        /// </summary>
        public static TplBuff GetTplBuff(JsonCardModel _Card, BattleActorCtr _Ctr) {
            TplBuff tpl = null;
            BattleEffectModel battleEffect = _Card.GetBattleEffect(10);
            if (battleEffect!=null) {
                if (battleEffect.GetVariType(true) == eVariType.BuffId) {
                    tpl = TplBuff.GetTplById(battleEffect.VariValue);
                }
            }
            return tpl;
        }
    }
}
