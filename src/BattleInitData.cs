/*
 * BattleInitData gathers the two battle actors, an optional map event and the spine controllers
 * for each side, and every setter returns the same instance so calls can be chained.
 * DealPowerResoultModel records the outcome of one attack. It holds per-actor counters keyed by
 * result type, a running damage total with the latest hurt type, and a duplicate-free set of buff
 * triggers. The opponent is resolved once, when the model is built, and Clear empties the
 * accumulated data so the model can be reused.
 */
using System.Collections.Generic;

namespace JiangHu
{
    public class BattleInitData
    {
        public BattleActorModel LeftActor;
        public BattleActorModel RightActor;
        public MapItemData MapEventData;
        public List<QSpinePeopleCtr> LeftHeroCtr;
        public List<QSpinePeopleCtr> RightHeroCtr;

        /// <summary>
        /// The two controller lists are created here so the anim setters can append to them at
        /// once; the actor and map-event fields stay null until their setters are called.
        /// </summary>
        public BattleInitData()
        {
            LeftHeroCtr = new List<QSpinePeopleCtr>();
            RightHeroCtr = new List<QSpinePeopleCtr>();
        }

        public BattleInitData SetMapEvent(MapItemData _MapEventData)
        {
            MapEventData = _MapEventData;
            return this;
        }

        public BattleInitData SetLeftAcotr(BattleActorModel _Actor)
        {
            LeftActor = _Actor;
            return this;
        }
        
        public BattleInitData SetRightActor(BattleActorModel _Actor)
        {
            RightActor = _Actor;
            return this;
        }

        /// <summary>
        /// Appends rather than replaces, so two calls leave both lists' controllers in LeftHeroCtr;
        /// a null argument makes AddRange throw.
        /// </summary>
        public BattleInitData SetLeftAnim(List<QSpinePeopleCtr> _ListAnim)
        {
            LeftHeroCtr.AddRange(_ListAnim);
            return this;
        }

        /// <summary>
        /// Adds one controller to the right side, while SetRightAnims adds many; both append to the
        /// same list.
        /// </summary>
        public BattleInitData SetRightAnim(QSpinePeopleCtr _Anim)
        {
            RightHeroCtr.Add(_Anim);
            return this;
        }
        
        public BattleInitData SetRightAnims(List<QSpinePeopleCtr> _ListAnim)
        {
            RightHeroCtr.AddRange(_ListAnim);
            return this;
        }
    }

    public class DealPowerResoultModel
    {
        public BattleActorCtr attacker;//攻击者
        public BattleActorCtr other;//被打者
        public eAnimState state;
        /// <summary>
        /// Nested counter: actor type, then result type, then the accumulated value; entries are
        /// created on demand by OpInfo.
        /// </summary>
        private Dictionary<eActorType, Dictionary<eBattleResoultType, int>> dic;
        public bool isNeedRemove;
        public bool isEnterPool;
        public bool isPlayCard;

        private List<eBuffTriggerType> buffTrigegr;

        /// <summary>
        /// The opponent is looked up from DreamBattleMng through the attacker at construction time,
        /// so the model keeps that pairing even if the battle manager changes later.
        /// </summary>
        public DealPowerResoultModel(BattleActorCtr _Atk)
        {
            state = eAnimState.None;
            attacker = _Atk;
            other = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(attacker);

            dic = new Dictionary<eActorType, Dictionary<eBattleResoultType, int>>();
            buffTrigegr = new List<eBuffTriggerType>();
            isNeedRemove = false;
            isEnterPool = false;
        }

        /// <summary>
        /// Adds to the stored value instead of overwriting it, creating missing levels with a
        /// starting value of 0; for example, OpInfo(Other, Dodge, 1) called twice leaves 2.
        /// </summary>
        public void OpInfo(eActorType _ActorType,eBattleResoultType _InfoType,int _Value)
        {
            if (!dic.ContainsKey(_ActorType))
            {
                dic.Add(_ActorType,new Dictionary<eBattleResoultType, int>());
            }

            if (!dic[_ActorType].ContainsKey(_InfoType))
            {
                dic[_ActorType].Add(_InfoType,0);
            }

            dic[_ActorType][_InfoType] += _Value;
        }
        
        /// <summary>
        /// Returns 0 when either the actor type or the result type has never been recorded.
        /// </summary>
        public int GetInfo(eActorType _ActorType,eBattleResoultType _InfoType)
        {
            if (dic.ContainsKey(_ActorType)
                &&dic[_ActorType].ContainsKey(_InfoType))
            {
                return dic[_ActorType][_InfoType];
            }

            return 0;
        }
        
        /// <summary>
        /// Hands out the live dictionary, so changes made by the caller show up in later GetInfo
        /// and GetDodge calls.
        /// </summary>
        public Dictionary<eActorType, Dictionary<eBattleResoultType, int>> GetInfo()
        {
            return dic;
        }

        /// <summary>
        /// True only when the Other/Dodge counter is exactly 1; SetDodge(false) adds 0 and leaves
        /// the counter as it was.
        /// </summary>
        public bool GetDodge()
        {
            return GetInfo(eActorType.Other, eBattleResoultType.Dodge) == 1;
        }

        public void SetState(eAnimState _State)
        {
            state = _State;
        }
        
        public void SetDodge(bool _Dodge)
        {
            OpInfo(eActorType.Other,eBattleResoultType.Dodge,_Dodge?1:0);
        }

        public void SetNeedRemove()
        {
            isNeedRemove = true;
        }

        public void SetEnterPool()
        {
            isEnterPool = true;
        }
        
        //伤害类型
        public eHurtType hurtType { get; private set; }
        //总伤害
        public int damage { get; private set; }

        /// <summary>
        /// The hurt type is overwritten by the latest call while damage is summed; calls with 30
        /// and then 20 leave damage at 50 and the second call's type.
        /// </summary>
        public void SetGetDamageInfo(eHurtType _Type,int _Damage)
        {
            this.hurtType = _Type;
            this.damage += _Damage;
        }

        /// <summary>
        /// Resets references, counters, damage, hurt type and triggers, but leaves state,
        /// isNeedRemove, isEnterPool and isPlayCard as they were.
        /// </summary>
        public void Clear()
        {
            attacker = null;
            other = null;
            dic.Clear();
            hurtType = eHurtType.None;
            damage = 0;
            buffTrigegr.Clear();
        }

        /// <summary>
        /// The list is kept free of duplicates, so setting the same trigger twice stores it once.
        /// </summary>
        public void SetTrigger(eBuffTriggerType _Type)
        {
            if (!buffTrigegr.Contains(_Type))
            {
                buffTrigegr.Add(_Type);
            }
        }

        public bool HaveTrigger(eBuffTriggerType _Type)
        {
            return buffTrigegr.Contains(_Type);
        }
    }
}
