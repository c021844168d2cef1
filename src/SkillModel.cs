/*
 * Holds one hero skill's runtime state (a clamped level, a cooldown counted in battles, a
 * per-battle use flag and trigger counters) and lazily loads its skill template and linked general
 * card from TplTool. Use sets the cooldown to the template maximum, adjusted by the altar and a
 * map affix, and CutCurCd counts it down. AutoDeal decides whether a timed trigger fires, and
 * SkillDeal then dispatches by id to a per-skill handler acting on a BattleActorCtr. Descriptions
 * come from the template text, with a damage placeholder filled from the card's effects.
 * ExitBattling clears per-battle state but leaves the cooldown alone.
 */
using System;
using System.Collections.Generic;

namespace JiangHu
{
    /// <summary>
    /// 技能mode
    /// </summary>
    public class SkillModel
    {
        /// <summary>技能id</summary>
        public int id;

        /// <summary>技能等级</summary>
        private int level;

        /// <summary>技能冷却</summary>
        private int curCdCool;

        /// <summary>技能tpl</summary>
        private TplSkill tpl;

        /// <summary>是否使用过</summary>
        public bool use;

        /// <summary>描述</summary>
        private string strDamage;

        /// <summary>技能对应的卡牌</summary>
        private TplGeneralCard tplGen;

        /// <summary>需要额外处理的技能</summary>
        private List<int> extraSkillid;

        /// <summary>这个技能两个判定</summary>
        private List<int> extraSkillDamge;

        /// <summary>这个技能已发动过几次了</summary>
        private int dealCount;

        /// <summary>触发之前记录的属性</summary>
        private int timingInfoRecord;

        public SkillModel(int _Id, int _Level = 1)
        {
            // Placeholder token that GetNormalSkillDesc replaces with the damage value computed
            // from this skill's card effects.
            strDamage = "[damage]";
            // IsSkillExtraDeal checks membership in this list, and SkillDeal dispatches on these
            // ids.
            extraSkillid = new List<int>() { 2, 6, 17, 18, 20, 21, 28, 33, 38 };
            // GetSkillAnim chooses the SkillNormal animation for ids in this list and Buff for all
            // others.
            extraSkillDamge = new List<int>() { 6, 20, 18 };
            id = _Id;
            // A new skill starts with no cooldown remaining.
            curCdCool = 0;
            // Routed through SetLevel so that out-of-range levels are clamped, e.g. a level of 0
            // becomes 1.
            SetLevel(_Level);
        }

        /// <summary>
        /// 技能配置
        /// </summary>
        public TplSkill Tpl
        {
            get
            {
                // Loaded on first access and cached; if the lookup is not a TplSkill the as-cast
                // gives null, and the lookup repeats on the next access.
                if (tpl == null)
                {
                    tpl = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.Skill, id) as TplSkill;
                }
                return tpl;
            }
        }

        /// <summary>设置技能等级</summary>
        /// <param name="_Level"></param>
        public void SetLevel(int _Level)
        {
            level = _Level;
            // Clamps into 1..TplSkill.skillMaxLevel; e.g. with a maximum of 5, SetLevel(9) stores
            // 5 and SetLevel(-2) stores 1.
            if (TplSkill.skillMaxLevel < level)
            {
                level = TplSkill.skillMaxLevel;
            }
            else if (level < 1)
            {
                level = 1;
            }
        }

        /// <summary>设置当前冷却</summary>
        /// <param name="_Cd"></param>
        public void SetCurCd(int _Cd)
        {
            curCdCool = _Cd;
        }

        /// <summary>当前冷却</summary>
        /// <returns></returns>
        public int GetCurCd()
        {
            return curCdCool;
        }

        /// <summary>减少冷却</summary>
        /// <param name="_Length"></param>
        public void CutCurCd(int _Length)
        {
            curCdCool -= _Length;
            // Floors at zero, so cutting 3 from a cooldown of 2 gives 0, not -1; a negative length
            // raises the cooldown instead.
            if (curCdCool < 0)
            {
                curCdCool = 0;
            }
        }

