/*
 * Holds one row of the general-card template table: up to three effect slots, per-star modifiers
 * and an upgrade modifier, all of which it turns into BattleEffectModel lists for battle.
 * GetBattleEffect and GetAddPower clamp the star to 1..MaxStar, build a per-star cache for every
 * level on their first call, and then only read from it. While the caches are built, DealStar
 * applies the star2..star5 modifiers cumulatively and DealLevel applies the upgrade modifier on a
 * copy. Each goes through a slot-specific Deal*Change handler. Once a cache exists it is never
 * rebuilt, so property changes made after the first call are not reflected.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

/// <summary>
///  武将卡
/// </summary>
namespace JiangHu
{
    /// <summary>
    /// The XLua Hotfix attribute lets this class's methods be replaced from Lua at run time.
    /// </summary>
    [Hotfix]
    public class TplGeneralCard : TplData
    {
        /// <summary>
        /// 卡牌名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 触发时机
        /// </summary>
        public eTimingType timing { get; set; }
        /// <summary>
        /// 触发时机发起者
        /// </summary>
        public eActorType timingTarget { get; set; }
        /// <summary>
        /// 若己方生命上/下后
        /// </summary>
        public float timingValue { get; set; }
        /// <summary>
        /// 一星的具体效果
        /// </summary>
        public int effect1 { get; set; }
        /// <summary>
        /// 二星的具体效果
        /// </summary>
        public int effect2 { get; set; }
        /// <summary>
        /// 三星的具体效果
        /// </summary>
        public int effect3 { get; set; }
        /// <summary>
        /// 一星技能的受影响方
        /// </summary>
        public int target1 { get; set; }
        /// <summary>
        /// 一星技能的作用类型(造成伤害等)
        /// </summary>
        public int variType1 { get; set; }
        /// <summary>
        /// 具体数值(伤害等)
        /// </summary>
        public int vari1 { get; set; }
        /// <summary>
        /// 本效果目标是自身或对方
        /// </summary>
        public int numTarget1 { get; set; }
        /// <summary>
        /// 具体数值是当前值上/下
        /// </summary>
        public int numType1 { get; set; }
        /// <summary>
        /// 操作的数值
        /// </summary>
        public float num1 { get; set; }
        /// <summary>
        /// 触发条件
        /// </summary>
        public eTriggerCondition trigger1 { get; set; }
        /// <summary>
        /// 二星技能的受影响方
        /// </summary>
        public int target2 { get; set; }
        /// <summary>
        /// 二星技能的作用类型(造成伤害等)
        /// </summary>
        public int variType2 { get; set; }
        /// <summary>
        /// 具体数值(伤害等)
        /// </summary>
        public int vari2 { get; set; }
        /// <summary>
        /// 本效果目标是自身或对方
        /// </summary>
        public int numTarget2 { get; set; }
        /// <summary>
        /// 具体数值是当前值上/下
        /// </summary>
        public int numType2 { get; set; }
        /// <summary>
        /// 操作的数值
        /// </summary>
        public float num2 { get; set; }
        /// <summary>
        /// 触发条件
        /// </summary>
        public eTriggerCondition trigger2 { get; set; }
        /// <summary>
        /// 三星技能的受影响方
        /// </summary>
        public int target3 { get; set; }
        /// <summary>
        /// 三星技能的作用类型(造成伤害等)
        /// </summary>
        public int variType3 { get; set; }
        /// <summary>
        /// 具体数值(伤害等)
        /// </summary>
        public int vari3 { get; set; }
        /// <summary>
        /// 本效果目标是自身或对方
        /// </summary>
        public int numTarget3 { get; set; }
        /// <summary>
        /// 具体数值是当前值上/下
        /// </summary>
        public int numType3 { get; set; }
        /// <summary>
        /// 操作的数值
        /// </summary>
        public int num3 { get; set; }
        /// <summary>
        /// 触发条件
        /// </summary>
        public eTriggerCondition trigger3 { get; set; }
        /// <summary>
        /// 二星数值变化的效果
        /// </summary>
        public int star2 { get; set; }
        /// <summary>
        /// Operand for star2, read by whichever slot handler recognises the star2 code. It can
        /// become a new effect type, vari value, effect value or value type, and is ignored for
        /// code 0. GetPower uses it directly when star2 is 1.
        /// </summary>
        public float starValue2 { get; set; }
        /// <summary>
        /// 三星数值变化的效果
        /// </summary>
        public int star3 { get; set; }
        /// <summary>
        /// Operand for star3, interpreted the same way as starValue2 but applied from star 3
        /// upward.
        /// </summary>
        public float starValue3 { get; set; }
        /// <summary>
        /// 四星数值变化的效果
        /// </summary>
        public int star4 { get; set; }
        /// <summary>
        /// Operand for star4, applied from star 4 upward.
        /// </summary>
        public float starValue4 { get; set; }
        /// <summary>
        /// 五星数值变化的效果
        /// </summary>
        public int star5 { get; set; }
        /// <summary>
        /// Operand for star5, applied only at star 5.
        /// </summary>
        public float starValue5 { get; set; }
        /// <summary>
        /// 升级的十级效果
        /// </summary>
        public int upgrade { get; set; }
        /// <summary>
        /// Operand for upgrade; it feeds only the upgraded lists built by DealLevel, plus GetPower
        /// when upgrade is 1.
        /// </summary>
        public float upgradeValue { get; set; }

        /// <summary>
        /// Maps star to the effects without the upgrade. It is null until the first GetBattleEffect
        /// call, and that null check also decides whether dicHaveLevelInfo gets built.
        /// </summary>
        private Dictionary<int, List<BattleEffectModel>> dicNoLevelInfo;
        /// <summary>
        /// Maps star to the same effects with the upgrade modifier applied; it is filled in the
        /// same pass as dicNoLevelInfo.
        /// </summary>
        private Dictionary<int, List<BattleEffectModel>> dicHaveLevelInfo;

        /// <summary>
        /// Maps star 1..MaxStar to the bonus effect. A value is null when neither effect1 nor
        /// effect2 equals addPowerIndex, or when the bonus slot is empty.
        /// </summary>
        private Dictionary<int, BattleEffectModel> dicAddPower;
        /// <summary>
        /// 加攻/速/生命的指数
        /// </summary>
        private float defaultScale = 0.5f;

        /// <summary>
        /// Compared against effect1 and effect2. A match turns the following slot into the bonus
        /// effect that GetAddPower returns, and GetBattleEffect then leaves that slot out.
        /// </summary>
        private int addPowerIndex = 46;

        public override string GetTplName()
        {
            return "card_general";
        }


        /// <summary>
        /// 当前属性增减的效果
        /// </summary>
        private BattleEffectModel DealOneChange(BattleEffectModel _Model, int _Type, float _Value, bool _IsStarValue)
        {
            // Only codes 0, 2, 3, 4 and 11 affect slot 1; any other code returns the model
            // unchanged, so a modifier aimed at slot 2 or 3 is ignored here.
            switch (_Type)
            {
                case 0:
                    int effect = _Model.EffectType;
                    // Code 0 scales only effects in damageEffect or of type 7 or 5. On the star
                    // path, base 100 gives 150 after one star step and 200 after two. The upgrade
                    // path then multiplies the current value, so 200 becomes 300.
                    if (BattleEffectModel.damageEffect.Contains(effect) || effect == 7 || effect == 5)
                    {
                        if (_IsStarValue)
                            _Model.NowEffectValue += _Model.StartEffectValue * defaultScale;
                        else
                            _Model.NowEffectValue = _Model.NowEffectValue * (1 + defaultScale);
                    }
                    break;

                case 2:
                    // The float operand is truncated by the cast, so 12.9 becomes effect type 12.
                    _Model.EffectType = (int)_Value;
                    break;

                case 3:
                    _Model.VariValue = (int)_Value;
                    break;

                case 4:
                    _Model.NowEffectValue = _Value;
                    break;
                case 11:
                    _Model.EffectValueType = (int)_Value;
                    break;
            }
            return _Model;
        }

        /// <summary>
        /// 下回合开始前属性增减的效果
        /// </summary>
        private BattleEffectModel DealTwoChange(BattleEffectModel _Model, int _Type, float _Value, bool _IsStarValue)
        {
            // Slot 2 reacts to codes 5, 6, 7 and 12 plus the shared code 0; everything else leaves
            // it untouched.
            switch (_Type)
            {
                case 0:
                    int effect = _Model.EffectType;
                    if (BattleEffectModel.damageEffect.Contains(effect) || effect == 7 || effect == 5)
                    {
                        if (_IsStarValue)
                            _Model.NowEffectValue += _Model.StartEffectValue * defaultScale;
                        else
                            _Model.NowEffectValue = _Model.NowEffectValue * (1 + defaultScale);
                    }
                    break;
                case 5:
                    _Model.EffectType = (int)_Value;
                    break;

                case 6:
                    _Model.VariValue = (int)_Value;
                    break;

                case 7:
                    _Model.NowEffectValue = _Value;
                    break;
                case 12:
                    _Model.EffectValueType = (int)_Value;
                    break;
            }
            return _Model;
        }

        /// <summary>
        /// 装备后属性增减的效果
        /// </summary>
        private BattleEffectModel DealThreeChange(BattleEffectModel _Model, int _Type, float _Value, bool _IsStarValue)
        {
            // Slot 3 reacts to codes 8, 9, 10 and 13 plus the shared code 0.
            switch (_Type)
            {
                case 0:
                    int effect = _Model.EffectType;
                    if (BattleEffectModel.damageEffect.Contains(effect) || effect == 7 || effect == 5)
                    {
                        if (_IsStarValue)
                            _Model.NowEffectValue += _Model.StartEffectValue * defaultScale;
                        else
                            _Model.NowEffectValue = _Model.NowEffectValue * (1 + defaultScale);
                    }
                    break;
                case 8:
                    _Model.EffectType = (int)_Value;
                    break;

                case 9:
                    _Model.VariValue = (int)_Value;
                    break;

                case 10:
                    _Model.NowEffectValue = _Value;
                    break;
                case 13:
                    _Model.EffectValueType = (int)_Value;
                    break;
            }
            return _Model;
        }

        public static TplGeneralCard GetTpl(int _Id)
        {
            // The as-cast yields null when the stored entry is not a TplGeneralCard.
            return MonoSingleton<TplTool>.Instance.GetTplData(eTplType.GeneralCard, _Id) as TplGeneralCard;
        }

        /// <summary>
        /// 返回触发的描述
        /// </summary>
        /// <returns></returns>
        public string GetTimingDesc()
        {
            // The sentence always starts with 若. The actor name is inserted only for
            // eActorType.Other, and the timing text with its threshold follows.
            string str = "若";
            if (timingTarget == eActorType.Other)
                str += QLangeage.TranInfoToStr(timingTarget);
            
            str += QLangeage.TranInfoToStr(timing, timingValue);
            return str;
        }

        /// <summary>
        /// 拿取名字
        /// </summary>
        public string GetName()
        {
            // Names shorter than two characters are treated as missing and give an empty string.
            if (!string.IsNullOrEmpty(name) && 1 < name.Length)
                return name;
            else
                return string.Empty;
        }

        /// <summary>
        /// 根据星级和是否升级的到属性加成
        /// </summary>
        public int GetPower(int _Star, bool _HaveLevel)
        {
            // Stays -1 when no flag matches. Each later check overwrites the previous one, so the
            // highest qualifying star wins and upgrade overrides all of them. Example: _Star 4,
            // star2=1 with value 10, star4=1 with value 30 gives 30; with _HaveLevel and upgrade=1
            // at 50 it gives 50.
            int power = -1;
            if (2 <= _Star && star2 == 1)
                power = (int)starValue2;

            if (3 <= _Star && star3 == 1)
                power = (int)starValue3;

            if (4 <= _Star && star4 == 1)
                power = (int)starValue4;

            if (5 <= _Star && star5 == 1)
                power = (int)starValue5;

            if (_HaveLevel && upgrade == 1)
                power = (int)upgradeValue;
            return power;

        }

        /// <summary>
        /// Public and mutable, it bounds both the star clamp and the cache keys. Changing it after
        /// the caches are built leaves them sized to the old value.
        /// </summary>
        public static int MaxStar = 5;

        /// <summary>
        /// 拿取升级、加星的额外加成附加效果
        /// </summary>
        public BattleEffectModel GetAddPower(int _Star)
        {
            // Out-of-range stars are clamped rather than rejected: 0 becomes 1 and 7 becomes 5.
            if (_Star < 1)
                _Star = 1;
            else if (MaxStar < _Star)
                _Star = MaxStar;
            // The cache is built for every star on the first call; later calls only look up the
            // clamped key.
            if (dicAddPower == null)
            {
                dicAddPower = new Dictionary<int, BattleEffectModel>();
                for (int i = 1; i <= MaxStar; i++)
                {
                    BattleEffectModel test = null;
                    // If effect1 is the marker, slot 2 becomes the bonus; otherwise, if effect2 is
                    // the marker, slot 3 does. If neither is, each star maps to null.
                    if (effect1 == addPowerIndex)
                    {
                        if (effect2 == 0)
                        {
                            // This sits inside the star loop, so it logs once per star level and
                            // that level stays null.
                            Debug.LogError(id+"要加的效果没有配？");
                        }
                        else
                        {
                            test = new BattleEffectModel(effect2);
                            test.SetOpActor((eActorType)target2).SetTriggerTime(trigger2).SetEffectValueInfo(numType2, (eActorType)numTarget2, num2).SetVariType((eVariType)variType2, vari2);
                            // The bonus gets the same cumulative star modifiers as a regular slot,
                            // through slot 2's handler.
                            test = DealStar(2, i, test);
                        }
                    }
                    else if (effect2 == addPowerIndex)
                    {
                        if (effect3 == 0)
                        {
                            Debug.LogError(id + "要加的效果没有配？");
                        }
                        else
                        {
                            test = new BattleEffectModel(effect3);
                            test.SetOpActor((eActorType)target3).SetTriggerTime(trigger3).SetEffectValueInfo(numType3, (eActorType)numTarget3, num3).SetVariType((eVariType)variType3, vari3);
                            test = DealStar(3, i, test);
                        }
                    }
                    // Null values are stored too, so the lookup below returns null for a card
                    // without a bonus.
                    dicAddPower.Add(i, test);
                }
            }
            
            // The key is the clamped star, so it is found unless MaxStar changed after the cache
            // was built.
            if (dicAddPower.ContainsKey(_Star))
            {
                return dicAddPower[_Star];
            }
            return null;
        }

        /// <summary>
        /// 拿到具体的效果,会根据是否能升级和星级进行不同程度的拿去
        /// </summary>
        public List<BattleEffectModel> GetBattleEffect(int _Star, bool _HaveLevel = false)
        {
            // Same clamp as GetAddPower, keeping lookups inside the cached keys.
            if (_Star < 1)
                _Star = 1;
            else if (MaxStar < _Star)
                _Star = MaxStar;
            // Both dictionaries are created together, so checking one of them is enough to know
            // the cache is built.
            if (dicNoLevelInfo == null)
            {
                dicNoLevelInfo = new Dictionary<int, List<BattleEffectModel>>();
                dicHaveLevelInfo = new Dictionary<int, List<BattleEffectModel>>();
                for (int i = 1; i <= MaxStar; i++)
                {
                    List<BattleEffectModel> noLevelInfo = new List<BattleEffectModel>();
                    List<BattleEffectModel> haveLevelInfo = new List<BattleEffectModel>();
                    BattleEffectModel effect;
                    BattleEffectModel test = null;

                    // GetHaveEffect always receives true here, so an upgrade code of 5 or 8 also
                    // opens slot 2 or 3 in both lists.
                    if (GetHaveEffect(1, true))
                    {
                        effect = new BattleEffectModel(effect1);
                        effect.SetOpActor((eActorType)target1).SetTriggerTime(trigger1).SetEffectValueInfo(numType1, (eActorType)numTarget1, num1).SetVariType((eVariType)variType1, vari1);
                        // Star modifiers come first. test is then built from the starred effect,
                        // so the upgrade is layered on top of the star changes.
                        effect = DealStar(1, i, effect);

                        test = new BattleEffectModel(effect);
                        test = DealLevel(1, test);

                        // The no-upgrade list drops entries whose type is still 0, but the
                        // upgraded list keeps every opened slot. Example: effect2 0 with star2=5
                        // is left out at star 1 and included from star 2, once DealTwoChange sets
                        // its type.
                        if (0 < effect.EffectType)
                            noLevelInfo.Add(effect);

                        haveLevelInfo.Add(test);
                    }

                    // When slot 2 is the bonus slot for GetAddPower, it is kept out of the regular
                    // effect lists.
                    if (GetHaveEffect(2, true) && effect1 != addPowerIndex)
                    {
                        effect = new BattleEffectModel(effect2);
                        effect.SetOpActor((eActorType)target2).SetTriggerTime(trigger2).SetEffectValueInfo(numType2, (eActorType)numTarget2, num2).SetVariType((eVariType)variType2, vari2);
                        effect = DealStar(2, i, effect);

                        test = new BattleEffectModel(effect);
                        test = DealLevel(2, test);

                        if (0 < effect.EffectType)
                            noLevelInfo.Add(effect);

                        haveLevelInfo.Add(test);
                    }

                    // When slot 3 is the bonus slot for GetAddPower, it is likewise kept out of
                    // the regular lists.
                    if (GetHaveEffect(3, true) && effect2 != addPowerIndex)
                    {
                        effect = new BattleEffectModel(effect3);
                        effect.SetOpActor((eActorType)target3).SetTriggerTime(trigger3).SetEffectValueInfo(numType3, (eActorType)numTarget3, num3).SetVariType((eVariType)variType3, vari3);
                        effect = DealStar(3, i, effect);

                        test = new BattleEffectModel(effect);
                        test = DealLevel(3, test);

                        if (0 < effect.EffectType)
                            noLevelInfo.Add(effect);

                        haveLevelInfo.Add(test);
                    }

                    dicNoLevelInfo.Add(i, noLevelInfo);
                    dicHaveLevelInfo.Add(i, haveLevelInfo);
                }
            }
            // Both branches return the cached list itself, so a caller that edits it changes what
            // every later call for that star returns.
            Dictionary<int, List<BattleEffectModel>> dic = _HaveLevel == true ? dicHaveLevelInfo : dicNoLevelInfo;
            if (dic.ContainsKey(_Star))
            {
                return dic[_Star];
            }
            return null;
        }

        /// <summary>
        /// 是否有当前阶段的技能
        /// </summary>
        private bool GetHaveEffect(int _Effect, bool _HaveLevel)
        {
            // A slot counts as present if its effect id is nonzero or if a modifier can set its
            // type later. For slot 2 that is code 5, for slot 3 code 8, matching DealTwoChange and
            // DealThreeChange. The upgrade code counts only when _HaveLevel is true.
            bool folg = false;
            switch (_Effect)
            {
                case 1:
                    folg = effect1 != 0;
                    break;
                case 2:
                    folg = (effect2 != 0) || (star2 == 5) || (upgrade == 5 && _HaveLevel);
                    break;
                case 3:
                    folg = (effect3 != 0) || (star3 == 8) || (upgrade == 8 && _HaveLevel);
                    break;
            }
            return folg;
        }

        /// <summary>
        /// 卡牌改变的时候要做的效果
        /// </summary>
        private BattleEffectModel DealStar(int _Effect, int _Star, BattleEffectModel _Model)
        {
            // Each slot gets its own handler. For any other slot number only StartEffectValue is
            // recorded and the model is returned unchanged.
            Func<BattleEffectModel, int, float, bool, BattleEffectModel> dealFun = null;
            switch (_Effect)
            {
                case 1:
                    dealFun = DealOneChange;
                    break;
                case 2:
                    dealFun = DealTwoChange;
                    break;
                case 3:
                    dealFun = DealThreeChange;
                    break;
            }
            // The base is recorded before any star step, so code 0 on the star path adds half the
            // base each time instead of compounding.
            _Model.StartEffectValue = _Model.NowEffectValue;
            if (dealFun != null)
            {
                // Thresholds are cumulative: star i applies every step from 2 up to i, in order.
                if (2 <= _Star)
                    _Model = dealFun(_Model, star2, starValue2, true);

                if (3 <= _Star)
                    _Model = dealFun(_Model, star3, starValue3, true);

                if (4 <= _Star)
                    _Model = dealFun(_Model, star4, starValue4, true);

                if (5 <= _Star)
                    _Model = dealFun(_Model, star5, starValue5, true);
            }
            return _Model;
        }

        /// <summary>
        /// 升级要做的属性增减
        /// </summary>
        private BattleEffectModel DealLevel(int _Effect, BattleEffectModel _Model)
        {
            // Picks the slot handler the same way DealStar does, then applies the upgrade once
            // with the star flag false, so code 0 multiplies the current value by 1.5.
            Func<BattleEffectModel, int, float, bool, BattleEffectModel> dealFun = null;
            switch (_Effect)
            {
                case 1:
                    dealFun = DealOneChange;
                    break;
                case 2:
                    dealFun = DealTwoChange;
                    break;
                case 3:
                    dealFun = DealThreeChange;
                    break;
            }
            if (dealFun != null)
                _Model = dealFun(_Model, upgrade, upgradeValue, false);
            return _Model;
        }
    }
}
