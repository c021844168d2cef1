/*
 * Holds one row of the summon-card table and turns it into battle data and tooltip text. GetTpl
 * fetches a row by id. GetEffectModel builds a BattleEffectModel from the row's fields once, and
 * caches a base copy and an upgraded copy made by LevelChange. GetDescInfo renders the tooltip
 * lines and gets the shown number from GetNum, which passes the chosen model to a handler from
 * DealCardPowerFactroy. Because the models are cached, row fields changed after the first
 * GetEffectModel call no longer reach either model.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class TplCardSummon : TplData
    {
        public TplCardSummon()
        {
            // Only upgrade type 0 in LevelChange uses this scale, where it raises the effect value
            // by half: 40 becomes 40 * 1.5 = 60.
            defaultScale = 0.5f;
        }

        public string name { get; set; }

        /// <summary>
        ///     描述
        /// </summary>
        public string desc { get; set; }

        public string resName { get; set; }

        /// <summary>
        ///     持续回合
        /// </summary>
        public int round { get; set; }

        /// <summary>
        ///     回合触发时机
        /// </summary>
        public eTimingType timing { get; set; }

        /// <summary>
        ///     回合触发目标:0自己 1对方
        /// </summary>
        public int timingTarget { get; set; }

        /// <summary>
        ///     回合触发时机参数
        /// </summary>
        public int timingValue { get; set; }

        /// <summary>
        ///     效果编号
        /// </summary>
        public int effect { get; set; }

        /// <summary>
        ///     效果目标(战器具目标,数值效果的操作目标)
        /// </summary>
        public int target { get; set; }

        /// <summary>
        ///     变量类型(数值,参数)
        /// </summary>
        public int variType { get; set; }

        /// <summary>
        ///     变量值
        /// </summary>
        public int vari { get; set; }

        /// <summary>
        ///     数值效果类型(固定值,变值)
        /// </summary>
        public int numTarget { get; set; }

        /// <summary>
        ///     数值(固定值1,变值1-2-3)
        /// </summary>
        public int numType { get; set; }

        /// <summary>
        ///     数值
        /// </summary>
        public float num { get; set; }

        /// <summary>
        ///     强化解锁
        /// </summary>
        public int trigger { get; set; }

        /// <summary>
        ///     升级类型
        /// </summary>
        public int upgrade { get; set; }

        /// <summary>
        ///     升级增加量
        /// </summary>
        public float upgradeValue { get; set; }

        /// <summary>
        ///     获取升级后回合
        /// </summary>
        /// <param name="_Star"></param>
        /// <returns></returns>
        public int GetRealRound(int _Star)
        {
            // Each star past the first adds one round: round 2 at star 3 gives 2 + 3 - 1 = 4, and
            // star 1 gives the base round.
            return round + _Star - 1;
        }

        public override string GetTplName()
        {
            return "card_summon";
        }

        /// <summary>
        ///     获取描述信息
        /// </summary>
        /// <param name="_Actor"></param>
        /// <param name="_Star"></param>
        /// <param name="_HaveLevel"></param>
        public List<string> GetDescInfo(BattleActorCtr _Actor, int _Star, bool _HaveLevel)
        {
            List<string> result = new List<string>();
            string desc1 = "召唤" + name + ":";
            desc1 += desc;
            // Every 真气 is first turned into 怒气 so the text uses one term. The next step swaps all
            // of them back to 真气 for actors whose GetIsMpFaction is true, while a null actor keeps
            // 怒气.
            desc1 = desc1.Replace("真气", "怒气");
            bool _IsPrefer = _Actor != null && _Actor.GetIsMpFaction();
            string num = GetNum(_Actor, _HaveLevel).ToString();
            if (_IsPrefer) desc1 = desc1.Replace("怒气", "真气");
            // XX is checked before X so a double placeholder becomes one copy of the number rather
            // than two: with num 120, "XX" gives "120", not "120120".
            if (desc1.Contains("XX")) desc1 = desc1.Replace("XX", num);
            else if (desc1.Contains("X")) desc1 = desc1.Replace("X", num);
            // Square brackets mark highlighted spans and become rich-text color tags, in the same
            // red used for the round and removal lines.
            desc1 = desc1.Replace("[", "<color=#E83654FF>");
            desc1 = desc1.Replace("]", "</color>");
            result.Add(desc1);
            result.Add(QTool.ChangeStrColor("持续" + GetRealRound(_Star) + "回合", "#E83654FF"));
            result.Add(QTool.ChangeStrColor("移除此卡", "#E83654FF"));
            return result;
        }

        /// <summary>
        ///     获取具体数值(考量角色攻击力)
        /// </summary>
        /// <returns></returns>
        private string GetNum(BattleActorCtr _Actor, bool _HaveLevel)
        {
            // _HaveLevel picks the upgraded model. The factory returns a handler for the model's
            // effect type, and the handler is initialized with the model and the actor, which may
            // be null, before it formats the value.
            var _Model = GetEffectModel(_HaveLevel);
            var _dealPower = DealCardPowerFactroy.GetDeal(_Model.EffectType);
            _dealPower.Init(_Model, _Actor);
            string Desc = _dealPower.getNumDesc();
            return Desc;
        }

        /// <summary>
        ///     获取效果属性
        /// </summary>
        /// <returns></returns>
        public BattleEffectModel GetEffectModel(bool _Have)
        {
            // Both models are built on the first call and reused after that, so _Have only chooses
            // between them. nexModel starts as a copy of curModel and then gets the upgrade.
            if (curModel == null)
            {
                curModel = new BattleEffectModel(effect).SetOpActor((eActorType)target).SetTriggerTime((eTriggerCondition)trigger)
                    .SetEffectValueInfo(numType, (eActorType)numTarget, num).SetVariType((eVariType)variType, vari);
                nexModel = new BattleEffectModel(curModel);
                nexModel = LevelChange(nexModel);
            }
            return _Have ? nexModel : curModel;
        }

        /// <summary>
        ///     升级改变
        /// </summary>
        /// <param name="_Model"></param>
        private BattleEffectModel LevelChange(BattleEffectModel _Model)
        {
            // Upgrade codes 0, 2, 3, 4 and 11 each change one part of the copied model; any other
            // code returns it unchanged.
            switch (upgrade)
            {
                case 0:
                    int effetType = _Model.EffectType;

                    // Only damage effects and the two listed types get the scaled value; for other
                    // effect types, upgrade 0 changes nothing.
                    if (BattleEffectModel.damageEffect.IndexOf(effetType) > -1 || effetType == 7 ||
                        effetType == 5)
                    {
                        _Model.NowEffectValue = _Model.NowEffectValue * (1 + defaultScale);
                    }
                    break;
                case 2:
                    _Model.EffectType = (int)upgradeValue;
                    break;
                case 3:
                    _Model.VariValue = (int)upgradeValue;
                    break;

                case 4:
                    _Model.NowEffectValue = upgradeValue;
                    break;
                case 11:
                    _Model.EffectValueType = (int)upgradeValue;
                    break;
                default:
                    break;
            }
            return _Model;
        }

        /// <summary>
        ///     获取配表数据
        /// </summary>
        /// <param name="_CardId"></param>
        /// <returns></returns>
        public static TplCardSummon GetTpl(int _CardId)
        {
            // The as cast gives null when the table entry isn't a TplCardSummon.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.SummonCard, _CardId) as TplCardSummon;
        }

        public static int MaxCount = 3;

        private BattleEffectModel curModel;

        private BattleEffectModel nexModel;

        private float defaultScale;
    }
}
