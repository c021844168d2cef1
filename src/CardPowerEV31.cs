/*
 * Computes a card effect from the owning actor's defence minus the opposing actor's attack, plus a
 * configured base. The card text shows a coloured defence-related label. With an actor present,
 * the displayed number is the live value; otherwise it is the base.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    public class CardPowerEV31 : CardPowerEV
    {
        /// <summary>
        /// 根据自身 防御 造成数值效果 - 加
        /// </summary>
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            //获取对立面
            BattleActorCtr _tempActor = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(_nowFighter);
            //获得差值
            int subAtk = _nowFighter.GetDef() - _tempActor.GetAtk(true, true);
            // A negative gap is clamped to zero, so the result never falls below the base. For
            // example, defence 20, attack 12 and base 5 give 13, while defence 10 and attack 15
            // give 5.
            if (subAtk < 0)
                subAtk = 0;
            //最终产生的效果
            return subAtk + GetBaseInfoInt();
        }
        public override string GetNumAboutDesc()
        {
            return AddKuoHao(QExtend.ChangeStrColor("与防御相关", "#E28F00FF"));
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Normal;
        }
        public override int GetNoBattlingLeftNumInfo()
        {
            // Converts the displayed effect text back to an int for the out-of-battle number.
            return QTool.TranToInt(GetDescEffectValue());
        }
        public override string GetDescEffectValue()
        {
            if (selfActor)
            {
                return GetRealEffectValue() + "";
            }
            return GetBaseInfoInt() + "";
        }

        public override string GetCurNumDesc()
        {
            // Returns an empty current-number text, so no extra number is shown.
            return string.Empty;
        }
    }
}
