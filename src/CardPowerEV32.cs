/*
 * Scales a card effect by the owning actor's missing health, MaxHp minus current HP. The
 * description reads as a percentage of lost health.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;

namespace JiangHu
{
    public class CardPowerEV32 : CardPowerEV
    {

        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            if (_nowFighter == null)
            {
                return 0;
            }
            //算式 = 最大气血 -当前气血
            int _dineHp = _nowFighter.Model.MaxHp - _nowFighter.GetCurHp();
            //配表数值 * 算式
            return QTool.FloatFloor(GetBaseInfoFloat() * _dineHp);

        }
        public override string GetNumAboutDesc()
        {
            string _info = "已失去生命值的" + GetEV100Str() ;
            _info += "的";
            return _info;
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Detail;
        }
    }
}
