/*
 * Scales a card effect by the owning actor's current rage (CurAp). The description turns the
 * configured ratio into a "for every N rage" phrase plus a whole-number amount. GetNumAboutDesc
 * and GetDescEffectValue read the same configured float, so together they describe one ratio.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Random = UnityEngine.Random;
using XLua;
using Newtonsoft.Json;


namespace JiangHu
{
    /// <summary>
    /// 益：怒气
    /// 根据自身 怒气 造成数值效果 - 加
    /// 根据自身 怒气 造成数值效果 - 减
    /// </summary>
    public class CardPowerEV30 : CardPowerEV
    {
        protected override int getCountNum()
        {
            BattleActorCtr _nowFighter = selfActor;
            if (_nowFighter == null)
            {
                return 0;
            }
            // CurAp is the rage the effect counts. It is multiplied by NowEffectValue and passed
            // through QTool.FloatCelling to produce the int result.
            int num = _nowFighter.Model.CurAp;
            return QTool.FloatCelling(curPowerInfo.NowEffectValue * num);

        }
        public override string GetNumAboutDesc()
        {
            float _num = GetBaseInfoFloat();
            // A fractional ratio becomes a step size by inversion: 0.2 gives 5, read as "every 5
            // rage". Any magnitude above 1 forces a step of 1, and Abs turns a negative ratio such
            // as -0.5 into a step of 2.
            int _realVal = (int)(1 / _num);
            if (Math.Abs(_num) > 1)
            {
                _realVal = 1;
            }
            _realVal = Math.Abs(_realVal);
            string _typeDesc = "每有" + _realVal;
            _typeDesc += "点怒气";
            return _typeDesc;
        }
        public override string GetDescEffectValue()
        {
            float _num = GetBaseInfoFloat();
            // Ratios between -1 and 1 (zero excluded) are shown as ±1 per step to match the
            // inverted step above. Larger values are truncated, so 3.7 shows as 3.
            if (0 < _num && _num < 1)
            {
                _num = 1;
            }
            else if (-1 < _num && _num < 0)
            {
                _num = -1;
            }
            return (int)_num + "";
        }
        public override eCardDescType GetDescType()
        {
            return eCardDescType.Front;
        }
    }
}