        /// <summary>重置技能cd</summary>
        public void ResetCd()
        {
            // Uses the adjusted maximum from GetMaxCd, so the altar and map-affix modifiers active
            // at this moment decide the length.
            curCdCool = GetMaxCd();
        }

        /// <summary>使用技能</summary>
        public void Use()
        {
            // Starts the full cooldown and marks the skill used, which AutoDeal requires before it
            // fires for skills whose maximum cooldown is above zero.
            ResetCd();
            use = true;
        }

        /// <summary>退出战斗的时候消除使用技能 不影响冷却</summary>
        public void ExitBattling()
        {
            // Clears the per-battle flag and AutoDeal's trigger counter; curCdCool and
            // timingInfoRecord keep their values.
            use = false;
            dealCount = 0;
        }

        /// <summary>技能名称</summary>
        /// <returns></returns>
        public string GetSkillName()
        {
            // Reads the template directly, so this throws when no skill template exists for the
            // id.
            return Tpl.hero;
        }

        /// <summary>技能描述</summary>
        private string GetNormalSkillDesc()
        {

            string str = string.Empty;
            // Without a template the description stays empty.
            if (Tpl != null)
            {
                str = Tpl.desc;
                if (str.Contains(strDamage))
                {
                    // Damage comes from the current level's card effects for the battle manager's
                    // left side; any value of zero or below is shown as 0.
                    int leftValue = DealCardPowerFactroy.GetCardLeftInfo(ListPower, MonoSingleton<DreamBattleMng>.Instance.Left, eCardRightType.damage);
                    string reValue = leftValue.ToString();
                    if (leftValue <= 0)
                    {
                        reValue = "0";
                    }
                    str = str.Replace(strDamage, reValue);
                }
                // The level-dependent text translation runs after the damage placeholder has been
                // filled.
                str = QLangeage.TranStr(str, level);
            }
            return str;
        }

        /// <summary>普通技能的描述</summary>
        /// <returns></returns>
        public string GetNormalSkillDescHaveCd(bool _HaveColor = true)
        {
            string desc = GetNormalSkillDesc();
            // Cooldown text is appended only when the adjusted maximum is positive; e.g. a maximum
            // of 2 with 1 remaining gives the description, the maximum note, then a line break and
            // the remaining count.
            if (0 < GetMaxCd())
            {
                // _HaveColor only controls whether the maximum cooldown number is wrapped in a
                // colour tag.
                if (_HaveColor)
                {
                    desc = desc + "(" + QExtend.ChangeStrColor(GetMaxCd(), "#FFFFFFFF") + "场战斗冷却)";
                }
                else
                {
                    desc = desc + "(" + GetMaxCd() + "场战斗冷却)";
                }
                if (0 < GetCurCd())
                {
                    desc = desc + "\r\n" + QTool.ChangeStrColor("冷却时间:", "#FFFFFFFF") + QTool.ChangeStrColor(GetCurCd(), "#59E800FF") + QExtend.ChangeStrColor("场战斗", "#FFFFFFFF");
                }
            }
            return desc;
        }

        /// <summary>页面显示技能描述</summary>
        /// <returns></returns>
        public string GetPageDesc()
        {
            // Same layout as GetNormalSkillDescHaveCd with an uncoloured maximum; the
            // remaining-cooldown line is drawn in the hero skill colour.
            string desc = GetNormalSkillDesc();
            if (0 < GetMaxCd())
            {
                desc = desc + "(" + GetMaxCd() + "场战斗冷却)";
                if (0 < GetCurCd())
                {
                    desc = desc + "\r\n" + QExtend.ChangeStrColor("冷却时间:" + GetCurCd() + "场战斗", ColorConst.heroSkillColor);
                }
            }
            return desc;
        }

