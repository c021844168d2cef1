/*
 * Extends JsonCardModel with per-battle state for one card: extra cost, special flags, hurt type,
 * summon rounds, play and timing counters, and effects added during play. GetUseValueHaveActor
 * computes the cost from the base cost plus extraUse and effect-specific adjustments, then clamps
 * it. GetPowers merges the base effects, the effects added through AddPower, and entries generated
 * for extraEffectIds into the shared realInfo list, which is cleared and refilled on each call.
 * Most mutators notify uiCtr only when it is set. ClearExtraInfo resets the per-battle counters
 * and flags, but this override does not touch playCount, extraPower, extraEffectIds or haveLevel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace JiangHu
{
    public class CardModel : JsonCardModel
    {
        bool haveLevel;  //是否为武功升级
        int extraUse;    //额外增加的消耗值
        List<eCardSpeicalType> listSpeical;  //这张牌特殊的情况
        int zhaohuanExtraRound; //召唤时额外的回合数

        int playCount;   //打出过的次数
        int timingCount; //计时事件
        int timingRecordInfo;//记录额外数据
        eHurtType hurtType;   //伤害类型

        /// <summary>
        /// Null until the first AddPower call creates it.
        /// </summary>
        List<BattleEffectModel> extraPower; //额外的技能

        List<eCardSpecialPower> extraEffectIds;    //额外增加的效果
        /// <summary>
        /// Buffer reused by GetRealPower. Each call returns this same list instance, so its
        /// contents change on the next call.
        /// </summary>
        List<BattleEffectModel> realInfo;   //实际的牌技能
        /// <summary>
        /// Shared by every card; created on the first GetShiBeiEffect call.
        /// </summary>
        static Dictionary<eCardSpecialPower, BattleEffectModel> dicExtraEffect = null;

        /// <summary>
        /// Copies only Tid, Star, haveLevel and the extra effect ids, so counters, extraPower and
        /// battle flags start fresh. extraEffectIds gets a new list, so later changes do not reach
        /// the source card.
        /// </summary>
        public CardModel(CardModel _Info)
        {
            listSpeical = new List<eCardSpeicalType>();
            hurtType = eHurtType.None;
            realInfo = new List<BattleEffectModel>();

            Tid = _Info.GetTid();
            Star = _Info.Star;
            haveLevel = _Info.haveLevel;
            extraEffectIds = new List<eCardSpecialPower>();
            extraEffectIds.AddRange(_Info.extraEffectIds);
        }
        /// <summary>
        /// A new card starts at Star 1 with no extra cost and no extra effects.
        /// </summary>
        public CardModel(int _Id)
        {
            listSpeical = new List<eCardSpeicalType>();
            hurtType = eHurtType.None;
            realInfo = new List<BattleEffectModel>();
            extraUse = 0;
            extraEffectIds = new List<eCardSpecialPower>();

            Tid = _Id;
            Star = 1;
        }
        /// <summary>
        /// 清除额外加的信息
        /// </summary>
        public override void ClearExtraInfo()
        {
            base.ClearExtraInfo();
            extraUse = 0;
            timingCount = 0;
            timingRecordInfo = 0;
            zhaohuanExtraRound = 0;
            hurtType = eHurtType.None;
            listSpeical.Clear();
        }
        /// <summary>
        /// 设置伤害类型 不做动画
        /// </summary>
        /// <param name="_Type"></param>
        public void SetHurtTypeNoIdle(eHurtType _Type)
        {
            // hurtType is stored whether or not a UI controller is attached.
            hurtType = _Type;
            if (uiCtr != null)
                uiCtr.SetEffectNoIdle();
        }
        public eHurtType GetHurtType()
        {
            return hurtType;
        }
        /// <summary>
        /// 操作额外消耗值
        /// </summary>
        /// <param name="_Value"></param>
        public override void OpExtraUse(int _Value)
        {
            // Adds to the running extra cost rather than replacing it. A negative value lowers it:
            // +2 then -1 leaves 1.
            extraUse += _Value;
            if (uiCtr != null)
                uiCtr.OpExtraUse();
        }
        /// <summary>
        /// 操作本身召唤回合数
        /// </summary>
        /// <param name="_Round"></param>
        public override void OpZhaoHuanRound(int _Round)
        {
            base.OpZhaoHuanRound(_Round);
            // Replaces the previous round count with the given one; GetZhaoHuanRound returns it.
            zhaohuanExtraRound = _Round;
        }
        /// <summary>
        /// 获取召唤回合数
        /// </summary>
        /// <returns></returns>
        public override int GetZhaoHuanRound()
        {
            return zhaohuanExtraRound;
        }
        /// <summary>
        /// 获取额外的消耗
        /// </summary>
        /// <returns></returns>
        public override int GetExtraUse()
        {
            return extraUse;
        }
        /// <summary>
        /// Order matters: additions first, then the zeroing rules, then effect 34, then the clamp.
        /// Without an actor, the effect-based steps are skipped and only extraUse and the card's
        /// own NoUse flag apply.
        /// </summary>
        public override int GetUseValueHaveActor(BattleActorCtr _Ctr)
        {
            int use = base.GetUseValueHaveActor(_Ctr);
            use += extraUse;
            // Effect 11 takes precedence; effect 12 adds its amount only when effect 11 is absent.
            if (HaveBattleEffect(11) && _Ctr != null)
            {
                use += DealCardPower11.GetUseNum(this, _Ctr);
            }
            else if (HaveBattleEffect(12) && _Ctr != null)
            {
                use += DealCardPower12.GetUseNum(this, _Ctr);
            }

            // Either the actor's NextNoUse flag or this card's NoUse flag wipes all cost added so
            // far.
            if (_Ctr != null && _Ctr.HaveSpeicalEffect(eBattleSpecialType.NextNoUse))
            {
                use = 0;
            }
            if (HaveBattlingSpeicalEffect(eCardSpeicalType.NoUse))
            {
                use = 0;
            }
            // Effect 34 replaces the cost with its own value only when the current cost is within
            // _Ctr.GetLan(). For example, cost 3 with GetLan 5 becomes speUse, while cost 6 with
            // GetLan 5 stays 6.
            if (HaveBattleEffect(34) && _Ctr != null)
            {
                int speUse = DealCardPower34.GetUseNum(this, _Ctr);
                if (use <= _Ctr.GetLan())
                {
                    use = speUse;
                }
            }
            // Keeps the cost non-negative: a base of 1 with extraUse -3 gives 0.
            if (use < 0)
            {
                use = 0;
            }
            return use;
        }
        /// <summary>
        /// 操作这张牌战斗中特殊情况
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_Remove"></param>
        public override void OpBattlingSpeicalEffect(eCardSpeicalType _Type, bool _Remove = false)
        {
            // Set semantics: adding a present flag or removing an absent one changes nothing, so
            // each flag appears at most once. The UI refresh runs either way and passes whether
            // IsAllType is set.
            if (_Remove)
            {
                if (listSpeical.Contains(_Type))
                {
                    listSpeical.Remove(_Type);
                }
            }
            else
            {
                if (!listSpeical.Contains(_Type))
                {
                    listSpeical.Add(_Type);
                }
            }
            if (uiCtr != null)
                uiCtr.UpdateAllCardUI(HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType));
        }
        /// <summary>
        /// 判断是否有战斗中的特殊效果
        /// </summary>
        /// <param name="_Type"></param>
        /// <returns></returns>
        public override bool HaveBattlingSpeicalEffect(eCardSpeicalType _Type)
        {
            // A null list reads as having no flags.
            bool have = listSpeical != null && listSpeical.Contains(_Type);
            return have;
        }
        /// <summary>
        /// 操作额外增加特殊效果
        /// </summary>
        /// <param name="_Effect"></param>
        public void OpSpecialPower(int _Effect)
        {
            // The int is cast to the enum, and duplicates are ignored.
            if (!extraEffectIds.Contains((eCardSpecialPower)_Effect))
            {
                extraEffectIds.Add((eCardSpecialPower)_Effect);
            }
        }
        /// <summary>
        /// 操作额外增加效果
        /// </summary>
        /// <param name="_Effects"></param>
        public void OpSpecialPowers(List<eCardSpecialPower> _Effects)
        {
            // A null list is treated as empty by the loop condition.
            for (int i = 0; _Effects != null && i < _Effects.Count; i++)
            {
                OpSpecialPower((int)_Effects[i]);
            }
        }
        /// <summary>
        /// 是否增加特殊类型的技能
        /// </summary>
        /// <param name="_Effect"></param>
        /// <returns></returns>
        public bool HaveSpecialAddPower(int _Effect)
        {
            return extraEffectIds.Contains((eCardSpecialPower)_Effect);
        }
        /// <summary>
        /// 获取牌特殊的词条
        /// </summary>
        /// <returns></returns>
        public List<eCardSpecialPower> GetSpecialPower()
        {
            // Returns the live list, so changes made by callers alter this card.
            return extraEffectIds;
        }
        /// <summary>
        /// 打牌
        /// </summary>
        /// <param name="_HaveAnim"></param>
        public override void PlayCard(bool _HaveAnim)
        {
            base.PlayCard(_HaveAnim);
            // The count rises even without animation; only the UI call depends on _HaveAnim.
            playCount++;
            if (uiCtr != null && _HaveAnim)
                uiCtr.PlayCard();
        }
        /// <summary>
        /// 增加额外效果
        /// </summary>
        /// <param name="_Model"></param>
        public override void AddPower(BattleEffectModel _Model)
        {
            // The base handler runs even when the model is later rejected as a duplicate here.
            base.AddPower(_Model);
            if (extraPower == null)
            {
                extraPower = new List<BattleEffectModel>();
            }
            // Deduplicated by EffectType: a second model with a type already present is dropped,
            // and the upgrade animation plays only for a new type.
            bool have = false;
            for (int i = 0; i < extraPower.Count; i++)
            {
                if (extraPower[i].EffectType == _Model.EffectType)
                {
                    have = true;
                    break;
                }
            }
            if (!have)
            {
                extraPower.Add(_Model);
                if (uiCtr != null)
                    uiCtr.DoUpgradeAnim();
            }
        }
        /// <summary>
        /// 获取实际的牌技能
        /// </summary>
        /// <param name="_Powers"></param>
        /// <returns></returns>
        public List<BattleEffectModel> GetRealPower(List<BattleEffectModel> _Powers)
        {
            // Build order is the given powers, then extraPower, then one generated entry for each
            // extra power whose integer value does not already appear as an EffectType. Entries
            // are added by reference, not copied.
            realInfo.Clear();
            if (_Powers != null)
            {
                realInfo.AddRange(_Powers);
            }
            if (extraPower != null && 0 < extraPower.Count)
            {
                realInfo.AddRange(extraPower);
            }
            if (0 < extraEffectIds.Count)
            {
                for (int i = 0; i < extraEffectIds.Count; i++)
                {
                    bool have = false;
                    for (int j = 0; j < realInfo.Count; j++)
                    {
                        if (realInfo[j].EffectType == (int)extraEffectIds[i])
                        {
                            have = true;
                            break;
                        }
                    }
                    if (!have)
                    {
                        realInfo.Add(GetShiBeiEffect(extraEffectIds[i]));
                    }
                }
            }

            return realInfo;
        }
        public override List<BattleEffectModel> GetPowers()
        {
            // Each call rebuilds the shared realInfo from the base list.
            return GetRealPower(base.GetPowers());
        }
        /// <summary>
        /// 升级武学
        /// </summary>
        /// <returns></returns>
        public override string UpgradeLevel()
        {
            // Marks the card upgraded and returns a message with the card name coloured through
            // QTool.
            base.UpgradeLevel();
            haveLevel = true;
            if (uiCtr != null)
                uiCtr.UpdateLevel();
            string info = "升级武学: " + QTool.ChangeStrColor(GetName(), "#59E800FF") + "成功";
            return info;
        }
        /// <summary>
        /// 判断是否升级了
        /// </summary>
        /// <returns></returns>
        public override bool GetHaveLevel()
        {
            return haveLevel;
        }
        public override void SetHaveLevel(bool _Have)
        {
            haveLevel = _Have;
        }
        /// <summary>
        /// 获取打出的次数
        /// </summary>
        /// <returns></returns>
        public override int GetPlayCount()
        {
            return playCount;
        }
        /// <summary>
        /// 计时事件
        /// </summary>
        /// <param name="_Info"></param>
        public override void TimingCard(object _Info)
        {
            // In GetBuff mode, only a Buff whose type equals Gen.timingValue counts and adds its
            // stack; any other _Info is ignored. In every other mode, each call counts once and
            // adds _Info converted by QTool.TranToInt.
            if (Gen.timing == eTimingType.GetBuff)
            {
                Buff info = _Info as Buff;
                if (info != null && Gen.timingValue == info.GetBuffType())
                {
                    timingCount++;
                    timingRecordInfo += info.GetStack();
                }
            }
            else
            {
                timingCount++;
                timingRecordInfo += QTool.TranToInt(_Info);
            }
        }
        /// <summary>
        /// 获取计时事件计数
        /// </summary>
        /// <returns></returns>
        public override int GetTimingCount()
        {
            return timingCount;
        }
        /// <summary>
        /// 获取额外记录信息
        /// </summary>
        /// <returns></returns>
        public override int GetTimingRecoreInfo()
        {
            return timingRecordInfo;
        }
        /// <summary>
        /// 获取实战效果
        /// </summary>
        /// <param name="_Effect"></param>
        /// <returns></returns>
        BattleEffectModel GetShiBeiEffect(eCardSpecialPower _Effect)
        {
            // Maps an extra power to a new model with a fixed effect id: LianXie 47, GuYou 41,
            // XunHuan 40, GongMing 29, HuaXing 26. Of these, LianXie, XunHuan and HuaXing get
            // OpActor Self, while GuYou and GongMing keep the default actor.
            BattleEffectModel effect = null;
            if (dicExtraEffect == null)
            {
                dicExtraEffect = new Dictionary<eCardSpecialPower, BattleEffectModel>();
            }
            if (!dicExtraEffect.ContainsKey(_Effect))
            {
                switch (_Effect)
                {
                    case eCardSpecialPower.LianXie:
                        effect = new BattleEffectModel(47).SetOpActor(eActorType.Self);
                        break;
                    case eCardSpecialPower.GuYou:
                        effect = new BattleEffectModel(41);
                        break;
                    case eCardSpecialPower.XunHuan:
                        effect = new BattleEffectModel(40).SetOpActor(eActorType.Self);
                        break;
                    case eCardSpecialPower.GongMing:
                        effect = new BattleEffectModel(29);
                        break;
                    case eCardSpecialPower.HuaXing:
                        effect = new BattleEffectModel(26).SetOpActor(eActorType.Self);
                        break;
                }
            }
           
            return effect;
        }
        /// <summary>
        /// 获取牌的额外描述信息
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_Ctr"></param>
        /// <returns></returns>
        public static List<string> GetCardExtraDesc(CardModel _Card, BattleActorCtr _Ctr)
        {
            // Passing null leaves out the base powers, so only extraPower and the generated
            // entries are described. The call also overwrites the card's realInfo.
            List<BattleEffectModel> powers = _Card.GetRealPower(null);
            List<string> powerInfo = DealCardPowerFactroy.GetPowersDescInfo(powers, _Ctr);
            return powerInfo;
        }
    }
}
