/*
 * Applies an attack change to the target actor and records the same amount in the result model.
 * The description is built only for a non-zero amount.
 */
namespace JiangHu
{
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DealCardPower3 : DealCardPower
    {
        protected override void Deal(BattleActorCtr _Actor, eActorType _Type)
        {
            _Actor.OpAtk(this.GetNumInt());
            this.returnResoultModel.OpInfo(this.targetType, eBattleResoultType.Atk, this.GetNumInt());

            // For a non-user actor, the battle UI's AI figures are refreshed through
            // UpdateAITopNum after the change.
            if (!_Actor.IsUser())
            {
                MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateAITopNum();
            }
        }

        protected override string getRealDescInfo()
        {
            var atk = this.GetNumInt();
            var tplPowerStr = string.Empty;

            // A zero amount leaves the description empty. A negative amount selects the "lose"
            // word and any other the "gain" word, so -2 reads as losing and 3 as gaining.
            if (atk != 0)
            {
                tplPowerStr = base.getRealDescInfo();
                tplPowerStr += this.getTargetOpDesc(true);
                tplPowerStr += this.GetNumInt() < 0 ? "失去" : "获得";
                tplPowerStr += this.getNumDesc() + "攻击";
            }

            return tplPowerStr;
        }
    }
}