        /// <summary>技能动画了级联用卡牌 因为有些单独技能没有卡牌</summary>
        public TplGeneralCard TplGen
        {
            get
            {
                // Cached on first access; uses the template's cardId when a skill template exists,
                // and otherwise looks the card up by the skill id itself.
                if (tplGen == null)
                {
                    if (Tpl != null)
                    {
                        tplGen = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.GeneralCard, Tpl.cardId) as TplGeneralCard;
                    }
                    else
                    {
                        tplGen = MonoSingleton<TplTool>.Instance.GetTplData(eTplType.GeneralCard, id) as TplGeneralCard;
                    }
                }
                return tplGen;
            }
        }

        /// <summary>卡牌效果列表</summary>
        public List<BattleEffectModel> ListPower
        {
            get
            {
                // Effects are fetched for the current level on every access; returns null when no
                // card is found.
                if (TplGen != null)
                {
                    return TplGen.GetBattleEffect(level, false);
                }
                return null;
            }
        }

        /// <summary>技能的最大冷却</summary>
        /// <returns></returns>
        public int GetMaxCd()
        {
            if (Tpl != null)
            {
                // Tpl.cd holds one cooldown per level, and a level past the end uses the last
                // entry, e.g. cd {3,2} at level 4 gives 2 before the extra adjustments.
                int arrayLength = Tpl.cd.Length;
                int retrunValue;
                if (arrayLength < level)
                {
                    retrunValue = Tpl.cd[arrayLength - 1];
                }
                else
                {
                    retrunValue = Tpl.cd[level - 1];
                }
                retrunValue = SkillExtraCd(retrunValue);
                return retrunValue;
            }
            // With no template the cooldown is 0, which makes GetCanUse false and lets AutoDeal
            // fire without a prior Use.
            return 0;
        }

        /// <summary>额外冷却计算</summary>
        /// <param name="_Cd"></param>
        /// <returns></returns>
        private int SkillExtraCd(int _Cd)
        {
            int cd = _Cd;
            // An active SkillCdCut altar effect shortens the cooldown by one.
            if (Singleton<DreamPlayerMng>.Instance.GetAltarEffect() == eMapEventEffectType.SkillCdCut)
            {
                cd--;
            }
            // The map affix value for key 20 is passed through FloatCelling and added, so it can
            // lengthen or shorten the cooldown.
            int asEffectValue = QTool.FloatCelling(MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(20));
            cd = cd + asEffectValue;
            // The result floors at zero, e.g. a base of 1 with the altar cut and an affix of -1
            // gives 0.
            if (cd <= 0)
            {
                cd = 0;
            }
            return cd;
        }

        /// <summary>获取技能等级</summary>
        /// <returns></returns>
        public int GetLevel()
        {
            return level;
        }

        /// <summary>是否可以使用</summary>
        /// <returns></returns>
        public bool GetCanUse()
        {
            // Only skills with a positive maximum can be used, and only once the current cooldown
            // has reached zero.
            return GetCurCd() <= 0 && 0 < GetMaxCd();
        }

        /// <summary>是否普通触发类型的技能</summary>
        /// <returns></returns>
        public bool GetIsNormal()
        {
            // Reads TplGen without a null check, so the linked card must exist.
            return TplGen.timing == eTimingType.Normal;
        }

        /// <summary>返回技能类型</summary>
        /// <returns></returns>
        public eTimingType GetTiming()
        {
            return TplGen.timing;
        }

        /// <summary>天赋额外触发记录</summary>
        /// <returns></returns>
        public int GetTimingRecord()
        {
            // Sum of the _Info values, converted through QTool.TranToInt, from every AutoDeal call
            // that passed its first gate; only ClearTimingRecord resets it.
            return timingInfoRecord;
        }

        /// <summary>触发记录清除</summary>
        public void ClearTimingRecord()
        {
            timingInfoRecord = 0;
        }

        /// <summary>处理</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        public void SkillDeal(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // Ids without a case do nothing; IsSkillExtraDeal reports which ids belong to this
            // dispatch.
            switch (id)
            {
                case 2:
                    Deal2Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 6:
                    Deal6Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 18:
                    Deal18Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 20:
                    Deal20Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 21:
                    Deal21Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 28:
                    Deal28Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 33:
                    Deal33Skill(_Ctr, _ResoultModel, _Info);
                    break;
                case 38:
                    Deal38Skill(_Ctr, _ResoultModel, _Info);
                    break;
            }
        }

        /// <summary>是否额外处理的技能</summary>
        /// <returns></returns>
        public bool IsSkillExtraDeal()
        {
            return extraSkillid.Contains(id);
        }

        /// <summary>技能是否是会造成伤害的 只针对特殊前两位的</summary>
        /// <returns></returns>
        public bool IsSkillExtraDealDamage(int _Id)
        {
            return extraSkillDamge.Contains(id);
        }

        /// <summary>技能的动画效果</summary>
        /// <returns></returns>
        public eAnimState GetSkillAnim()
        {
            if (IsSkillExtraDealDamage(id))
            {
                return eAnimState.SkillNormal;
            }
            return eAnimState.Buff;
        }

        /// <summary>获取技能效果数值</summary>
        /// <returns></returns>
        public float GetScale()
        {
            float value = 0;
            if (TplGen != null)
            {
                List<BattleEffectModel> tplEffect = TplGen.GetBattleEffect(level, false);
                // Only the first effect's current value counts; an empty effect list or a missing
                // card gives 0.
                if (0 < tplEffect.Count)
                {
                    value = tplEffect[0].NowEffectValue;
                }
            }
            return value;
        }

        /// <summary>是否触发</summary>
        /// <param name="_TimeType"></param>
        /// <param name="_ActorType"></param>
        /// <param name="_Info"></param>
        /// <returns></returns>
        public bool AutoDeal(eTimingType _TimeType, eActorType _ActorType, object _Info)
        {
            // First gate: the card's target side must match, the timing must match (a GetDamage
            // event also matches DamgeMore skills), and the skill must either have no cooldown or
            // have been used this battle.
            bool haveDeal = (TplGen.timingTarget == _ActorType && (GetTiming() == _TimeType || (_TimeType == eTimingType.GetDamage && GetTiming() == eTimingType.DamgeMore)) && (GetMaxCd() <= 0 || (0 < GetMaxCd() && use)));
            if (haveDeal)
            {
                // The counter and the record grow on every first-gate pass, even when the
                // threshold checks below then reject the trigger.
                dealCount++;
                timingInfoRecord = timingInfoRecord + QTool.TranToInt(_Info);
            }
            if (haveDeal)
            {
                // PlayCardStart skills with a positive timingValue fire only once dealCount
                // reaches it; e.g. a timingValue of 3 fires on the third and every later pass in a
                // battle.
                if (_TimeType == eTimingType.PlayCardStart && 0f < TplGen.timingValue)
                {
                    haveDeal = TplGen.timingValue <= dealCount;
                }
                else if (_TimeType == eTimingType.GetDamage && GetTiming() == eTimingType.DamgeMore)
                {
                    // DamgeMore checks the actor returned by GetActor(true) and fires once this
                    // round's damage taken reaches timingValue times MaxHp, passed through
                    // FloatCelling; e.g. MaxHp 200 and 0.25 needs 50.
                    BattleActorCtr model = MonoSingleton<DreamBattleMng>.Instance.GetActor(true);
                    int getDamage = QTool.FloatCelling(model.Model.MaxHp * TplGen.timingValue);
                    haveDeal = getDamage <= model.Model.curRoundGetDamage;
                }
            }
            return haveDeal;
        }

        /// <summary>这个技能有没有伤害</summary>
        /// <returns></returns>
        public bool HaveDamage()
        {
            // Delegates the check to BattleEffectModel over the current level's effect list.
            return BattleEffectModel.GetHaveDamage(ListPower);
        }

        /// <summary>2技能</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal2Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // Acts only when no extra HP remains, then grants missing HP times the scale as extra
            // HP; e.g. MaxHp 100, current 60 and scale 0.5 give 20.
            if (_Ctr.Model.ExtraHp == 0)
            {
                int cutValue = _Ctr.Model.MaxHp - _Ctr.GetCurHp();
                int adExtra = QTool.FloatCelling(cutValue * GetScale());
                if (0 < adExtra)
                {
                    _Ctr.AddExtraHp(adExtra, true);
                }
            }
        }

        /// <summary>6技能</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal6Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // Runs the first effect through the factory handler for its type, initialising it
            // first, then calls FindOneCardByType with 101 and NoUse on the actor.
            BattleEffectModel model = ListPower[0];
            DealCardPower deal = DealCardPowerFactroy.GetDeal(model.EffectType);
            if (deal != null)
            {
                deal.Init(model, _Ctr);
                deal.Deal(_Ctr, model, _ResoultModel);
            }
            _Ctr.FindOneCardByType(101, eCardSpeicalType.NoUse);
        }

        /// <summary>18</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal18Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            BattleEffectModel model = ListPower[0];
            DealCardPower deal = DealCardPowerFactroy.GetDeal(model.EffectType);
            if (deal != null)
            {
                deal.Init(model, _Ctr);
                deal.Deal(_Ctr, model, _ResoultModel);
            }
            // The draw step is skipped when the actor has IsRemoveType, but the effect above has
            // already been applied by then.
            if (_Ctr.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType))
            {
                return;
            }
            // Draws two cards and clears NoUse on each drawn card that belongs to type 101.
            List<JsonCardModel> listCard = _Ctr.AddHandCardByCount(2, true);
            JsonCardModel cMdoel = null;
            for (int i = 0; i < listCard.Count; i++)
            {
                cMdoel = listCard[i];
                if (cMdoel.IsBelongType(101))
                {
                    cMdoel.OpBattlingSpeicalEffect(eCardSpeicalType.NoUse, false);
                }
            }
        }

        /// <summary>20</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal20Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // Scales the current extra HP, adds that amount, then scales it again to get the
            // damage dealt to the opponent; e.g. 40 extra HP with scale 0.5 adds 20 and deals 10
            // Normal damage.
            int curExtraHp = _Ctr.GetExtraHp();
            curExtraHp = QTool.FloatCelling(GetScale() * curExtraHp);
            _Ctr.AddExtraHp(curExtraHp, false);
            curExtraHp = QTool.FloatCelling(GetScale() * curExtraHp);
            MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(_Ctr).GetHurtByConDamage(eHurtType.Normal, curExtraHp);
        }

        /// <summary>21</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal21Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            BattleActorCtr enemy = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(_Ctr);
            // The scale is truncated to int, so a value of 2.9 deals 2 Drug damage to the
            // opponent.
            enemy.GetHurtByConDamage(eHurtType.Drug, (int)GetScale());
        }

        /// <summary>28</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal28Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            int handCount = _Ctr.GetListHandCount();
            JsonCardModel model = null;
            if (0 < handCount)
            {
                // Walks the hand from last to first, discarding each card, then draws as many
                // cards as the hand held before.
                for (int i = handCount - 1; 0 <= i; i--)
                {
                    model = _Ctr.GetListHand()[i];
                    _Ctr.GiveUpCard(model, true, true);
                }
                _Ctr.AddHandCardByCount(handCount, true);
            }
        }

        /// <summary>33</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal33Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // Does nothing when the actor has IsRemoveType; otherwise it clears NoUse and
            // NeedRemove on every hand card of type 102.
            if (_Ctr.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType))
            {
                return;
            }
            int listCount = _Ctr.GetListHandCount();
            JsonCardModel model = null;
            for (int i = 0; i < listCount; i++)
            {
                model = _Ctr.GetHandCardByIndex(i);
                if (model.IsBelongType(102))
                {
                    model.OpBattlingSpeicalEffect(eCardSpeicalType.NoUse, false);
                    model.OpBattlingSpeicalEffect(eCardSpeicalType.NeedRemove, false);
                }
            }
        }

        /// <summary>38</summary>
        /// <param name="_Ctr"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_Info"></param>
        private void Deal38Skill(BattleActorCtr _Ctr, DealPowerResoultModel _ResoultModel, object _Info)
        {
            // The count is taken once before the loop, so each of the first listCount hand cards
            // goes through DealCardRevolt.
            int listCount = _Ctr.GetListHandCount();
            JsonCardModel model = null;
            for (int i = 0; i < listCount; i++)
            {
                model = _Ctr.GetListHand()[i];
                _Ctr.DealCardRevolt(model);
            }
        }
    }
}
