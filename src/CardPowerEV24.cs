/*
 * Computes a card effect amount as a fraction of the damage the owning actor has dealt in the
 * current round. It also builds the bracketed description text that shows this relation on the
 * card.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;

namespace JiangHu
{
    public class CardPowerEV24 : CardPowerEV
    {
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            if (_nowFighter == null)
            {
                return 0;
            }
            // The configured effect value scales curRoundAttackDamage. For example, an effect
            // value of 0.5 with 30 damage this round gives 15 before conversion to int.
            return QTool.FloatFloor(curPowerInfo.NowEffectValue * _nowFighter.Model.curRoundAttackDamage);
        }
        public override string GetNumAboutDesc()
        {
            // The percentage text from GetEV100Str is appended to the "total damage this round"
            // phrase, then wrapped in brackets.
            string _countReal = "等同于本回合造成的总伤害的";
            _countReal += GetEV100Str();
            return AddKuoHao(_countReal);
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
