/*
 * Counts how many fixed slices of maximum health the owning actor has lost, where a slice is a
 * configured fraction of MaxHp. The description phrases this as "for every X% of health lost".
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;



namespace JiangHu
{
    public class CardPowerEV36 : CardPowerEV
    {
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            if (_nowFighter == null)
            {
                return 0;
            }
            int lostValue = _nowFighter.Model.MaxHp - _nowFighter.GetCurHp();
            float eff = GetBaseInfoFloat();
            // The slice size is MaxHp times the configured fraction, passed through
            // QTool.FloatCelling.
            int effVal = QTool.FloatCelling(_nowFighter.Model.MaxHp * eff);
            // Integer division discards any partial slice. For example, MaxHp 100 with a fraction
            // of 0.2 gives a slice of 20, and 45 lost HP gives 2.
            return lostValue / effVal;
        }
        public override string GetNumAboutDesc()
        {
            string _info = "每损失" + GetEV100Str();
            _info += "的气血";
            return _info;
        }

        public override string GetDescEffectValue()
        {
            return GetNumInfoMin1() + "";
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
