/*
 * Holds one battle effect entry as a mutable record: an effect id, the acting side, a variable
 * type and value, a trigger condition, and a base value with the side it is read from. An entry is
 * built with the int constructor and then set up through the chained setters, each of which
 * returns the same object. The copy constructor duplicates the fields one by one. The static
 * helpers scan lists of entries, for damage effects or for a given effect id, after HavePowerInfo
 * has checked that the list exists and is not empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JiangHu
{
    public class BattleEffectModel
    {
        public int EffectType;       //实战效果
        public eActorType OpActor;   //操作者
        /// <summary>
        /// Private, and read through GetVariType, which can hide it depending on EffectValueType.
        /// </summary>
        eVariType VariType;   //变量类型
        public int VariValue;   //变量值
        public eTriggerCondition TriggerCon;   //触发条件
        public eActorType EffectValueActor;     //基础值作用人
        public int EffectValueType;    //基础值
        public float NowEffectValue;   //当前加载后的基础值
        public float StartEffectValue;  //最开始获取的基础值
        /// <summary>
        /// Base-value types for which GetVariType reports None unless the stored value is asked
        /// for.
        /// </summary>
        List<int> canUseVari = new List<int>() { 33, 39 };
        /// <summary>
        /// Effect ids that GetHaveDamage treats as damage.
        /// </summary>
        public static List<int> damageEffect = new List<int>()  { 16, 17, 18, 19, 20, 28 };  //伤害dota
        public static int xuWu = 51;  //虚无的索引
        public static int touZhi = 52; //投掷的索引
        public static int neiJing = 28; //内劲的索引

        /// <summary>
        /// Copies every public and private field except canUseVari, which each instance gets fresh
        /// from its initializer.
        /// </summary>
        public BattleEffectModel(BattleEffectModel _Power)
        {
            EffectType = _Power.EffectType;
            OpActor = _Power.OpActor;
            VariType = _Power.VariType;
            VariValue = _Power.VariValue;
            TriggerCon = _Power.TriggerCon;
            EffectValueActor = _Power.EffectValueActor;
            EffectValueType = _Power.EffectValueType;
            NowEffectValue = _Power.NowEffectValue;
            StartEffectValue = _Power.StartEffectValue;
        }
        /// <summary>
        /// All other fields keep their default values until the setters run.
        /// </summary>
        public BattleEffectModel(int _EffectType)
        {
               EffectType = _EffectType;
        }

        /// <summary>
        /// 获取变量类型
        /// </summary>
        /// <param name="_Real"></param>
        /// <returns></returns>
        public eVariType GetVariType(bool _Real = false)
        {
            // With _Real false, an entry whose EffectValueType is 33 or 39 reports None. For
            // example, EffectValueType 39 with VariType set gives None. Any other base type
            // returns the stored VariType.
            if (_Real)
            {
                return VariType;
            }
            else
            {
                if (canUseVari.Contains(EffectValueType))
                {
                    return eVariType.None;
                }
            }
            return VariType;
        }
        /// <summary>
        /// 设置触发时机
        /// </summary>
        /// <param name="_TriggerCon"></param>
        /// <returns></returns>
        public BattleEffectModel SetTriggerTime(eTriggerCondition _TriggerCon)
        {
            TriggerCon = _TriggerCon;
            // None is never stored as the trigger: a caller passing None ends up with Now.
            if (TriggerCon == eTriggerCondition.None) { TriggerCon = eTriggerCondition.Now; }
            return this;
        }
        /// <summary>
        /// 设置操作人
        /// </summary>
        /// <param name="_OpActor"></param>
        /// <returns></returns>
        public BattleEffectModel SetOpActor(eActorType _OpActor)
        {
            OpActor = _OpActor;
            return this;
        }
        /// <summary>
        /// 设置变量信息
        /// </summary>
        /// <param name="_VariType"></param>
        /// <param name="_VariValue"></param>
        /// <returns></returns>
        public BattleEffectModel SetVariType(eVariType _VariType, int _VariValue)
        {
            VariType = _VariType;
            VariValue = _VariValue;
            return this;
        }
        /// <summary>
        /// 设置效果类型信息
        /// </summary>
        /// <param name="_ValueType"></param>
        /// <param name="_ActorIndex"></param>
        /// <param name="_Value"></param>
        /// <returns></returns>
        public BattleEffectModel SetEffectValueInfo(int _ValueType, eActorType _ActorIndex, float _Value)
        {
            EffectValueType = _ValueType;
            EffectValueActor = _ActorIndex;
            NowEffectValue = _Value;
            return this;
        }
        /// <summary>
        /// 交换行为人
        /// </summary>
        public void ChangeActor()
        {
            // Only Self and Other swap; any other actor value is left unchanged.
            if (OpActor == eActorType.Self)
            {
                OpActor = eActorType.Other;
            }
            else if (OpActor == eActorType.Other)
            {
                OpActor = eActorType.Self;
            }
        }
        public bool HaveDamage()
        {
            return GetHaveDamage(this);
        }
        /// <summary>
        /// 判断数据是否发生变化 主要是比较效果值类型 效果值 触发值类型
        /// </summary>
        /// <param name="_Model"></param>
        /// <returns></returns>
        public bool HaveChange(BattleEffectModel _Model)
        {
            // Compares six fields. OpActor, EffectValueActor and StartEffectValue are not checked,
            // so entries differing only there count as unchanged. NowEffectValue is compared by
            // exact float equality.
            return EffectType != _Model.EffectType || VariType != _Model.VariType || VariValue != _Model.VariValue ||
                TriggerCon != _Model.TriggerCon || NowEffectValue != _Model.NowEffectValue || EffectValueType != _Model.EffectValueType;
        }
        /// <summary>
        /// 获取是否有伤害操作 用于现实战斗中看技能是否生效
        /// </summary>
        /// <param name="_List"></param>
        /// <returns></returns>
        public static bool GetHaveDamage(List<BattleEffectModel> _List)
        {
            bool have = false;
            BattleEffectModel model = null;
            // Index 0 makes this false for a null or empty list, so those give false.
            if (HavePowerInfo(_List, 0))
            {
                // Stops at the first damaging entry.
                for (int i = 0; i < _List.Count; i++)
                {
                    model = _List[i];
                    have = GetHaveDamage(model);
                    if (have)
                    {
                        break;
                    }
                }
            }
            return have;
        }
        /// <summary>
        /// 获取是否有伤害操作 用于现实战斗中看技能是否生效
        /// </summary>
        /// <param name="effect"></param>
        /// <returns></returns>
        public static bool GetHaveDamage(BattleEffectModel effect)
        {
            bool have = false;
            // Both conditions must hold. For example, type 17 with OpActor Other gives true, while
            // type 17 with OpActor Self gives false.
            if (BattleEffectModel.damageEffect.Contains(effect.EffectType) && effect.OpActor != eActorType.Self)
            {
                have = true;
            }
            return have;
        }
        /// <summary>
        /// 是否有这个一个类型的效果
        /// </summary>
        /// <param name="_List"></param>
        /// <param name="_Effect"></param>
        /// <returns></returns>
        public static int HaveBattleEffect(List<BattleEffectModel> _List, int _Effect)
        {
            // Stays -1 for a null or empty list or when nothing matches; otherwise it is the index
            // of the first entry with that id.
            int index = -1;
            if (HavePowerInfo(_List, 0))
            {
                for (int i = 0; i < _List.Count; i++)
                {
                    if (_Effect == _List[i].EffectType)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// 判断技能数据是否存在
        /// </summary>
        /// <param name="_List"></param>
        /// <param name="_Index"></param>
        /// <returns></returns>
        public static bool HavePowerInfo(List<BattleEffectModel> _List, int _Index)
        {
            // True when the list exists and _Index is below its count; with index 0 this means the
            // list is not empty.
            return _List != null && _Index < _List.Count;
        }
    }
}
