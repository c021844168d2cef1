/*
 * Scales the stacks of the target's buffs of one type by a ratio. The description names that buff
 * type by looking it up in the buff template list.
 */
namespace JiangHu
{
    using System.Collections.Generic;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower36 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            // Only a power whose variable type is BuffType acts; its VariValue selects which buffs
            // GetBuffs returns.
            if (this.curPowerInfo.GetVariType(true) == eVariType.BuffType)
            {
                List<Buff> buffList = _Actor.GetBuffs(this.curPowerInfo.VariValue);

                float ratio = this.GetBaseNumFloat();
                // An empty list changes nothing, and each matching buff gets StackAddScale with
                // the same ratio.
                if (0 < buffList.Count)
                {
                    for (int i = 0; i < buffList.Count; i++)
                    {
                        buffList[i].StackAddScale(ratio);
                    }
                }
            }
        }

        protected override string getRealDescInfo()
        {
            var num = this.GetBaseNumFloat();

            // The ratio is shown as a truncated percentage: 0.5 becomes 50% and 0.333 becomes 33%.
            var str = "使" + this.getTargetOpDesc(false) + "的" + this.TraBuffTypeToNameStr(this.curPowerInfo.VariValue) +
                "层数增加" + ((int)(num * 100)) + "%";

            return str;
        }

        //传入一个Buff类型 返回Buff名称
        private string TraBuffTypeToNameStr(int _Value)
        {
            // The buff template list is fetched from TplTool and cast, and GetTypeBuff maps the
            // type value to a template whose name is returned.
            TplListCtr<TplBuff> tplList = MonoSingleton<TplTool>.Instance.GetTplList(eTplType.Buff) as TplListCtr<TplBuff>;
            TplBuff tmpTpl = tplList.GetTypeBuff(_Value);
            return tmpTpl.name;
        }
    }
}
