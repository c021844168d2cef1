/*
 * Holds one combatant's battle state (stats, hand, card queues keyed by pool type, skills and
 * special-effect flags), plus small data carriers for attack playback and battle rewards. The
 * setters return the model so they can be chained after construction, InitCard fills the Pool
 * queue, and cards then move between queues and the hand through the Enqueue/Dequeue helpers and
 * CardFromTo. End tears the state down after a fight. ActorAttackInfo pairs a result model with
 * callbacks, and BattleEndModel collects gold, exp and hp once a battle ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;

namespace JiangHu
{
    public class BattleActorModel
    {
        public int headIconId;

        public string Name;

        public eHeroFaction faction;

        /// <summary>
        /// 等级
        /// </summary>
        public int Level;

        /// <summary>
        /// 获得增加的额外生命
        /// </summary>
        public int ExtraHp;

        public int Def;

        public int Atk;

        public int Mp;

        /// <summary>
        /// 当前血量
        /// </summary>
        public int CurHp;

        /// <summary>
        /// Snapshot of CurHp taken on every SetHpInfo call, including the one AddMaxHp makes, so it
        /// is overwritten whenever max hp is scaled.
        /// </summary>
        public int StartHp;

        /// <summary>
        /// 最大血量
        /// </summary>
        public int MaxHp;

        /// <summary>
        /// 行动力
        /// </summary>
        public int CurAp;

        /// <summary>
        /// 最大行动力
        /// </summary>
        public int MaxAp;

        /// <summary>
        /// 最大手牌数量
        /// </summary>
        public static int MaxHandCard = 10;

        //额外手牌数量
        public int addHandCount;
        
        //本回合内造成伤害
        public int curRoundAttackDamage;

        //本回合内受到伤害
        public int curRoundGetDamage;

        //闪避使用次数
        public int dodgeCount;

        /// <summary>
        /// Each flag appears at most once, because OpSpeicalEffect checks before adding;
        /// HaveSpeicalEffect is a linear Contains over this list.
        /// </summary>
        public List<eBattleSpecialType> listSpeical;

        /// <summary>
        /// Running total per card type, changed through OpCardExtraCount; a type that was never
        /// touched reads as 0 through GetCardExtraCoun.
        /// </summary>
        public Dictionary<int, int> DicCardExtraCount;

        /// <summary>
        /// 手牌
        /// </summary>
        public List<JsonCardModel> ListHand;

        /// <summary>
        /// 牌池
        /// </summary>
        public Dictionary<eCardPoolType, Queue<JsonCardModel>> DicPool;

        public List<SkillModel> skills;
        public eMapEventType npcType;
        /// <summary>
        /// Default value returned by GetMpDunInfo; that method overwrites this field in place, so
        /// once skill 31 has been seen the changed values persist on later calls.
        /// </summary>
        private Vector2 normal = new Vector2(0.5f,2f);

        public TplNpc npc;
        public List<int> listCards;
        /// <summary>
        /// Reused build buffer for InitCard; EnqueueCard copies its references into the Pool queue,
        /// so clearing it on the next InitCard does not empty the pool.
        /// </summary>
        private List<JsonCardModel> cardsTemp = new List<JsonCardModel>();

        /// <summary>
        /// Creates exactly three queues (Giveup, Pool, WillRemove); indexing DicPool with any other
        /// pool type throws KeyNotFoundException. Hp, Ap, Mp, Atk and Def stay 0 until the chained
        /// setters run.
        /// </summary>
        public BattleActorModel(string _Name, eHeroFaction _Faction, int _Level)
        {
            this.Name = _Name;
            this.faction = _Faction;
            this.Level = _Level;
            this.ExtraHp = 0;
            this.dodgeCount = 0;
            ListHand = new List<JsonCardModel>();
            listSpeical = new List<eBattleSpecialType>();
            this.skills = new List<SkillModel>();
            this.DicCardExtraCount = new Dictionary<int, int>();
            this.DicPool = new Dictionary<eCardPoolType, Queue<JsonCardModel>>();
            this.DicPool.Add(eCardPoolType.Giveup, new Queue<JsonCardModel>());
            this.DicPool.Add(eCardPoolType.Pool, new Queue<JsonCardModel>());
            this.DicPool.Add(eCardPoolType.WillRemove, new Queue<JsonCardModel>());
        }

        public BattleActorModel SetHeadId(int _Id)
        {
            headIconId = _Id;
            return this;
        }

        /// <summary>
        /// Stores the extra hand count only; the static MaxHandCard shared by all actors is left
        /// unchanged.
        /// </summary>
        public BattleActorModel SetMaxHandCount(int _Count)
        {
            this.addHandCount = _Count;
            return this;
        }

        public BattleActorModel SetHpInfo(int _Hp)
        {
            SetHpInfo(_Hp, _Hp);
            return this;
        }

        /// <summary>
        /// Current and max hp are set independently, so a caller can start an actor below full
        /// health, e.g. (40, 100).
        /// </summary>
        public BattleActorModel SetHpInfo(int _Hp, int _MaxHp)
        {
            this.MaxHp = _MaxHp;
            this.CurHp = _Hp;
            StartHp = this.CurHp;
            return this;
        }

        /// <summary>
        /// Sets both max and current action points, so calling it again also refills CurAp.
        /// </summary>
        public BattleActorModel SetApInfo(int _Ap)
        {
            this.MaxAp = _Ap;
            this.CurAp = _Ap;
            return this;
        }

        public BattleActorModel SetMpInfo(int _Mp)
        {
            this.Mp = _Mp;
            return this;
        }

        public BattleActorModel SetAtkInfo(int _Atk)
        {
            this.Atk = _Atk;
            return this;
        }

        public BattleActorModel SetDefInfo(int _Def)
        {
            this.Def = _Def;
            return this;
        }

        public void SetSkillInfo(int _Skill1, eMapEventType _Type)
        {
            npcType = _Type;
            var skillModel = new SkillModel(_Skill1, 1);
            skills.Add(skillModel);
        }

        public void SetSkillInfo(List<SkillModel> _Skill)
        {
            skills.AddRange(_Skill);
        }

        /// <summary>
        /// Linear search that returns the first skill with a matching id, or null when none
        /// matches.
        /// </summary>
        public SkillModel GetSkillInfo(int _Id)
        {
            SkillModel model = null;
            for (int i = 0; i < skills.Count; i++)
            {
                if (skills[i].id == _Id)
                {
                    model = skills[i];
                    break;
                }
            }
            return model;
        }

        /// <summary>
        /// Puts the card at the head of the queue by draining it, enqueuing the new card, then
        /// re-enqueuing the drained cards in their original order: [A,B] plus C becomes [C,A,B].
        /// </summary>
        public BattleActorModel EnqueueCardOnFirst(eCardPoolType _Type, JsonCardModel _Card)
        {
            var listPool = new List<JsonCardModel>();
            while (0 < DicPool[_Type].Count)
            {
                listPool.Add(DicPool[_Type].Dequeue());
            }
            DicPool[_Type].Enqueue(_Card);
            for (int i = 0; i < listPool.Count; i++)
            {
                DicPool[_Type].Enqueue(listPool[i]);
            }
            return this;
        }

        public BattleActorModel EnqueueCard(eCardPoolType _Type, JsonCardModel _Card)
        {
            DicPool[_Type].Enqueue(_Card);
            return this;
        }

        /// <summary>
        /// Inserts the card before the queued element at the random position drawn by
        /// QTool.RangeInt. The queue is drained into tempPool and then copied back, because a Queue
        /// cannot insert in the middle. Example: [A,B,C] with index 1 becomes [A,X,B,C]. An empty
        /// queue just receives the card.
        /// </summary>
        public BattleActorModel EnqueueCardRange(eCardPoolType _Type, JsonCardModel _Card)
        {
            var queueCount = DicPool[_Type].Count;
            if (0 < queueCount)
            {
                var index = QTool.RangeInt(queueCount);
                var tempPool = new Queue<JsonCardModel>();
                var randomCount = 0;
                while (0 < GetPoolCardCount(_Type))
                {
                    if (index == randomCount)
                    {
                        tempPool.Enqueue(_Card);
                    }
                    var dequeueCard = DequeueCard(_Type);
                    tempPool.Enqueue(dequeueCard);
                    randomCount++;
                }

                while (0 < tempPool.Count)
                {
                    var card = tempPool.Dequeue();
                    EnqueueCard(_Type, card);
                }
            }
            else
            {
                EnqueueCard(_Type, _Card);
            }
            
            return this;
        }

        /// <summary>
        /// Appends the cards in list order, so the first list element is dequeued first.
        /// </summary>
        public BattleActorModel EnqueueCard(eCardPoolType _Type, List<JsonCardModel> _ListCard)
        {
            for (int i = 0; i < _ListCard.Count; i++)
            {
                EnqueueCard(_Type, _ListCard[i]);
            }

            return this;
        }

        /// <summary>
        /// Returns null on an empty queue instead of throwing, which lets callers loop until null.
        /// </summary>
        public JsonCardModel DequeueCard(eCardPoolType _Type)
        {
            if (0 < DicPool[_Type].Count)
            {
                return DicPool[_Type].Dequeue();
            }

            return null;
        }

        /// <summary>
        /// Skills are told to exit battle before the lists are cleared. DicPool.Clear removes the
        /// three queue entries themselves, not just their cards, so pool methods on this instance
        /// fail after End.
        /// </summary>
        public void End()
        {
            for (int i = 0; i < skills.Count; i++)
            {
                skills[i].ExitBattling();
            }

            DicCardExtraCount.Clear();
            ClearCardInfo();
            DicPool.Clear();
            skills.Clear();
            listSpeical.Clear();
        }

        public void AddHandCard(JsonCardModel _Info)
        {
            ListHand.Add(_Info);
        }

        /// <summary>
        /// Removes and returns the first Pool card whose IsBelongType matches; every other card is
        /// re-enqueued in its original order. Type 0 skips the IsRemoveType check, any other type
        /// returns null while that flag is set, and null also comes back when nothing matches. The
        /// card is not added to the hand here.
        /// </summary>
        public JsonCardModel GetOneHandCardByType(int _Type)
        {
            if (_Type != 0 && HaveSpeicalEffect(eBattleSpecialType.IsRemoveType))
            {
                return null;
            }
            JsonCardModel returnCard = null;
            var queue = new Queue<JsonCardModel>();
            while (0 < GetPoolCardCount(eCardPoolType.Pool))
            {
                var card = DequeueCard(eCardPoolType.Pool);
                if (returnCard == null && card.IsBelongType(_Type))
                {
                    returnCard = card;
                }else
                {
                    queue.Enqueue(card);
                }
            }

            while (0 < queue.Count)
            {
                var card = queue.Dequeue();
                EnqueueCard(eCardPoolType.Pool, card);
            }

            return returnCard;
        }

        /// <summary>
        /// Same single pass as GetOneHandCardByType but matches on GetTid; the loop condition reads
        /// poolcards, which is the same queue DequeueCard drains, so the pass ends once every card
        /// has been taken out.
        /// </summary>
        public JsonCardModel GetOneHandCardById(int _Id)
        {
            JsonCardModel returnCard = null;
            Queue<JsonCardModel> poolcards = GetPoolCard(eCardPoolType.Pool);
            var queue = new Queue<JsonCardModel>();
            while (0 < poolcards.Count)
            {
                var card = DequeueCard(eCardPoolType.Pool);
                if (returnCard == null && card.GetTid() == _Id)
                {
                    returnCard = card;
                }
                else
                {
                    queue.Enqueue(card);
                }
            }

            while (0 < queue.Count)
            {
                var card = queue.Dequeue();
                EnqueueCard(eCardPoolType.Pool, card);
            }

            return returnCard;
        }

        /// <summary>
        /// Unity's integer Random.Range excludes its upper bound, so every hand index can be
        /// picked; the hand must not be empty, or ListHand[0] throws.
        /// </summary>
        public JsonCardModel GetHandCardRange()
        {
            int index = UnityEngine.Random.Range(0, ListHand.Count);
            return ListHand[index];
        }

        /// <summary>
        /// Empties _From completely and clears each card's extra info. Cards flagged BoningUp or
        /// NeedRemove are dropped, so they leave _From without reaching _To. The rest are
        /// optionally shuffled and then appended after any cards already in _To.
        /// </summary>
        public void CardFromTo(eCardPoolType _From, eCardPoolType _To, bool _Range)
        {
            List<JsonCardModel> list = new List<JsonCardModel>();
            while (0 < GetPoolCardCount(_From))
            {
                var model = DequeueCard(_From);
                model.ClearExtraInfo();
                if (!model.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp) && !model.HaveBattlingSpeicalEffect(eCardSpeicalType.NeedRemove))
                {
                    list.Add(model);
                }
            }
            if (_Range)
            {
                list = QTool.RandomSortList(list);
            }
            for (int i = 0; i < list.Count; i++)
            {
                EnqueueCard(_To, list[i]);
            }
            list = null;
        }

        public bool HandIsExistCard(CardModel _Info)
        {
            return ListHand.Contains(_Info);
        }

        /// <summary>
        /// Scans the queue without dequeuing and stops at the first card whose GetTid equals the
        /// id.
        /// </summary>
        public bool PoolIsExistCard(eCardPoolType _Type, int _Id)
        {
            bool returnVal = false;
            var queue = GetPoolCard(_Type);
            if (queue.Count < 1)
                return false;

            foreach (var card in queue)
            {
                if (card.GetTid() == _Id)
                {
                    returnVal = true;
                    break;
                }
            }

            return returnVal;
        }

        /// <summary>
        /// Index 0 is the card added first by AddHandCard; throws on an empty hand.
        /// </summary>
        public JsonCardModel GetHandTopCard()
        {
            return ListHand[0];
        }

        /// <summary>
        /// The most recently added hand card; throws on an empty hand.
        /// </summary>
        public JsonCardModel GetHandBottomCard()
        {
            return ListHand[ListHand.Count - 1];
        }
        
        /// <summary>
        /// Peeks at the tail, i.e. the last card enqueued, without removing it; ElementAtOrDefault
        /// walks the whole queue to reach it, and an empty queue yields null.
        /// </summary>
        public JsonCardModel GetPoolPreCard(eCardPoolType _Type)
        {
            var model = DicPool[_Type];
            if (0 < model.Count)
            {
                var index = model.Count - 1;
                return model.ElementAtOrDefault(index);
            }
            return null;
        }

        public Queue<JsonCardModel> GetPoolCard(eCardPoolType _Type)
        {
            return DicPool[_Type];
        }

        public int GetPoolCardCount(eCardPoolType _PoolType)
        {
            return DicPool[_PoolType].Count;
        }

        /// <summary>
        /// True only while alive and strictly under the fraction: MaxHp 100 with scale 0.3 is true
        /// for CurHp 1 to 29, and false at 0 or at 30.
        /// </summary>
        public bool CurHpLesstham(float _Scale)
        {
            var returnVal = 0 < CurHp && CurHp < MaxHp * _Scale;
            return returnVal;
        }

        /// <summary>
        /// MaxHp 100 with scale 0.25 becomes QTool.FloatCelling(125). The SetHpInfo call then sets
        /// CurHp, and with it StartHp, to the new max, so scaling also fully heals.
        /// </summary>
        public void AddMaxHp(float _Scale)
        {
            this.MaxHp = QTool.FloatCelling(MaxHp * (1f + _Scale));
            SetHpInfo(MaxHp);
        }

        /// <summary>
        /// A QiZong actor scales Mp; every other faction scales MaxAp, and SetApInfo also refills
        /// CurAp to the new maximum.
        /// </summary>
        public void AddMaxPower(float _Scale)
        {
            var result = faction == eHeroFaction.QiZong;
            if (result)
            {
                this.Mp = QTool.FloatCelling(Mp * (1f + _Scale));
                SetMpInfo(Mp);
                return;
            }

            this.MaxAp = QTool.FloatCelling(MaxAp * (1f + _Scale));
            SetApInfo(MaxAp);
        }

        /// <summary>
        /// Creates the entry at 0 on first use, then adds the value; a negative value lowers the
        /// total.
        /// </summary>
        public void OpCardExtraCount(int _CardType, int _Value)
        {
            if (!DicCardExtraCount.ContainsKey(_CardType))
            {
                DicCardExtraCount.Add(_CardType, 0);
            }
            DicCardExtraCount[_CardType] += _Value;
        }

        public int GetCardExtraCoun(int _CardType)
        {
            if (DicCardExtraCount.ContainsKey(_CardType))
            {
                return DicCardExtraCount[_CardType];
            }
            return 0;
        }
        
        /// <summary>
        /// With skill 31 present, x takes that skill's GetScale and y becomes 3; otherwise the
        /// field's current value, initially (0.5, 2), is returned.
        /// </summary>
        public Vector2 GetMpDunInfo()
        {
            var model = GetSkillInfo(31);
            if (model != null)
            {
                normal.x = model.GetScale();
                normal.y = 3;
            }

            return normal;
        }

        /// <summary>
        /// Returns skill 17's GetScale, or 0 when the actor lacks that skill.
        /// </summary>
        public float GetMpDunOu()
        {
            var model = GetSkillInfo(17);
            if (model != null)
            {
                return model.GetScale();
            }

            return 0;
        }

        /// <summary>
        /// Maps three map-event effect types onto battle flags; every other effect type is ignored.
        /// </summary>
        public void SetSpeicalEffect(eMapEventEffectType _Type)
        {
            if (_Type == eMapEventEffectType.SuckBlood)
            {
                OpSpeicalEffect(eBattleSpecialType.SuckBlock);
            }else if (_Type == eMapEventEffectType.PtrHurt)
            {
                OpSpeicalEffect(eBattleSpecialType.PtrHurt);
            }else if (_Type == eMapEventEffectType.CanEscape)
            {
                OpSpeicalEffect(eBattleSpecialType.CanEscape);
            }
        }

        /// <summary>
        /// Adding is idempotent, and removal is skipped when the flag is absent, so repeated calls
        /// in either direction are harmless.
        /// </summary>
        public void OpSpeicalEffect(eBattleSpecialType _Type, bool _Remove = false)
        {
            if (_Remove)
            {
                if(HaveSpeicalEffect(_Type))listSpeical.Remove(_Type);
            }
            else
            {
                if (!listSpeical.Contains(_Type)) listSpeical.Add(_Type);
            }
        }

        public bool HaveSpeicalEffect(eBattleSpecialType _Type)
        {
            return listSpeical.Contains(_Type);
        }

        public void SetNpc(TplNpc _Npc)
        {
            npc = _Npc;
        }

        /// <summary>
        /// Records the ids and reports them to the guide manager, then clears the hand, Pool and
        /// Giveup; WillRemove is kept. Each id is spawned as a CardModel, and a null result is
        /// skipped. The Pool is filled in id order with no shuffle, unlike the other overload.
        /// </summary>
        public void InitCard(List<int> _Ids, int _Level, float _Star)
        {
            MonoSingleton<QGuideManager>.Instance.SeeCards(_Ids);
            listCards = new List<int>();
            listCards.AddRange(_Ids);
            ClearCardInfo();
            cardsTemp.Clear();
            // Integer division: 10 ids at level 4 give 10*3/9 = 3 cards that may be flagged, and
            // level 1 gives 0.
            var haveLevelNum = GetHaveLevelNum(_Ids.Count, _Level);
            // Star values at or below 1 become 1; above 1 they are truncated, so 2.7 becomes 2.
            var starNum = 1 < _Star ? (int)_Star : 1;
            for (int i = 0; i < _Ids.Count; i++)
            {
                var card = (CardModel)Singleton<CardLoadMng>.Instance.SpawnCard(_Ids[i]);
                if (card != null)
                {
                    card.SetStar(starNum);
                    if (0 < haveLevelNum)
                    {
                        // Each card is flagged only on an even roll, so fewer than haveLevelNum
                        // cards can end up flagged; the remaining allowance is simply unused.
                        var ran = QTool.RangeInt(100);
                        if(ran%2 == 0)
                        {
                            card.SetHaveLevel(true);
                            haveLevelNum--;
                        }
                    }
                    cardsTemp.Add(card);
                }
            }

            EnqueueCard(eCardPoolType.Pool, cardsTemp);
        }

        /// <summary>
        /// Builds the pool from new CardModel instances constructed from the given cards, so
        /// changes made during battle do not reach the caller's objects. listCards and the guide
        /// manager are not updated here.
        /// </summary>
        public void InitCard(List<CardModel> _Cards)
        {
            ClearCardInfo();
            cardsTemp.Clear();
            CardModel card = null;
            for (int i = 0; i < _Cards.Count; i++)
            {
                card = new CardModel(_Cards[i]);
                cardsTemp.Add(card);
            }
            
            // The shuffled list returned by QTool.RandomSortList is stored back into the buffer,
            // and that order becomes the queue order.
            this.cardsTemp = QTool.RandomSortList(cardsTemp);
            EnqueueCard(eCardPoolType.Pool, cardsTemp);
        }

        private int GetHaveLevelNum(int _Num, int _Level)
        {
            return (_Num * (_Level - 1)) / 9;
        }

        /// <summary>
        /// Leaves the WillRemove queue untouched; only End clears all pools.
        /// </summary>
        private void ClearCardInfo()
        {
            ListHand.Clear();
            DicPool[eCardPoolType.Pool].Clear();
            DicPool[eCardPoolType.Giveup].Clear();
        }
        
    }

    public class ActionModel
    {
        public int side;
        public int status;
    }

    public class ActorInfo
    {
        public List<int> proChange;
        public List<CardModel> handCards;
        public List<Buff> buff;
    }

    /// <summary>
    /// Holds the attack side, playback callbacks and the result model. SetResoultInfo has to run
    /// before DelBack or GetAnimState, because both read model.
    /// </summary>
    public class ActorAttackInfo
    {
        public bool isLeft;
        public bool isLastAtk;
        public Action<DealPowerResoultModel, int, int> delAttack;
        public Action<DealPowerResoultModel> delBack;
        public DealPowerResoultModel model;

        public ActorAttackInfo(bool _IsLeft, Action<DealPowerResoultModel, int, int> _DelAttack, 
            Action<DealPowerResoultModel> _DelBack)
        {
            isLeft = _IsLeft;
            delAttack = _DelAttack;
            delBack = _DelBack;
        }

        public void SetResoultInfo(DealPowerResoultModel _Model)
        {
            model = _Model;
        }

        public void SetLastAtk()
        {
            isLastAtk = true;
        }

        public void DelBack()
        {
            delBack(model);
        }

        /// <summary>
        /// Uses the result's state, but on the last attack a hero with a non-empty lastattack
        /// string has its state replaced by QSpinePeopleCtr.TranInfo of that string.
        /// </summary>
        public eAnimState GetAnimState(TplHero _Hero)
        {
            var anim = model.state;
            if (isLastAtk && _Hero != null)
            {
                var changeState = _Hero.lastattack;
                if (!string.IsNullOrEmpty(changeState))
                {
                    anim = QSpinePeopleCtr.TranInfo(changeState);
                }
            }
            return anim;
        }
    }

    public class BattleEndModel
    {
        public int Level;
        public bool Boss;
        public int Gold; 
        public int Exp;
        public int EquipId;
        public int CurHp;
        public MapEventData MapData;

        public BattleEndModel(int _Level, bool _IsBoss)
        {
            Level = _Level;
            Boss = _IsBoss;
        }

        public BattleEndModel SetDrop(TplDrop _Drop)
        {
            // Unity's integer Random.Range excludes the max unless min equals max: min 10 and max
            // 20 give 10 to 19, and a boss doubles that to 20 to 38.
            Gold = UnityEngine.Random.Range(_Drop.minGold, _Drop.maxGold);
            if(Boss)Gold *= 2;
            Exp = _Drop.exp;
            return this;
        }

        public BattleEndModel SetInfo(MapEventData _MapData)
        {
            MapData = _MapData;
            return this;
        }

        public BattleEndModel SetHp(int _Hp)
        {
            CurHp = _Hp;
            return this;
        }
    }

}
