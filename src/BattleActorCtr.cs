/*
 * Runs one combatant in a card battle. It holds the actor's model and adds a spine animation
 * controller and a trigger controller to the same GameObject, then drives drawing, playing,
 * discarding and exhausting cards along with the hit-point, extra-hit-point, attack, defence and
 * lan math. Init must run first, and InitBattingStart must run before any card is animated,
 * because it supplies rootUICtr. A round runs StartRound, then card plays through PlayCard, then
 * EndRound, which discards unsaved hand cards, refills lan and draws the next hand. Most state
 * changes go out through TriggerInfo, which hands each event to the opposing actor with Self and
 * Other swapped before running this actor's buffs, hooks, skills and hand cards. Damage passes
 * through GetHurt, which applies CalculHurtInfo's multipliers, the lan shield and extra hit points
 * before CutHp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace JiangHu
{
    //负责【战斗单位】数据 表现处理
    public class BattleActorCtr : MonoBehaviour
    {
        #region 字段/属性
        /// <summary>
        /// Actor state assigned by Init and set to null by End. Nearly every member reads it
        /// without a null check, so calls before Init or after End throw NullReferenceException.
        /// </summary>
        protected BattleActorModel model = null;

        /// <summary>
        /// 父窗口控制
        /// </summary>
        private MapBattlingUICtr rootUICtr = null;
        /// <summary>
        /// 动画控制器
        /// </summary>
        private BACSpineCtr animCtr;
        /// <summary>
        /// 触发控制器
        /// </summary>
        private BACTriggerCtr triggerCtr;
        /// <summary>
        /// 范围内 出过的牌[play]
        /// </summary>
        private Dictionary<ePowerArea, List<int>> dicNormalPlayCards = null;
        /// <summary>
        /// 整个战斗中 打出的 特殊牌(即 攻击型的)统计
        /// </summary>
        private Dictionary<ePowerArea, List<int>> dicSpecialPlayCards = null;
        /// <summary>
        /// 上一次卡牌
        /// </summary>
        private JsonCardModel preCardModel = null;

        /// <summary>
        /// 保存的手牌
        /// </summary>
        private List<JsonCardModel> listSave = new List<JsonCardModel>();

        /// <summary>
        /// Read-only view of the model field: null before Init and again after End.
        /// </summary>
        public BattleActorModel Model
        {
            get
            {
                return this.model;
            }
        }
        #endregion
        #region public method
        /// <summary>
        /// Must run before any other member. It creates both controllers, initialises them, then
        /// builds the per-round (Cur) and whole-battle (All) play-record dictionaries that PlayCard
        /// writes and EndRound partly clears.
        /// </summary>
        public virtual void Init(BattleActorModel _Model)
        {
            this.model = _Model;
            // Both controllers are components on this GameObject, so destroying it in End also
            // destroys them.
            this.animCtr = this.gameObject.AddComponent<BACSpineCtr>();
            this.triggerCtr = this.gameObject.AddComponent<BACTriggerCtr>();
            this.animCtr.Init(this);
            // The trigger controller is told which side it serves through IsUser(), which the base
            // class answers false and subclasses may override.
            this.triggerCtr.Init(this.IsUser());
            // Normal plays record their template id here. Only this dictionary feeds GetPlayCards
            // and the play-count conditions, while IsAllType plays go to the special dictionary
            // instead. Both dictionaries keep Cur and All lists: Cur is emptied each EndRound and
            // All keeps growing for the whole battle.
            this.dicNormalPlayCards = new Dictionary<ePowerArea, List<int>>()
            {
                {ePowerArea.Cur,new List<int>() },
                {ePowerArea.All,new List<int>() }
            };
            this.dicSpecialPlayCards = new Dictionary<ePowerArea, List<int>>()
            {
                {ePowerArea.Cur,new List<int>() },
                {ePowerArea.All,new List<int>() }
            };
        }
        /// <summary>
        /// Passes the spine list to the animation controller and returns this, so the call can be
        /// chained right after Init.
        /// </summary>
        public BattleActorCtr SetAnim(List<QSpinePeopleCtr> _HeroCtrList)
        {
            this.animCtr.SetAnim(_HeroCtrList);
            return this;
        }
        /// <summary>
        /// 结束并销毁
        /// </summary>
        public virtual void End()
        {
            // Teardown order: both controllers end, then the model ends, and only then is the
            // model reference dropped and the GameObject destroyed. No other member may be called
            // afterwards, because model is null.
            this.animCtr.End();
            this.triggerCtr.End();
            this.model.End();
            this.model = null;
            UnityEngine.Object.DestroyObject(this.gameObject);
        }
        /// <summary>
        /// 攻击结束
        /// </summary>
        public void AttackEnd()
        {
            // While the EndRoundNow special effect is active the round ends through the
            // EndRoundNow hook instead of NormalAttackEnd. Both are empty virtuals here, so the
            // outcome depends on the subclass.
            if (this.HaveSpeicalEffect(eBattleSpecialType.EndRoundNow))
            {
                this.EndRoundNow();
            }
            else
            {
                this.NormalAttackEnd();
            }
        }

        public void Dead()
        {
            // Dead only forwards to the two controllers. The model and the card pools stay
            // untouched until End.
            this.animCtr.Dead();
            this.triggerCtr.Dead();
        }

        public void InitBattingStart(Transform _Parent,MapBattlingUICtr _RootUICtr)
        {
            // rootUICtr must be set here before any draw, because AddHandConCard and
            // DelCardByConCard call it for card animations without a null check.
            this.rootUICtr = _RootUICtr;
            this.transform.SetParent(_Parent);
            this.animCtr.BattlingStart();
            // Subclass hook that runs after the animation controller has entered its battling
            // state.
            this.InitBattingStartAdd();
        }
        public void BattingStart()
        {
            // Opening hand for the battle: InitHandCard first pulls effect-41 cards from the pool
            // and then draws the normal count.
            this.InitHandCard();
        }
        public void StartRound(bool _Clear)
        {
            // Extra HP is captured before RoundStart fires so the method can tell whether it fell
            // from positive to zero during this call, whether through triggers or the clear below.
            int _Con = this.GetExtraHp();

            this.TriggerInfo(eTimingType.RoundStart);
            if (_Clear)
            {
                // _Trigger is false so the ExtraHpZero timing fires only once, in the check just
                // below. Example: 5 extra HP with _Clear true drops to 0, so the pojia animation
                // plays and ExtraHpZero fires once. With 0 extra HP to start, neither happens.
                this.CutExtraHp(_Con, false);
            }
            if (0 < _Con && this.GetExtraHp() <= 0)
            {
                GetFirstOne().PlayBuff(eBuffType.pojia);
                this.TriggerInfo(eTimingType.ExtraHpZero);

            }
            // FanZhi entries held by the trigger controller are removed at the start of every
            // round of this actor.
            this.triggerCtr.RemoveFanZhi();
            // Makes this actor's transform the last child of its parent, so in UGUI it draws above
            // its siblings.
            transform.SetAsLastSibling();
            // The returned card list is ignored here; the call is made only for the hook's own
            // side effects.
            this.GuideUpdate();
        }
        public void EndRound(bool _IsExtraRound)
        {
            this.GetFirstOne().StopStunAnim();
            // EndRoundNow and NextNoUse last at most until the end of the round: both are removed
            // before the RoundEnd timing fires.
            this.OpSpeicalEffect(eBattleSpecialType.EndRoundNow, true);
            this.OpSpeicalEffect(eBattleSpecialType.NextNoUse, true);
            this.TriggerInfo(eTimingType.RoundEnd);

            // The Cur play lists and the per-round damage counters are reset after RoundEnd has
            // fired, so RoundEnd reactions can still read this round's values.
            this.dicNormalPlayCards[ePowerArea.Cur].Clear();
            this.dicSpecialPlayCards[ePowerArea.Cur].Clear();
            model.curRoundAttackDamage = 0;
            model.curRoundGetDamage = 0;
            // Refill rule: positive lan is set back to exactly MaxAp, while zero or negative lan
            // gets MaxAp added, so debt carries over. With MaxAp 3: lan 1 gets +2 to reach 3, lan
            // 5 gets -2 to reach 3 (clamped at zero), lan -1 gets +3 to reach 2. For the QiZong
            // faction this is applied to Mp, still using MaxAp.
            if (this.GetLan() <= 0)
            {
                this.OpLan(model.MaxAp, false);
            }
            else
            {
                this.OpLan(model.MaxAp - this.GetLan(), false);
            }
            // Cards to draw next equal addHandCount plus the buff and map-affix bonus, minus 2
            // after an extra round, and never below zero. Example: addHandCount 5, bonus 1, extra
            // round gives 5 + 1 - 2 = 4.
            int _Count = this.model.addHandCount + this.GetExtraCardNum();
            if (_IsExtraRound)
            {
                _Count -= 2;
            }
            if (_Count < 0)
            {
                _Count = 0;
            }
            //处理没有标记可存储的牌 放入弃牌堆
            List<JsonCardModel> _List = this.GetHandsCardByType(0);
            if (_List != null)
            {
                for (int i = 0; i < _List.Count; i++)
                {
                    JsonCardModel _Card = _List[i];
                    // Cards registered through EndRoundSaveHandCount stay in hand for the next
                    // round; every other card leaves the hand.
                    if (!this.listSave.Contains(_Card))
                    {
                        // BoningUp and xuWu cards are only removed from the hand and never reach
                        // the discard pile, so they leave the deck cycle. Trigger type 0 means no
                        // NoHandCard or RemoveCard timing fires for these removals.
                        bool _CanSave = !(_Card.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp) || _Card.HaveBattleEffect(BattleEffectModel.xuWu));
                        if (_CanSave)
                        {
                            this.MoveCardOnModel(eCardPoolType.Giveup, _Card);
                        }
                        this.DelCardByConCard(_Card, true, 0);
                    }
                }
            }
            
            // Every card waiting in the WillRemove pool is dequeued and dropped here, so exhausted
            // cards are gone for good after each round.
            this.RemoveCardOnModel(eCardPoolType.WillRemove, true);

            // Drawing happens after the old hand is cleared, so the MaxHandCard limit in
            // AddHandConCard does not send the new draws straight to the discard pile.
            this.AddHandCardAddGuide(_Count);

            //清理数据
            this.listSave.Clear();
            this.preCardModel = null;
        }

        protected void InitHandCard()
        {
            // Before the first normal draw, every draw-pile card with battle effect 41 is moved
            // into the hand without any trigger.
            this.AddHandCardByEffect(41);
            int _Count = this.model.addHandCount + this.GetExtraCardNum();
            this.AddHandCardAddGuide(_Count);
        }

        private void AddHandCardAddGuide(int _Count)
        {
            // If the guide hook returns card ids, exactly those cards are spawned into the hand
            // instead of drawing _Count cards. The base GuideUpdate returns null, so the normal
            // draw is the default.
            List<int> _Cards = this.GuideUpdate();
            if (_Cards != null && 0 < _Cards.Count)
            {
                this.FindHandCardByIds(_Cards, false);
            }
            else
            {
                this.AddHandCardByCount(_Count, false);
            }
        }
        public void EndRoundSaveHandCount(JsonCardModel _Card)
        {
            // The card survives the next EndRound discard. Duplicates are allowed, and the list is
            // emptied at the end of that EndRound.
            this.listSave.Add(_Card);
        }
        public void SetSpeicalEffect(eMapEventEffectType _Type)
        {
            this.model.SetSpeicalEffect(_Type);
        }
        /// <summary>
        /// Virtual so subclasses can react to special effects being added or removed; _Remove true
        /// removes the effect.
        /// </summary>
        public virtual void OpSpeicalEffect(eBattleSpecialType _Type, bool _Remove = false)
        {
            this.model.OpSpeicalEffect(_Type, _Remove);
        }
        public bool HaveSpeicalEffect(eBattleSpecialType _Type)
        {
            return this.model.HaveSpeicalEffect(_Type);
        }
        public virtual void ActorAttack(int _Value)
        {
            // Per-round dealt-damage counter; EndRound resets it to zero.
            this.model.curRoundAttackDamage += _Value;
        }
        /// <summary>
        /// 抽一张牌
        /// </summary>
        public JsonCardModel AddHandCard(bool _Trigger = true)
        {
            // An empty draw pile is refilled from the discard pile before dequeuing. A null
            // result, or a dequeued card with a negative tid, yields null; that dequeued card is
            // not put back anywhere here. _Trigger false maps to state 0, so no AddHandCard timing
            // fires. If the hand is full, the card goes to the discard pile but is still returned.
            this.ChechPoolZero();
            JsonCardModel _Card = this.model.DequeueCard(eCardPoolType.Pool);
            if (_Card != null && 0 <= _Card.GetTid())
            {
                _Card = this.AddHandConCard(_Card, _Trigger ? 1 : 0);
            }
            else
            {
                _Card = null;
            }
            return _Card;
        }
        /// <summary>
        /// 抽N张牌
        /// </summary>
        /// <param name="_Count"></param>
        public List<JsonCardModel> AddHandCardByCount(int _Count, bool _Trigger = true)
        {
            // The result can be shorter than _Count when a draw yields null, and a _Count of zero
            // or less draws nothing. Overflow cards sent to the discard pile are still listed,
            // because AddHandConCard returns them.
            List<JsonCardModel> _Return = new List<JsonCardModel>();
            JsonCardModel _Card = null;
            for (int i = 0; i < _Count; i++)
            {
                _Card = this.AddHandCard(_Trigger);
                if (_Card != null)
                {
                    _Return.Add(_Card);
                }
            }
            return _Return;
        }
        public List<JsonCardModel> AddHandCardByType(int _Type, int _Count)
        {
            List<JsonCardModel> _Return = new List<JsonCardModel>();
            // While IsRemoveType is active, only type-0 requests are served; every other type
            // returns an empty list.
            if (0 != _Type && this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType))
            {
                return _Return;
            }
            for (int i = 0; i < _Count; i++)
            {
                // A miss causes one refill of the draw pile from the discard pile and one more
                // lookup. A second miss skips this iteration, so fewer than _Count cards may be
                // returned. Each card found is added to the result whatever AddHandConCard
                // returns, and always with the AddHandCard trigger.
                JsonCardModel _Card = this.model.GetOneHandCardByType(_Type);
                if (_Card == null)
                {
                    this.MoveCardFromGiveupToPool();
                    _Card = this.model.GetOneHandCardByType(_Type);
                }
                if (_Card != null)
                {
                    this.AddHandConCard(_Card, 1);
                    _Return.Add(_Card);
                }
            }
            return _Return;
        }
        public List<JsonCardModel> AddHandCardById(int _CardId, int _Count)
        {
            List<JsonCardModel> _Return = new List<JsonCardModel>();
            for (int i = 0; i < _Count; i++)
            {
                // Same refill-and-retry pattern as AddHandCardByType, matched on template id and
                // without the IsRemoveType restriction.
                JsonCardModel _Card = this.model.GetOneHandCardById(_CardId);
                if (_Card == null)
                {
                    this.MoveCardFromGiveupToPool();
                    _Card = this.model.GetOneHandCardById(_CardId);
                }
                if (_Card != null)
                {
                    this.AddHandConCard(_Card, 1);
                    _Return.Add(_Card);
                }
            }
            return _Return;
        }
        /// <summary>
        /// 从牌堆 拉具有指定effecct的牌
        /// </summary>
        /// <param name="_Effect"></param>
        public void AddHandCardByEffect(int _Effect)
        {
            // The loop condition reads _PoolCard.Count, so it ends only as DequeueCard empties
            // that same queue. Matching cards go to the hand with state 0, so no trigger fires.
            // Non-matching cards are held in order and then enqueued back into the now-empty pool,
            // which keeps their relative order.
            Queue<JsonCardModel> _PoolCard = this.model.GetPoolCard(eCardPoolType.Pool);
            Queue<JsonCardModel> _ListTrig = new Queue<JsonCardModel>();
            while (0 < _PoolCard.Count)
            {
                JsonCardModel _Card = this.model.DequeueCard(eCardPoolType.Pool);
                if (_Card.HaveBattleEffect(_Effect))
                {
                    this.AddHandConCard(_Card, 0);
                }
                else
                {
                    _ListTrig.Enqueue(_Card);
                }
            }
            while (0 < _ListTrig.Count)
            {
                JsonCardModel _Card = _ListTrig.Dequeue();
                this.MoveCardOnModel(eCardPoolType.Pool, _Card);
            }
        }
        /// <summary>
        /// 给角色，添加多张手牌
        /// </summary>
        public List<JsonCardModel> FindHandCardByIds(List<int> _Cards, bool _BoingUp)
        {
            // Creates new card instances by template id instead of taking them from a pool. Each
            // is flagged BoningUp when _BoingUp is true, otherwise HaveUsed, and is added with
            // state 2, which fires FindOneCard. A negative id adds null to the result list.
            List<JsonCardModel> _Return = new List<JsonCardModel>();
            JsonCardModel _Card = null;
            if (_Cards != null)
            {
                for (int i = 0; i < _Cards.Count; i++)
                {
                    //这里是打包返回卡 默认可保留
                    _Card = this.FindConCardById(_Cards[i], _BoingUp ? eCardSpeicalType.BoningUp : eCardSpeicalType.HaveUsed);
                    _Return.Add(_Card);
                }
            }

            return _Return;
        }

        public List<JsonCardModel> FindHandCardById(int _CardId, int _Count)
        {
            // Builds a list with _Count copies of the id. All the spawned cards are BoningUp, so
            // EndRound never sends them to the discard pile and PlayCard removes them after use.
            List<int> _Cards = new List<int>();
            for (int i = 0; i < _Count; i++)
            {
                _Cards.Add(_CardId);
            }
            var _HandList = this.FindHandCardByIds(_Cards, true);

            return _HandList;
        }
        public JsonCardModel FindOneCardByType(int _Type, eCardSpeicalType _SpecialType = eCardSpeicalType.None)
        {
            // Draws a random template id of the given type. Without a special type the card only
            // gets BoningUp; otherwise it gets BoningUp plus that special type.
            int _Tid = Singleton<CardLoadMng>.Instance.SpawnCardRangeByType(_Type);
            JsonCardModel _Return = null;
            if (_SpecialType == eCardSpeicalType.None)
            {
                _Return = this.FindConCardById(_Tid, eCardSpeicalType.BoningUp);
            }
            else
            {
                _Return = this.FindConCardByIdMoreSpecial(_Tid, new List<eCardSpeicalType>() { eCardSpeicalType.BoningUp, _SpecialType });
            }
            return _Return;
        }
        public JsonCardModel FindConCardById(int _Tid, eCardSpeicalType _Special)
        {
            //卡牌图鉴解锁
            MonoSingleton<QGuideManager>.Instance.SeeCard(_Tid);
            CardModel _Card = null;
            // Only non-negative ids spawn a card; otherwise null is returned. The special effect
            // is set before AddHandConCard so FindOneCard reactions already see it.
            if (0 <= _Tid)
            {
                _Card = Singleton<CardLoadMng>.Instance.SpawnCard(_Tid);
                _Card.OpBattlingSpeicalEffect(_Special);
                this.AddHandConCard(_Card, 2);
                return _Card;
            }
            return _Card;
        }
        JsonCardModel FindConCardByIdMoreSpecial(int _Tid, List<eCardSpeicalType> _List)
        {
            //卡牌图鉴解锁
            MonoSingleton<QGuideManager>.Instance.SeeCard(_Tid);
            CardModel _Card = null;
            // Only a tid of exactly -1 is rejected. Each listed special effect is applied before
            // the card enters the hand.
            if (_Tid != -1)
            {
                _Card = Singleton<CardLoadMng>.Instance.SpawnCard(_Tid);
                for (int i = 0; i < _List.Count; i++)
                {
                    _Card.OpBattlingSpeicalEffect(_List[i]);
                }
                this.AddHandConCard(_Card, 2);
                return _Card;
            }
            return _Card;
        }
        public JsonCardModel FindOneCardRange()
        {
            // A random template of any type, spawned as a BoningUp card.
            int _Tid = Singleton<CardLoadMng>.Instance.SpawnCardRange();
            return this.FindConCardById(_Tid, eCardSpeicalType.BoningUp);
        }
        public void DelAllHandCard()
        {
            // Works on a copy because DelCardByConCard removes from the live hand. Trigger type 3
            // fires RemoveCard for every card and NoHandCard once the hand is empty. The cards are
            // not moved into any pool, so they leave the battle.
            List<JsonCardModel> _HandList = new List<JsonCardModel>(this.model.ListHand);
            for (int i = 0; i < _HandList.Count; i++)
            {
                this.DelCardByConCard(_HandList[i], true, 3);
            }
        }
        /// <summary>
        /// 随机删去手里除某牌外的一张牌
        /// </summary>
        public void RemoveHandCardRangeExcept(JsonCardModel _Card)
        {
            // The excluded card is taken out of a copy of the hand, and one of the rest is picked
            // at random. If nothing else is in hand nothing happens, and the chosen card is
            // removed with trigger type 3 without entering any pool.
            List<JsonCardModel> _HandList = new List<JsonCardModel>(this.model.ListHand);
            if (_Card != null && _HandList.Contains(_Card))
            {
                _HandList.Remove(_Card);
            }
            if (0 < _HandList.Count)
            {
                int _SelectIndex = QTool.RangeInt(_HandList.Count);
                JsonCardModel _SpiCard = _HandList[_SelectIndex];
                this.DelCardByConCard(_SpiCard, true, 3);
            }
        }
        /// <summary>
        /// 当前角色丢弃手牌
        /// </summary>
        public void GiveUpCard(bool _NeedSelect, int _Count)
        {
            // With _NeedSelect, the choice goes to the battle manager's selection flow and _Count
            // is not used here. Otherwise _Count random cards are discarded, and each attempt made
            // on an empty hand only logs an error.
            if (_NeedSelect)
            {
                MonoSingleton<DreamBattleMng>.Instance.PlayerStartSelectCard(eSelectCardType.GiveUp);
            }
            else
            {
                for (int i = 0; i < _Count; i++)
                {
                    this.RangeGiveUpCard();
                }
            }
        }
        private void RangeGiveUpCard()
        {
            int _CurCardCount = this.model.ListHand.Count;
            if (0 < _CurCardCount)
            {
                // Picks a random hand card and discards it with the default triggers and
                // animation.
                JsonCardModel _Spi = this.model.GetHandCardRange();
                this.GiveUpCard(_Spi);
            }
            else
            {
                Debug.LogError("手牌中没有牌，无法丢弃");
            }
        }

        public void GiveUpCard(JsonCardModel _CardModel, bool _TriggerGiveUp = true, bool _UIAnim = true)
        {
            // Revolt powers resolve first, while the card is still in hand. Then the GiveupCard
            // timing fires, the card enters the discard pile and leaves the hand with trigger type
            // 1, which fires NoHandCard if the hand is now empty. The card-count display refreshed
            // afterwards is always the left user UI, whichever actor discards.
            this.DealCardRevolt(_CardModel);
            if (_TriggerGiveUp)
            {
                this.TriggerInfo(eTimingType.GiveupCard, eActorType.Self, _CardModel);
            }
            this.MoveCardOnModel(eCardPoolType.Giveup, _CardModel);
            this.DelCardByConCard(_CardModel, _UIAnim, 1);
            MonoSingleton<DreamBattleMng>.Instance.UICtr.leftUserUICtr.UpdateCardNumInfo();
        }
        public void GiveUpCard(BattleCardUICtr _UICtr, bool _TriggerGiveUp = true)
        {
            // Convenience overload that discards the card bound to a UI control, with the default
            // UI animation.
            this.GiveUpCard(_UICtr.Card, _TriggerGiveUp);
        }
        /// <summary>
        /// 添加手牌
        /// </summary>
        /// <param name="_CardModel"></param>
        /// <returns></returns>
        public JsonCardModel AddHandConCard(JsonCardModel _CardModel, int _State = 1)
        {
            // State 0 adds silently, 1 fires AddHandCard and 2 fires FindOneCard. With the hand at
            // MaxHandCard, the card goes to the discard pile with no trigger or animation and is
            // still returned. A null card returns null.
            if (_CardModel != null)
            {
                if (BattleActorModel.MaxHandCard <= this.GetListHandCount())
                {
                    this.MoveCardOnModel(eCardPoolType.Giveup, _CardModel);
                }
                else
                {
                    this.model.AddHandCard(_CardModel);
                    // While EndRoundNow is active the card still enters the model's hand, but
                    // there is no animation or trigger and null is returned to the caller.
                    if (this.HaveSpeicalEffect(eBattleSpecialType.EndRoundNow) == false)
                    {
                        this.rootUICtr.AddCardAnim(this, _CardModel);
                        if (_State == 1)
                        {
                            this.TriggerInfo(eTimingType.AddHandCard, eActorType.Self, _CardModel);
                        }
                        else if (_State == 2)
                        {
                            this.TriggerInfo(eTimingType.FindOneCard, eActorType.Self, _CardModel);
                        }

                        // EnterQiPaiDui is checked after the add triggers have run, so reactions
                        // see the card in hand before it moves to the discard pile, which may also
                        // fire NoHandCard.
                        if (_CardModel.HaveBattlingSpeicalEffect(eCardSpeicalType.EnterQiPaiDui))
                        {
                            this.MoveCardOnModel(eCardPoolType.Giveup, _CardModel);
                            this.DelCardByConCard(_CardModel, true, 1);
                        }
                    }
                    else
                    {
                        _CardModel = null;
                    }
                }
            }
            return _CardModel;
        }
        /// <summary>
        /// 检测抽牌堆数量是否为0
        /// </summary>
        private void ChechPoolZero()
        {
            // Refills only when the draw pile is empty.
            int _Count = this.model.GetPoolCardCount(eCardPoolType.Pool);
            if (_Count < 1)
            {
                this.MoveCardFromGiveupToPool();
            }
        }
        /// <summary>
        /// 丢弃=》抽牌堆
        /// </summary>
        private void MoveCardFromGiveupToPool()
        {
            // A Shuffle timing fires only when the discard pile has cards and the guide hook
            // allows shuffling. CardFromTo is called in every case, with that flag passed through.
            bool _Move = this.GetNeedShuffle();
            if (this.GetPoolCardCount(eCardPoolType.Giveup) > 0 && _Move)
            {
                this.TriggerInfo(eTimingType.Shuffle, eActorType.Self);
            }
            this.model.CardFromTo(eCardPoolType.Giveup, eCardPoolType.Pool, _Move);
        }

        public void DelCardByConCard(JsonCardModel _Card, bool _UIAnim, int _TriggerType)
        {
            // Trigger types: 0 fires nothing, 1 fires NoHandCard when the hand ends up empty, 2
            // fires RemoveCard, and 3 fires both. Types 2 and 3 also tell the UI animation that
            // this is a removal. The method never moves the card into a pool; callers do that
            // themselves.
            if (_Card == null)
            {
                return;
            }
            if (this.GetListHand().Contains(_Card))
            {
                this.GetListHand().Remove(_Card);
            }
            // Example: PlayCard passes 3 when the result is marked for removal, so playing the
            // last hand card that is exhausted fires both NoHandCard and RemoveCard.
            bool _RemoveType = _TriggerType == 2 || _TriggerType == 3;
            if (_UIAnim)
            {
                this.rootUICtr.GiveupCardAnim(this, _Card.GetCardUICtr(), _RemoveType);
            }

            int _HandCount = this.GetListHandCount();
            if (_HandCount <= 0)
            {
                if (_TriggerType == 1 || _TriggerType == 3)
                {
                    this.TriggerInfo(eTimingType.NoHandCard);
                }
            }
            if (_RemoveType)
            {
                this.TriggerInfo(eTimingType.RemoveCard);
            }
        }

        public int GetAtk(bool _HaveBuff, bool _Calcul = true)
        {
            // Without _HaveBuff the raw model Atk is returned. With it, the value from buff type
            // 18 is added, and any total below 1 becomes 0.
            int _Return = this.Model.Atk;
            if (_HaveBuff)
            {
                _Return += QTool.FloatFloor(this.GetBuffNowValue(18, _Calcul));
                if (_Return < 1)
                {
                    _Return = 0;
                }
            }
            return _Return;
        }
        public int GetDef()
        {
            return this.model.Def;
        }
        public void OpDef(int _Value)
        {
            // A zero change returns early; otherwise defence is clamped so it never drops below
            // zero.
            if (_Value == 0)
            {
                return;
            }
            this.model.Def += _Value;
            if (model.Def < 0)
            {
                model.Def = 0;
            }
        }
        public void OpAtk(int _Value)
        {
            // Same rule as OpDef: zero is ignored and attack never drops below zero.
            if (_Value == 0)
            {
                return;
            }
            this.model.Atk += _Value;
            if (model.Atk < 0)
            {
                model.Atk = 0;
            }
        }
        public int GetLan()
        {
            // Lan is Mp for the QiZong faction and CurAp for every other faction; OpLan routes the
            // same way, so reads and writes stay on the same field.
            if (this.GetIsMpFaction())
            {
                return model.Mp;
            }
            return model.CurAp;
        }
        public void OpLan(int _Value, bool _CanLessZero = false)
        {
            // _CanLessZero lets the value go negative; PlayCard uses that to charge the card cost,
            // and EndRound later carries the debt into the refill.
            if (this.GetIsMpFaction())
            {
                this.OpMp(_Value, _CanLessZero);
            }
            else
            {
                this.OpCurAp(_Value, _CanLessZero);
            }
        }
        /// <summary>
        /// Adds the change and clamps at zero unless negatives are allowed. Any positive change
        /// fires AddAp and then AddMp with the same amount, while decreases fire nothing.
        /// </summary>
        private void OpCurAp(int _Value, bool _CanLessZero)
        {
            if (_Value == 0)
            {
                return;
            }
            this.model.CurAp += _Value;
            if (this.model.CurAp < 0 && !_CanLessZero)
            {
                this.model.CurAp = 0;
            }
            if (0 < _Value)
            {
                this.TriggerInfo(eTimingType.AddAp, eActorType.Self, _Value);
                TriggerInfo(eTimingType.AddMp, eActorType.Self, _Value);
            }
        }

        private void OpMp(int _Value, bool _CanLessZero)
        {
            if (_Value == 0)
            {
                return;
            }
            // Mirror of OpCurAp for Mp; a positive change fires AddMp and then AddAp.
            this.model.Mp += _Value;
            if (this.model.Mp < 0 && !_CanLessZero)
            {
                this.model.Mp = 0;
            }
            if (0 < _Value)
            {
                this.TriggerInfo(eTimingType.AddMp, eActorType.Self, _Value);
                TriggerInfo(eTimingType.AddAp, eActorType.Self, _Value);
            }
        }

        private void CutHp(eHurtType _Type, int _Hp)
        {
            // A negative amount is logged and its sign flipped, so this method always lowers HP.
            // The damage also counts toward curRoundGetDamage, the CutHpTrigger hook runs, and
            // TriggerBeforeDead runs once HP is at or below zero.
            if (_Hp < 0)
            {
                Debug.LogError("减玩家气血，传个负数参数进来");
                _Hp = -_Hp;
            }
            this.OpCurHp(-_Hp);
            this.model.curRoundGetDamage += _Hp;
            this.CutHpTrigger();
            if (this.GetCurHp() <= 0)
            {
                this.TriggerBeforeDead();
            }
        }
        public int GetCurHp()
        {
            return model.CurHp;
        }
        public int GetExtraHp()
        {
            return model.ExtraHp;
        }
        /// <summary>
        /// _Set replaces the value, otherwise the change is added; in both modes the result is
        /// clamped at zero.
        /// </summary>
        private void OpExtraHp(int _Extra, bool _Set = false)
        {
            if (_Set)
            {
                model.ExtraHp = _Extra;
            }
            else
            {
                model.ExtraHp += _Extra;
            }
            if (GetExtraHp() < 0)
            {
                model.ExtraHp = 0;
            }
        }
        /// <summary>
        /// With _Trigger set, ExtraHpZero fires whenever the result is zero, even when extra HP was
        /// already zero before this call. Example: 3 extra HP cut by 5 is clamped to 0 and fires
        /// once.
        /// </summary>
        public void CutExtraHp(int _Hp, bool _Trigger)
        {
            this.OpExtraHp(-_Hp);
            if (_Trigger)
            {
                if (this.GetExtraHp() <= 0)
                {
                    this.TriggerInfo(eTimingType.ExtraHpZero);
                }
            }
        }
        /// <summary>
        /// Only the lower bound of zero is enforced here; no MaxHp cap is applied.
        /// </summary>
        private void OpCurHp(int _Hp, bool _Set = false)
        {
            if (_Set)
            {
                model.CurHp = _Hp;
            }
            else
            {
                model.CurHp += _Hp;
            }
            if (  model.CurHp < 0)
            {
                model.CurHp = 0;
            }
        }
        /// <summary>
        /// The ExtraOpCurHp hook may change the amount before it is applied, and the returned value
        /// is the changed one. A negative amount lowers HP directly, bypassing CutHp, so the damage
        /// counter, CutHpTrigger and TriggerBeforeDead do not run. The AddHp trigger and the HUD
        /// are used only for positive results.
        /// </summary>
        public int AddCurHp(int _Value, bool _Trigger = true, bool _ShowHud = false)
        {
            if (_Value == 0)
            {
                return 0;
            }
            _Value = this.ExtraOpCurHp(_Value);
            OpCurHp(_Value);
            if (0 < _Value)
            {
                if (_Trigger)
                {
                    this.TriggerInfo(eTimingType.AddHp, eActorType.Self, _Value);
                }
                if (_ShowHud)
                {
                    this.ShowHudInfo(eBattleResoultType.Hp, _Value, false);
                }

            }
            return _Value;
        }
        public int AddExtraHp(int _Value, bool _Trigger = true)
        {
            if (_Value == 0)
            {
                return 0;
            }
            // After the hook adjusts the amount, a positive result always shows the extra-HP HUD
            // and the hujia animation, even when _Trigger is false; only the AddExtraHp timing
            // depends on _Trigger.
            _Value = this.ExtraOpExtraHp(_Value);
            OpExtraHp(_Value);
            if (0 < _Value)
            {
                if (_Trigger)
                {
                    TriggerInfo(eTimingType.AddExtraHp, eActorType.Self, _Value);
                }
                ShowHudInfo(eBattleResoultType.OpExtraHp, _Value, false);
                GetFirstOne().PlayBuff(eBuffType.hujia);
            }
            return _Value;
        }
        public void OpCardExtraCount(int _Type, int _Value)
        {
            this.model.OpCardExtraCount(_Type, _Value);
        }
        public int GetHandTypeCardCount(int _Type)
        {
            // Counts hand cards of the type, plus the model's extra count for that type. Example:
            // 2 matching cards and an extra count of 1 gives 3. While IsRemoveType is active,
            // every non-zero type reports 0.
            int _Return = 0;
            for (int i = 0; i < this.GetListHandCount(); i++)
            {
                JsonCardModel _Card = this.GetListHand()[i];
                if (_Card.IsBelongType(_Type))
                {
                    _Return += 1;
                }
            }
            _Return += model.GetCardExtraCoun(_Type);
            if (this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType) && _Type != 0)
            {
                _Return = 0;
            }
            return _Return;
        }

        public List<JsonCardModel> GetListHand()
        {
            return this.model.ListHand;
        }
        /// <summary>
        /// No bounds check: an index outside the hand throws ArgumentOutOfRangeException from the
        /// List indexer.
        /// </summary>
        public JsonCardModel GetHandCardByIndex(int _Index)
        {
            List<JsonCardModel> _List = this.GetListHand();
            if (_List != null)
            {
                return _List[_Index];
            }
            return null;
        }
        public int GetListHandCount()
        {
            if (this.GetListHand() != null)
            {
                return this.GetListHand().Count;
            }
            return 0;
        }

        /// <summary>
        /// Returns null for an empty hand but an empty list when nothing matches, so callers must
        /// handle both. While IsRemoveType is active, only type 0 can match.
        /// </summary>
        public List<JsonCardModel> GetHandsCardByType(int _Type)
        {
            int _ListCount = this.GetListHandCount();
            if (_ListCount < 1)
            {
                return null;
            }

            List<JsonCardModel> _Cards = new List<JsonCardModel>();

            //判断攻击状态
            bool _IsRemoveType = this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);

            //判断类型匹配
            for (int i = 0; i < _ListCount; i++)
            {
                JsonCardModel _Card = this.GetListHand()[i];

                if (!_IsRemoveType || (_IsRemoveType && _Type == 0))
                {
                    if (_Card.IsBelongType(_Type))
                    {
                        _Cards.Add(_Card);
                    }
                }
            }
            return _Cards;
        }
        /// <summary>
        /// Same null-versus-empty contract as GetHandsCardByType, with the match made on template
        /// id.
        /// </summary>
        public List<JsonCardModel> GetHandsCardById(int _Id)
        {
            int _ListCount = this.GetListHandCount();
            if (_ListCount < 1)
            {
                return null;
            }

            List<JsonCardModel> _Cards = new List<JsonCardModel>();

            //判断类型匹配
            for (int i = 0; i < _ListCount; i++)
            {
                JsonCardModel _Card = this.GetListHand()[i];
                if (_Card.GetTid() == _Id)
                {
                    _Cards.Add(_Card);
                }

            }
            return _Cards;
        }
        public Vector3 GetFirstPos(Space _Space = Space.Self)
        {
            return this.animCtr.GetFirstPos(_Space);
        }

        public int GetPoolCardCount(eCardPoolType _PoolType)
        {
            int _Return = this.model.GetPoolCardCount(_PoolType);
            return _Return;
        }
        /// <summary>
        /// Returns a snapshot via ToList, so changing the list does not change the model's pool.
        /// </summary>
        public List<JsonCardModel> GetPoolCard(eCardPoolType _Type)
        {
            List<JsonCardModel> _Return = this.model.DicPool[_Type].ToList<JsonCardModel>();
            return _Return;
        }
        #region 表现相关
        public QSpinePeopleCtr GetFirstOne()
        {
            return this.animCtr.GetFirstOne();
        }

        public QSpinePeopleCtr GetPeopleByIndex(int _Index)
        {
            return this.animCtr.GetPeopleByIndex(_Index);
        }
        /// <summary>
        /// 获得增伤数值
        /// </summary>
        public float GetDicEasyInfo(eHurtType _Type, bool _IsCal)
        {
            // Damage-increase sources are type-4 buffs, summed per hurt type. For the user side,
            // map affix 17 becomes the All entry only when no buff already supplies an All value;
            // it is not added on top of one.
            Dictionary<eHurtType, float> _Dic = this.GetTypeChange(4, _IsCal);
            if (this.IsUser())
            {
                float _MapValue = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(17);
                if (0 < _MapValue && !_Dic.ContainsKey(eHurtType.All))
                {
                    _Dic.Add(eHurtType.All, _MapValue);
                }
            }
            float _Return = GetInfo(_Dic, _Type);
            return _Return;
        }
        /// <summary>
        /// 获得减伤数值
        /// </summary>
        public float GetDicDiffInfo(eHurtType _Type, bool _IsCal)
        {
            // Damage-reduction sources are type-6 buffs. For the non-user side, the value of map
            // affix 5 is added to both the All and the YuanSu entries, creating them at 0 when
            // absent.
            Dictionary<eHurtType, float> _Dic = this.GetTypeChange(6, _IsCal);
            if (!this.IsUser())
            {
                float _MapValue = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(5);
                if (0 < _MapValue)
                {
                    if (!_Dic.ContainsKey(eHurtType.All))
                    {
                        _Dic.Add(eHurtType.All, 0);
                    }
                    _Dic[eHurtType.All] += _MapValue;
                }
                _MapValue = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(5);
                if (0 < _MapValue)
                {
                    if (!_Dic.ContainsKey(eHurtType.YuanSu))
                    {
                        _Dic.Add(eHurtType.YuanSu, 0);
                    }
                    _Dic[eHurtType.YuanSu] += _MapValue;
                }
            }
            return GetInfo(_Dic, _Type);
        }
        /// <summary>
        /// 获得改变伤害类型的值
        /// </summary>
        /// <param name="_BuffType"></param>
        /// <param name="_IsCal"></param>
        private Dictionary<eHurtType, float> GetTypeChange(int _BuffType, bool _IsCal)
        {
            // Buffs that share a hurt type are summed into one entry, so two +0.2 fire buffs give
            // Fire = 0.4.
            List<Buff> _ListBuff = this.GetBuffs(_BuffType);
            Dictionary<eHurtType, float> _Dic = new Dictionary<eHurtType, float>();
            for (int i = 0; i < _ListBuff.Count; i++)
            {
                Buff _Buff = _ListBuff[i];
                var _Hurt = _Buff.GetChangeHurtType();
                float _Value = _Buff.GetNowValue(_IsCal);
                if (!_Dic.ContainsKey(_Hurt))
                {
                    _Dic.Add(_Hurt, 0);
                }
                _Dic[_Hurt] += _Value;
            }
            return _Dic;
        }
        /// <summary>
        /// 增伤类Buff使用
        /// </summary>
        private float GetInfo(Dictionary<eHurtType, float> _Dic, eHurtType _Type)
        {
            // Only positive entries count. The result is the requested type's entry, plus YuanSu
            // when the type is Fire, Ice or Drug, plus All. Example: Fire 0.2, YuanSu 0.1, All 0.3
            // gives 0.6 for Fire and 0.3 for Ptr.
            float _Return = 0;
            if (_Dic.ContainsKey(_Type))
            {
                if (0 < _Dic[_Type])
                {
                    _Return = _Dic[_Type];
                }
            }
            if (_Dic.ContainsKey(eHurtType.YuanSu))
            {
                if (0 < _Dic[eHurtType.YuanSu])
                {
                    if (_Type == eHurtType.Fire || _Type == eHurtType.Ice || _Type == eHurtType.Drug)
                    {
                        _Return += _Dic[eHurtType.YuanSu];
                    }
                }
            }
            if (_Dic.ContainsKey(eHurtType.All))
            {
                if (0 < _Dic[eHurtType.All])
                {
                    _Return += _Dic[eHurtType.All];
                }
            }
            return _Return;
        }
        private int GetExtraCardNum()
        {
            // Bonus draws are xingyun minus jiyun, plus map affix 9 on the non-user side. The
            // result can be negative; EndRound clamps the draw count at zero, and a negative count
            // draws nothing in AddHandCardByCount.
            int _Return = QTool.FloatFloor(this.GetBuffNowValue((int)eBuffType.xingyun, false));
            _Return -= QTool.FloatFloor(this.GetBuffNowValue((int)eBuffType.jiyun, false));

            if (false == this.IsUser())
            {
                _Return += (int)MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(9);
            }
            return _Return;
        }

        public int GetHurtByConDamage(eHurtType _Type, int _Damage)
        {
            int _Return = 0;
            int _CutExtraNum = 0;
            // Direct damage with isCalcul true and no result model: GetHurt rolls no dodge, spends
            // no lan, and the GetDamage timing still fires. The return value is the amount soaked
            // by extra HP, not the HP lost.
            _Return = this.GetHurt(new AttackInfo(_Type, _Damage, true), out _CutExtraNum, null);
            if (0 < _Return)
            {
                this.ShowHudInfo(eBattleResoultType.Hp, -_Return);
            }
            else
            {
                // When no HP was lost, a fresh CheckDodge roll picks the HUD; a successful roll
                // also spends huankai and increases dodgeCount.
                this.ShowHudInfo(eBattleResoultType.Dodge, this.CheckDodge() ? 1 : 0);
            }
            return _CutExtraNum;
        }

        public int GetHurt(eHurtType _Type, int _Damage, out int _CutExtraNum, DealPowerResoultModel returnResoultModel)
        {
            // Public entry point that builds the AttackInfo with isCalcul false and delegates to
            // the private GetHurt.
            return this.GetHurt(new AttackInfo(_Type, _Damage, false), out _CutExtraNum, returnResoultModel);
        }
        private int GetHurt(AttackInfo _Info, out int _CutExtraNum, DealPowerResoultModel returnResoultModel)
        {
            int _Return = 0;
            _CutExtraNum = 0;
            // Zero or negative damage returns 0 and leaves _CutExtraNum at 0, before any buff is
            // read.
            if (_Info.damage <= 0)
            {
                return 0;
            }
            //闪避
            bool _Dodge = returnResoultModel != null && returnResoultModel.GetDodge();
            if (!_Dodge)
            {
                //处理减伤加伤
                _Info = this.CalculHurtInfo(_Info, returnResoultModel);
                //蓝=》抵挡伤害，并反弹给攻击者
                if (returnResoultModel != null && 0 < _Info.mpDun)
                {
                    this.OpLan(-_Info.mp);
                    float _MpDunOut = this.model.GetMpDunOu();
                    if (0 < _MpDunOut)
                    {
                        int _BackDamage = _Info.mpDun;
                        _BackDamage = QTool.FloatCelling(_MpDunOut * _BackDamage);
                        returnResoultModel.attacker.GetHurtByConDamage(_Info.type, _BackDamage);
                    }
                }
                // When the hit comes from a played card, the GetDamage timing is skipped here;
                // PlayCard fires it once on the target with the total damage.
                _Info.isPlayCard = returnResoultModel != null && returnResoultModel.isPlayCard;
                if (_Info.damage <= 0)
                {
                    _Return = 0;
                }
                else
                {
                    // Ptr damage skips extra HP entirely and goes straight to HP.
                    if (_Info.type == eHurtType.Ptr)
                    {
                        _Return = _Info.damage;
                    }
                    else
                    {
                        // Extra HP soaks damage first. Example: 10 damage against 4 extra HP cuts
                        // it to 0 (ExtraHpZero fires and pojia plays), soaks 4 and removes 6 HP.
                        // Example: 3 damage against 4 extra HP leaves 1, soaks 3 and removes 0 HP.
                        int _MaxHurt = _Info.damage - this.GetExtraHp();
                        if (0 < this.GetExtraHp())
                        {
                            int _ExtraCut = Math.Min(_Info.damage, this.GetExtraHp());
                            this.CutExtraHp(_ExtraCut, true);
                            ShowHudInfo(eBattleResoultType.OpExtraHp, -_ExtraCut, false);
                            if (this.GetExtraHp() <= 0)
                            {
                                GetFirstOne().PlayBuff(eBuffType.pojia);
                            }
                        }
                        if (0 < _MaxHurt)
                        {
                            _CutExtraNum = _Info.damage - _MaxHurt;
                            _Return = _MaxHurt;
                        }
                        else
                        {
                            _CutExtraNum = _Info.damage;
                            _Return = 0;
                        }
                    }
                    if (0 < _Return)
                    {
                        // HP loss goes through CutHp, so the damage counter, the hook and the
                        // death check all run before any GetDamage reaction.
                        this.CutHp(_Info.type, _Return);
                        if (!_Info.isPlayCard)
                        {
                            this.TriggerInfo(eTimingType.GetDamage, eActorType.Self, new AttackInfo(_Info.type, _Return, true));
                        }
                        if (returnResoultModel != null)
                        {
                            returnResoultModel.SetGetDamageInfo(_Info.type, _Return);
                        }
                    }
                }
            }
            else
            {
                _Return = 0;
                _CutExtraNum = 0;
            }
            return _Return;
        }
        /// <summary>
        /// 计算角色 施加出去的 伤害
        /// </summary>
        /// <param name="_Info"></param>
        /// <param name="_Model"></param>
        /// <returns></returns>
        public AttackInfo CalculHurtInfo(AttackInfo _Info, DealPowerResoultModel _Model)
        {
            //原伤害计算
            float _Value = this.GetDicEasyInfo(_Info.type, _Info.isCalcul);
            if (0 < _Value)
            {
                _Info.damage = QTool.FloatFloor(_Info.damage * (_Value + 1));
            }
            // The ranshao value is read with its second argument set to true when isCalcul is set,
            // when there is no result model, or when the model already recorded Fire. The first
            // time it applies, Fire is recorded on the model.
            bool _FireTriggered = _Model == null || _Model.HaveTrigger(eBuffTriggerType.Fire);
            _Value = GetBuffNowValue((int)(eBuffType.ranshao), _Info.isCalcul || _FireTriggered);
            if (0 < _Value)
            {
                _Info.damage = QTool.FloatFloor(_Info.damage * (_Value + 1));
                if (_Model != null)
                {
                    _Model.SetTrigger(eBuffTriggerType.Fire);
                }
            }
            _Value = GetDicDiffInfo(_Info.type, _Info.isCalcul);
            if (0 < _Value)
            {
                _Info.damage = QTool.FloatFloor(_Info.damage * (1 - _Value));
            }

            // The lan shield applies only while buff 25 is positive and Mp is above zero. It uses
            // the model's Mp directly, even for actors whose lan is CurAp.
            bool _MpTriggered = _Model == null || _Model.HaveTrigger(eBuffTriggerType.Buff25);
            _Value = this.GetBuffNowValue(25, _Info.isCalcul || _MpTriggered);
            if (0 < _Value && 0 < this.model.Mp)
            {
                if (_Model != null)
                {
                    _Model.SetTrigger(eBuffTriggerType.Buff25);
                }
                //计算伤害转化后的值
                int _Mp = this.model.Mp;
                Vector2 _MpDun = this.model.GetMpDunInfo();
                // The shield can absorb ceil(damage × x), limited by Mp × (int)y. Example: 10
                // damage, x 0.5, y 2, Mp 10: the cap is 5 because 5 < 20, and Mp spent becomes 5 /
                // 2 = 2 by integer division, so damage drops to 5. With Mp 1, the shield takes 2
                // and damage becomes 8.
                int _ShouldHurt = QTool.FloatCelling(_Info.damage * _MpDun.x);
                int _OutInfo = _Mp * (int)_MpDun.y;
                if (_ShouldHurt < _OutInfo)
                {
                    _OutInfo = _ShouldHurt;
                    _Mp = _ShouldHurt / (int)_MpDun.y;
                }
                _Info.damage -= _OutInfo;
                _Info.SetMpInfo(_Mp, _OutInfo);
            }
            // A value below 1 is a fraction of MaxHp, otherwise a flat amount. Damage already
            // recorded on the result model is subtracted only when it does not exceed that amount.
            // Example: MaxHp 100 at 0.25 gives 25; with 10 already dealt the damage becomes 15,
            // and with 40 dealt it stays 25.
            float _StruggleValue = this.GetBuffNowValue((int)(eBuffType.struggle), _Info.isCalcul);
            if (0 < _StruggleValue && 0 < _Info.damage)
            {
                int _Hurt = 0;
                if (_StruggleValue < 1)
                {
                    _Hurt = QTool.FloatFloor(_StruggleValue * this.model.MaxHp);
                }
                else
                {
                    _Hurt = QTool.FloatFloor(_StruggleValue);
                }
                int _DealtDamage = _Model == null ? 0 : _Model.damage;
                if (_DealtDamage <= _Hurt)
                {
                    _Hurt -= _DealtDamage;
                }
                _Info.damage = _Hurt;
            }
            return _Info;
        }
        /// <summary>
        /// 判断是否闪避
        /// </summary>
        public virtual bool CheckDodge()
        {
            bool _Return = false;
            // Random.Range with int arguments returns 0 to 99. Example: huankai 0.3 gives a
            // threshold of 30, so rolls 0–29 dodge, which is a 30% chance. A success spends
            // huankai through DealBuff and increases dodgeCount.
            int _Rate = UnityEngine.Random.Range(0, 100);
            float _Value = this.GetBuffNowValue((int)(eBuffType.huankai), false);
            if (_Rate < QTool.FloatCelling(_Value * 100))
            {
                _Return = true;
                DealBuff((int)eBuffType.huankai);
            }
            if (_Return)
            {
                model.dodgeCount++;
            }
            return _Return;
        }

        /// <summary>
        /// 处理技能
        /// </summary>
        /// <param name="_Skill"></param>
        /// <param name="_ResoultModel"></param>
        /// <param name="_MustPlay"></param>
        public void PlaySkill(SkillModel _Skill, DealPowerResoultModel _ResoultModel, bool _MustPlay = false, object _Info = null)
        {
            //功效-确认攻击什么时机执行
            if ((int)_Skill.GetTiming() == (int)ePowerTiming.Now || _MustPlay)
            {
                //判断是否走技能的特殊处理逻辑：特殊技能走Model的Deal,否则走常规
                if (false == _Skill.IsSkillExtraDeal())
                {
                    // Each power is resolved by the factory handler for its effect type; powers
                    // with no handler are skipped silently.
                    for (int i = 0; i < _Skill.ListPower.Count; i++)
                    {
                        BattleEffectModel _modle = _Skill.ListPower[i];
                        DealCardPower _PowerDeal = DealCardPowerFactroy.GetDeal(_modle.EffectType);
                        if (_PowerDeal != null)
                        {
                            _PowerDeal.DealSkill(this, _Skill, _modle, _ResoultModel, _Info);
                        }
                    }
                }
                else
                {
                    // Skills that handle themselves take over completely, and their ListPower
                    // entries are not iterated here.
                    _Skill.SkillDeal(this, _ResoultModel, _Info);
                }
            }
        }
        /// <summary>
        /// 使用一张牌
        /// [卡牌，resoultModel-》Damage]
        /// </summary>
        public void PlayCard(JsonCardModel _CardInfo, bool _Use, DealPowerResoultModel _ResoultModel)
        {
            // NextNoUse is read and the cost computed before PlayCardStart fires, so triggers that
            // change either afterwards do not affect what this play charges.
            bool _SpeicalEffect = this.HaveSpeicalEffect(eBattleSpecialType.NextNoUse);
            int _LanValue = _CardInfo.GetUseValueHaveActor(this);
            this.TriggerInfo(eTimingType.PlayCardStart, eActorType.Self, _CardInfo);
            // IsNoEffect cards skip every power, the type handling and the removal flags; they
            // only record a NoEffect result.
            if (!_CardInfo.HaveBattlingSpeicalEffect(eCardSpeicalType.IsNoEffect))
            {
                List<BattleEffectModel> _Powers = _CardInfo.GetPowers();
                if (_Powers != null && 0 < _Powers.Count)
                {
                    for (int i = 0; i < _Powers.Count; i++)
                    {
                        // Each power index goes through dealCardPower, which resolves it only if
                        // its trigger condition passes.
                        this.dealCardPower(_CardInfo, i, _ResoultModel);
                    }
                }
                eCardType _Type = _CardInfo.GetCardType();
                if (_Type == eCardType.ZhaoHuan)
                {
                    this.triggerCtr.AddPet(_CardInfo);
                    // Summon cards become pets and are always marked for removal, so they never
                    // return to the draw or discard piles.
                    _ResoultModel.SetNeedRemove();
                }
                else if (_Type == eCardType.FanZhi)
                {
                    this.triggerCtr.AddFanZhi(_CardInfo);
                }
                else if (_Type == eCardType.ZhenFa)
                {
                    // Formation cards open a selection popup, passing the card and this actor as
                    // arguments.
                    MonoSingleton<QUISingleton>.Instance.OpenPopupEnterAnim(eABType.UGUI_PREFABS, QUIName_Dream.ZhenFaSelectUICtr.ToString(), new object[] { _CardInfo, this });
                }

                if (_ResoultModel.GetDodge())
                {
                    // A dodged play fires Dodge on the opponent, which forwards it back here with
                    // Other as the actor type.
                    MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this).TriggerInfo(eTimingType.Dodge);
                }
                // Spawned BoningUp cards and NeedRemove cards are exhausted after use instead of
                // being recycled.
                if (_CardInfo.HaveBattlingSpeicalEffect(eCardSpeicalType.BoningUp) || _CardInfo.HaveBattlingSpeicalEffect(eCardSpeicalType.NeedRemove))
                {
                    _ResoultModel.SetNeedRemove();
                }
            }
            else
            {
                _ResoultModel.OpInfo(eActorType.Self, eBattleResoultType.NoEffect, 1);
            }
            _CardInfo.PlayCard(false);
            int _CardTid = _CardInfo.GetTid();

            // Only plays with _Use set are recorded in the play lists and charged lan. IsAllType
            // cards go to the special record, so they do not count toward type or id play counts.
            if (_Use)
            {
                if (_CardInfo.HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType))
                {
                    this.dicSpecialPlayCards[ePowerArea.Cur].Add(_CardTid);
                    this.dicSpecialPlayCards[ePowerArea.All].Add(_CardTid);
                }
                else
                {
                    this.dicNormalPlayCards[ePowerArea.Cur].Add(_CardTid);
                    this.dicNormalPlayCards[ePowerArea.All].Add(_CardTid);
                }
            }

            //缓存使用过的卡
            this.preCardModel = _CardInfo;
            if (_Use)
            {
                // NextNoUse waives the cost of one play and is then removed. Otherwise the cost is
                // paid, and lan may go negative.
                if (_SpeicalEffect)
                {
                    this.OpSpeicalEffect(eBattleSpecialType.NextNoUse, true);
                }
                else
                {
                    this.OpLan(-_LanValue, true);
                }
                MonoSingleton<DreamBattleMng>.Instance.UICtr.OpLeftInfo();
            }
            //卡牌信息
            int _DelType = _ResoultModel.isNeedRemove ? 3 : 1;
            this.DelCardByConCard(_CardInfo, false, _DelType);
            // Runs after the played card has left the hand, so only the other hand cards get their
            // extra use count lowered.
            this.DealCardEffect29(_CardInfo);

            //消除效果优先级最大
            if (_ResoultModel.isNeedRemove)
            {
                this.MoveCardOnModel(eCardPoolType.WillRemove, _CardInfo);
            }
            else if (_ResoultModel.isEnterPool)
            {
                this.MoveCardOnModel(eCardPoolType.Pool, _CardInfo, true);
            }
            else
            {
                this.MoveCardOnModel(eCardPoolType.Giveup, _CardInfo);
            }
            this.TriggerInfo(eTimingType.PlayCardEnd, eActorType.Self, _CardInfo);

            // UseHandCount fires with the current round's normal type-0 play count, which already
            // includes this card when _Use is set.
            int _Count = this.GetPlayCountByType(ePowerArea.Cur, 0);
            this.TriggerInfo(eTimingType.UseHandCount, eActorType.Self, _Count);

            // The GetDamage timing fires once on the target, with the total damage collected on
            // the result model. This matches GetHurt skipping it for card hits.
            if (_ResoultModel != null && _ResoultModel.isPlayCard)
            {
                if (_ResoultModel.hurtType != eHurtType.None && 0 < _ResoultModel.damage)
                {
                    //被攻击的人，只给受伤害添加
                    _ResoultModel.other.TriggerInfo(eTimingType.GetDamage, eActorType.Self, new AttackInfo(_ResoultModel.hurtType, _ResoultModel.damage, true));
                }
            }
        }
        /// <summary>
        /// 添加一张陷阱牌
        /// </summary>
        /// <param name="_Card"></param>
        public void AddTrapCard(JsonCardModel _Card)
        {
            // The trap goes into this actor's draw pile, not the hand, and the UI plays the trap
            // animation for it.
            _Card.OpBattlingSpeicalEffect(eCardSpeicalType.NeedRemove, false);
            this.model.EnqueueCardRange(eCardPoolType.Pool, _Card);
            MonoSingleton<DreamBattleMng>.Instance.UICtr.AddTrapAnim(this, _Card);
        }
        /// <summary>
        /// 将牌移进Model相应的池里
        /// </summary>
        private void MoveCardOnModel(eCardPoolType _Type, JsonCardModel _Card, bool _First = false)
        {
            // _First selects EnqueueCardOnFirst; PlayCard uses it for isEnterPool results, and
            // every other caller appends.
            if (_First)
            {
                this.model.EnqueueCardOnFirst(_Type, _Card);
            }
            else
            {
                this.model.EnqueueCard(_Type, _Card);
            }
        }

        public void AddCardsOnModel(eCardPoolType _Type, List<JsonCardModel> _Cards)
        {
            // Adds a batch of cards to the given pool without any trigger or animation.
            this.model.EnqueueCard(_Type, _Cards);
        }
        /// <summary>
        /// 将牌从池中移除
        /// </summary>
        /// <param name="_Type"></param>
        /// <param name="_All"></param>
        private void RemoveCardOnModel(eCardPoolType _Type, bool _All)
        {
            // Dequeued cards are not kept anywhere, so they leave the battle. With _All set, the
            // pool is emptied completely.
            if (_All)
            {
                while (0 < this.model.GetPoolCardCount(_Type))
                {
                    this.model.DequeueCard(_Type);
                }
            }
            else
            {
                this.model.DequeueCard(_Type);
            }
        }

        public void PlayAttack(ActorAttackInfo _Info)
        {
            this.animCtr.PlayAttack(_Info);
        }

        public void PlayAttack(ActorAttackInfo _Info, int _Index)
        {
            // The indexed overload is suppressed while EndRoundNow is active, while the
            // single-argument overload always plays.
            if (!this.HaveSpeicalEffect(eBattleSpecialType.EndRoundNow))
            {
                this.animCtr.PlayAttack(_Info, _Index);
            }
        }

        public void PlaySkillAnim(int _Index)
        {
            // Any exception, such as an invalid spine index, is caught and only logged.
            try
            {
                this.animCtr.GetSpine(_Index).PlayBuff(eBuffType.zengyi);
            }
            catch
            {
                Debug.Log("找不到spine");
            }
        }
        public bool IsAttacking()
        {
            return this.animCtr.IsAttacking();
        }

        public int GetPlayCountByType(ePowerArea _Round, int _Type)
        {
            //取出范围是[本回合][整体]
            List<int> _List = this.GetPlayCards(_Round);
            int _Return = 0;
            bool _IsRemoveType = this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);

            // While IsRemoveType is active, non-zero types always count 0. Each recorded id is
            // looked up through CardLoadMng to test its type. Example: two type-0 plays recorded
            // this round make RoundStart conditions fail.
            bool _CanAdd = !_IsRemoveType || (_IsRemoveType && _Type == 0);
            for (int i = 0; i < _List.Count; i++)
            {
                JsonCardModel _Card = Singleton<CardLoadMng>.Instance.GetCard(_List[i]);
                if (_Card.IsBelongType(_Type) && _CanAdd)
                {
                    _Return += 1;
                }
            }
            return _Return;
        }
        /// <summary>
        /// 获得一回合内 使用过的 功法牌种类
        /// </summary>
        /// <param name="_Round"></param>
        /// <returns></returns>
        public List<int> GetPlayCards(ePowerArea _Round)
        {
            // Returns the live normal-play list, not a copy, so callers must not modify it.
            return this.dicNormalPlayCards[_Round];
        }
        /// <summary>
        /// 计算本回合(战斗) 的使用 “某功效” 的牌数量
        /// </summary>
        public int GetPlayCountById(ePowerArea _Round, int _Id)
        {
            // Counts how often one template id appears in the normal plays of the chosen range.
            int _Return = 0;
            List<int> _List = this.GetPlayCards(_Round);
            for (int i = 0; i < _List.Count; i++)
            {
                if (_List[i] == _Id)
                {
                    _Return += 1;
                }
            }
            return _Return;
        }
        /// <summary>
        /// 卡牌使用29：手牌中同流派且带功效29的牌，额外使用次数减1
        /// </summary>
        private void DealCardEffect29(JsonCardModel _CardInfo)
        {
            //四凶-》副本中处理
            if (!this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType))
            {
                // Every hand card with effect 29 that shares a faction type with the played card
                // loses one extra use. The whole step is skipped while IsRemoveType is active.
                for (int i = 0; i < this.GetListHandCount(); i++)
                {
                    JsonCardModel _Card = this.GetListHand()[i];
                    if (_Card.HaveBattleEffect(29) && _Card.SameFacType(_CardInfo))
                    {
                        _Card.OpExtraUse(-1);
                    }
                }
            }
        }
        #endregion

        #region 触发
        /// <summary>
        /// 触发器
        /// </summary>
        /// <param name="_TimeType">事件</param>
        /// <param name="_ActorType"></param>
        /// <param name="_Info"></param>
        /// <param name="_IsContinu"></param>
        public void TriggerInfo(eTimingType _TimeType, eActorType _ActorType = eActorType.Self, object _Info = null, bool _IsContinu = true)
        {
            //自己对方取反
            if (_IsContinu)
            {
                // The opponent receives the event first, with Self and Other swapped and
                // _IsContinu false, so it does not send it back again. Example: AddHp for Self
                // here reaches the opponent as AddHp for Other. Other actor types are passed on
                // unchanged.
                eActorType _OtherType = _ActorType;
                if (_OtherType == eActorType.Self)
                {
                    _OtherType = eActorType.Other;
                }
                else if (_OtherType == eActorType.Other)
                {
                    _OtherType = eActorType.Self;
                }
                MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this).TriggerInfo(_TimeType, _OtherType, _Info, false);
            }
            //卡牌套装
            this.triggerCtr.TriggerInfo(_TimeType, _ActorType, _Info, _IsContinu);
            this.SuitEffectTrigger(_TimeType, _ActorType, _Info);

            //武功模块
            this.SkillTimming(_TimeType, _ActorType, _Info);

            //手牌中武学模块
            this.HandListTiming(_TimeType, _ActorType, _Info);
        }
        /// <summary>
        /// 处理手牌中的 武学效果
        /// </summary>
        private void HandListTiming(eTimingType _TimeType, eActorType _ActorType, object _Info)
        {
            // Iterates backwards because HandPassive cards are played, and leave the hand, during
            // the loop.
            int _Count = this.GetListHandCount();
            //循环，防止删牌错乱；
            for (int i = _Count - 1; 0 <= i; i--)
            {
                JsonCardModel _CardModel = this.GetHandCardByIndex(i);
                if (_CardModel != null)
                {
                    TplGeneralCard _Card = _CardModel.Gen;
                    // A card reacts only when both its timing and its target side match the event.
                    // TimingCard runs for every match, and HandPassive cards are also played at
                    // once without animation.
                    if (_Card != null && _Card.timing == _TimeType && _Card.timingTarget == _ActorType)
                    {
                        //归拢，传参；以修改资源实时性
                        _CardModel.TimingCard(_Info);
                        if (_CardModel.HaveSpeicalEffect(eTriggerCondition.HandPassive))
                        {
                            MonoSingleton<DreamBattleMng>.Instance.PlayCardNoAnim(this, _CardModel, false, true);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 宝宝数量
        /// </summary>
        public int GetPetCount()
        {
            // Count of pets held by the trigger controller.
            return this.triggerCtr.getPetList().Count;
        }
        /// <summary>
        /// 移除BUFF
        /// </summary>
        public void RemoveBuff(Buff _Buff)
        {
            this.triggerCtr.RemoveBuff(_Buff);
        }
        /// <summary>
        /// 立即移除等待消失的宝宝
        /// </summary>
        public void RemovePet(int _Index, int _Id)
        {
            this.triggerCtr.RemovePet(_Index, _Id);
        }
        /// <summary>
        /// 消除阵法
        /// </summary>
        public void RemoveZhenFa(int _Id)
        {
            this.triggerCtr.RemoveZhenFa(_Id);
        }
        /// <summary>
        /// 增加Buff，如果有免疫效果，也会消除
        /// </summary>
        /// <param name="_Buff"></param>
        public void AddBuff(Buff _Buff)
        {
            // && binds tighter than ||, so NoFire blocks only ranshao and NoIce blocks only yiliu.
            // A blocked buff is dropped silently.
            int _Type = _Buff.GetBuffType();
            //免疫火冰
            bool _IsDelete = this.HaveSpeicalEffect(eBattleSpecialType.NoFire) && _Type == (int)eBuffType.ranshao || this.HaveSpeicalEffect(eBattleSpecialType.NoIce) && _Type == (int)eBuffType.yiliu;
            if (!_IsDelete)
            {
                this.triggerCtr.AddBuff(_Buff);
            }
        }
        /// <summary>
        /// 直接让角色播放BUFF动画，不会有什么奇怪的效果
        /// </summary>
        public void PlayBuffEffect(bool _IsDebuff)
        {
            // Only plays the debuff or buff animation on the first spine; no buff state changes.
            if (_IsDebuff)
            {
                this.GetFirstOne().PlayBuff(eBuffType.jianyi);
            }
            else
            {
                this.GetFirstOne().PlayBuff(eBuffType.zengyi);
            }
        }
        /// <summary>
        /// 增加阵法
        /// </summary>
        public void AddZhenFa(TplCardFormation _Formation, int _Star, int _Num)
        {
            this.triggerCtr.AddZhenFa(_Formation, _Star, _Num);
        }
        /// <summary>
        /// 只是删除掉宝宝，不会触发InGameController里的任何效果
        /// </summary>
        public void RangeKillPet()
        {
            this.triggerCtr.RangeKillPet();
        }
        /// <summary>
        /// 只是删除掉阵法 不会触发
        /// </summary>
        public void RangeKillZhenFa()
        {
            this.triggerCtr.RangeKillZhenFa();
        }
        /// <summary>
        /// 让所有宝宝加回合
        /// </summary>
        /// <param name="_Count"></param>
        public void PetAddRound(int _Count)
        {
            this.triggerCtr.PetAddRound(_Count);
        }
        #endregion

        /// <summary>
        /// 处理卡牌组合 修改 卡牌功效
        /// </summary>
        /// <param name="_TimeType">事件</param>
        /// <param name="_ActorType">对象</param>
        /// <param name="_Info">参数</param>
        protected virtual void SuitEffectTrigger(eTimingType _TimeType, eActorType _ActorType, object _Info) { }

        /// <summary>
        /// 表现类BUFF信息
        /// </summary>
        public void ClearBuffInfo()
        {
            this.triggerCtr.ClearInfo();
        }
        /// <summary>
        /// 根据类型移除掉BUFF
        /// </summary>
        /// <returns></returns>
        public bool RemoveBuffByType(int _Type, int _Stack)
        {
            // Returns the trigger controller's result for removing _Stack layers of the given
            // type.
            return this.triggerCtr.RemoveBuff(_Type, _Stack);
        }
        public void DealBuff(int _Type)
        {
            this.triggerCtr.DealBuff(_Type);
        }
        /// <summary>
        /// 判断是否有影响伤害的 buff
        /// </summary>
        public bool HaveHurtChangeBuff()
        {
            // True when GetHurtChange, with no calculation, reports anything other than None.
            return this.GetHurtChange(false) != eHurtType.None;
        }
        /// <summary>
        /// 获得Buff数值
        /// </summary>
        public float GetBuffNowValue(int _BuffType, bool _Calcu)
        {
            return this.triggerCtr.GetBuffNowValue(_BuffType, _Calcu);
        }
        /// <summary>
        /// 获得反噬目标 地图敌人 ||混乱打谁 BUFF
        /// </summary>
        public eHurtType GetHurtChange(bool _Calcul, eHurtType typeHunLuan = eHurtType.None)
        {
            // Later sources override earlier ones: a hurt-changing buff beats typeHunLuan, which
            // beats Ptr. Ptr comes from PtrHurt, or from map affix 8 for a non-user Fighting NPC.
            eHurtType _Change = eHurtType.None;
            bool _MapAffix = MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(8);
            if (this.HaveSpeicalEffect(eBattleSpecialType.PtrHurt) || (_MapAffix && !this.IsUser() && model.npcType == eMapEventType.Fighting))
            {
                _Change = eHurtType.Ptr;
            }
            if (typeHunLuan != eHurtType.None)
            {
                _Change = typeHunLuan;
            }
            var _Out = this.triggerCtr.GetHurtChangeBuff(_Calcul);
            if (_Out != eHurtType.None)
            {
                _Change = _Out;
            }
            return _Change;
        }
        /// <summary>
        /// 获得BUFF层数
        /// </summary>
        public int GetBuffStack(int _BuffId)
        {
            return this.triggerCtr.GetBuffStack(_BuffId);
        }
        /// <summary>
        /// 判断是否有某类型buff
        /// </summary>
        /// <param name="_BuffType"></param>
        /// <returns></returns>
        public bool IsHaveBuff(int _BuffType)
        {
            return this.triggerCtr.IsHaveBuff(_BuffType);
        }
        /// <summary>
        /// 获得BUFF
        /// </summary>
        /// <param name="_BuffType"></param>
        /// <returns></returns>
        public List<Buff> GetBuffs(int _BuffType = -1)
        {
            return this.triggerCtr.GetBuffs(_BuffType);
        }
        /// <summary>
        /// 战斗 卡牌反击
        /// </summary>
        public void DealCardRevolt(JsonCardModel _Card)
        {
            // The HUD shows Revolt only when the card carried at least one Revolt power.
            bool _Deal = this.DealCardSpecial(_Card, eTriggerCondition.Revolt);
            if (_Deal)
            {
                this.ShowHudInfo(eBattleResoultType.Revolt);
            }
        }
        private bool DealCardSpecial(JsonCardModel _Card, eTriggerCondition _Con, DealPowerResoultModel reosult = null)
        {
            // A fresh result model owned by this actor is created when none is given.
            if (reosult == null)
            {
                reosult = new DealPowerResoultModel(this);
            }
            // Powers listed for the condition are resolved with no further check. IsConditionOk
            // returns false for Revolt, so these powers run only through this path and not during
            // PlayCard.
            var _List = _Card.HaveBattleEffect(_Con);
            bool _Return = 0 < _List.Count;
            if (_Return)
            {
                for (int i = 0; i < _List.Count; i++)
                {
                    this.realDealCardPower(_Card, _List[i], reosult);
                }
                MonoSingleton<DreamBattleMng>.Instance.UpdateHudInfo(reosult, 1, 1);
            }
            return _Return;
        }

        private void dealCardPower(JsonCardModel _Info, int _PowerIndex, DealPowerResoultModel _Resoult)
        {
            // Resolves the power only if its index exists and its trigger condition passes, using
            // the dodge result from the result model.
            if (_Info.HavePowerInfo(_PowerIndex))
            {
                BattleEffectModel _PowerModel = _Info.GetPowerByIndex(_PowerIndex);
                bool _On = IsConditionOk(_Info, _PowerModel.TriggerCon, _Resoult.GetDodge());
                if (_On)
                {
                    this.realDealCardPower(_Info, _PowerIndex, _Resoult);
                }
            }
        }
        private void realDealCardPower(JsonCardModel _Info, int _PowerIndex, DealPowerResoultModel _Resoult)
        {
            int _EffectId = _Info.GetPowerByIndex(_PowerIndex).EffectType;
            DealCardPower _Deal = DealCardPowerFactroy.GetDeal(_EffectId);
            // Effect types without a handler are logged and skipped.
            if (_Deal != null)
            {
                _Deal.Deal(this, _Info, _PowerIndex, _Resoult);
            }
            else
            {
                UnityEngine.Debug.Log(_EffectId + "的处理todo");
            }
        }
        //[E_Trigger_Effect]
        public bool IsConditionOk(JsonCardModel _CardModel, eTriggerCondition _Con, bool isDodge = false)
        {
            bool _IsTrigger = false;
            BattleActorCtr _OtherCtr = null, _IceCtr = null, _FlameCtr = null;
            // Chase, ShunDown, Rolling and Violent also pass when the matching buff is present.
            // Revolt, and any condition not listed, returns false.
            switch (_Con)
            {
                case eTriggerCondition.Now:
                    _IsTrigger = true;
                    break;
                case eTriggerCondition.RoundStart:
                    _IsTrigger = this.CheckRoundStart();
                    break;
                case eTriggerCondition.Revolt:
                    ///外层循环处理的，这里不管了~
                    break;
                case eTriggerCondition.Chase:
                    //追击
                    _IsTrigger = isDodge || this.IsHaveBuff((int)(eBuffType.chaihe));
                    break;
                case eTriggerCondition.Carom:
                    _IsTrigger = this.CheckCarom(_CardModel);
                    break;
                case eTriggerCondition.OnlyOne:
                    _IsTrigger = this.CheckIsOnlyOne(_CardModel);
                    break;
                case eTriggerCondition.ShunDown:
                    _IsTrigger = this.CheckShunDown() || this.IsHaveBuff((int)(eBuffType.fankai));
                    break;
                case eTriggerCondition.Rolling:
                    _IsTrigger = this.CheckRolling() || this.IsHaveBuff((int)(eBuffType.xuruo));
                    break;
                case eTriggerCondition.Violent:
                    _IsTrigger = this.CheckVolient() || this.IsHaveBuff((int)(eBuffType.kuangbao));
                    break;
                case eTriggerCondition.LearnedMore:
                    _IsTrigger = this.CheckLearnedMore();
                    break;
                case eTriggerCondition.Master:
                    _IsTrigger = this.CheckMaster();
                    break;
                case eTriggerCondition.OtherIce:
                    _IceCtr = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this);
                    _IsTrigger = _IceCtr.IsHaveBuff((int)(eBuffType.yiliu));
                    break;
                case eTriggerCondition.OtherDrug:
                    _OtherCtr = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this);
                    _IsTrigger = _OtherCtr.IsHaveBuff((int)(eBuffType.zhongdu));
                    break;
                case eTriggerCondition.OtherFlame:
                    _FlameCtr = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this);
                    _IsTrigger = _FlameCtr.IsHaveBuff((int)(eBuffType.ranshao));
                    break;
                case eTriggerCondition.HandTiming:
                    // Passes only for a non-null card with a positive timing count.
                    _IsTrigger = _CardModel != null && 0 < _CardModel.GetTimingCount();
                    break;
                case eTriggerCondition.HandPassive:
                    _IsTrigger = true;
                    break;
            }

            return _IsTrigger;
        }

        private bool CardHaveSpeicalEffect(JsonCardModel _Card, eCardSpeicalType _Type)
        {
            // Null-safe wrapper that returns false for a null card.
            bool _Return = false;
            if (_Card != null)
            {
                _Return = _Card.HaveBattlingSpeicalEffect(_Type);
            }
            return _Return;
        }

        public bool HaveSpecialCondition(JsonCardModel _Card)
        {
            // Checks each condition whose integer value is 2 through 15 that the card carries, and
            // returns true at the first one that IsConditionOk accepts.
            for (int i = 2; i < 16; i++)
            {
                eTriggerCondition _Con = (eTriggerCondition)i;
                if (_Card.HaveSpeicalEffect(_Con))
                {
                    if (this.IsConditionOk(_Card, _Con))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        private bool CheckRoundStart()
        {
            // True until the first normal type-0 card is recorded this round.
            return this.GetPlayCountByType(ePowerArea.Cur, 0) < 1;
        }
        /// <summary>
        /// 相似：checkOnly 
        /// </summary>
        private bool CheckCarom(JsonCardModel _Info)
        {
            // Passes when the previous play shares the card's sub type. It never passes while
            // IsRemoveType is active or after EndRound has cleared preCardModel.
            return this.preCardModel != null && _Info != null && _Info.SameSubType(preCardModel) && !this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);
        }
        private bool CheckIsOnlyOne(JsonCardModel _Info)
        {
            // Passes while this template id has no normal play recorded this round.
            return this.GetPlayCountById(ePowerArea.Cur, _Info.GetTid()) < 1;
        }
        private bool CheckShunDown()
        {
            // Passes with one card or none in hand.
            return this.GetListHandCount() <= 1;
        }
        private bool CheckRolling()
        {
            BattleActorCtr _OtherCtr = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this);
            // Reads the opponent's CurHpLesstham(0.5f); a missing opponent yields false.
            return _OtherCtr != null && _OtherCtr.Model.CurHpLesstham(0.5f);
        }
        private bool CheckVolient()
        {
            return this.model.CurHpLesstham(0.5f);
        }
        private bool CheckLearnedMore()
        {
            // Passes with six or more cards in hand.
            return 6 <= this.GetListHandCount();
        }
        private bool CheckMaster()
        {
            // An empty hand fails. The first non-IsAllType card sets the sub type, and every card
            // must belong to it. If every card is IsAllType, the sub type stays None and each card
            // is tested against None. The check always fails while IsRemoveType is active.
            int _HandCount = this.GetListHandCount();
            bool _Return = 0 < _HandCount;
            eCardSubType _SubType = eCardSubType.None;
            for (int i = 0; i < _HandCount; i++)
            {
                JsonCardModel _Card = this.GetHandCardByIndex(i);
                if (_SubType == eCardSubType.None && !_Card.HaveBattlingSpeicalEffect(eCardSpeicalType.IsAllType))
                {
                    _SubType = _Card.GetSubType();
                }
                if (!_Card.IsBelongType((int)(_SubType)))
                {
                    _Return = false;
                    break;
                }
            }
            return _Return && !this.HaveSpeicalEffect(eBattleSpecialType.IsRemoveType);
        }
        #region 外部可调用
        /// <summary>
        /// 获得共用的触发ID
        /// </summary>
        public List<IOtherCard> GetTriggerIds()
        {
            return this.triggerCtr.GetTriggerIds();
        }
        #endregion
        #endregion
        #region 特殊表现处理
        /// <summary>
        /// BUFF特效处理
        /// </summary>
        public void DealBuffUI(List<int> _Types)
        {
            // For each listed type, only the first buff of that type runs its UI handling; types
            // with no buff are skipped.
            if (_Types != null && 0 < _Types.Count)
            {
                for (int i = 0; i < _Types.Count; i++)
                {
                    var _List = this.GetBuffs(_Types[i]);
                    if (0 < _List.Count)
                    {
                        _List[0].DealBuffUI();
                    }
                }
            }
        }

        #endregion
        #region 表现

        /// <summary>
        /// 显示飘字-展示结果数值
        /// </summary>
        /// <param name="_Resoult"></param>
        /// <param name="_Num"></param>
        /// <param name="_TriggerEffect"></param>
        public void ShowHudInfo(eBattleResoultType _Resoult, int _Num = 0, bool _TriggerEffect = true)
        {
            // Most result types show text from QLangeage, skipped when its first string is empty.
            // Ap, Mp, Atk, Gold and Def show an icon instead, only for non-zero amounts.
            bool _Join = false;
            switch (_Resoult)
            {
                default:
                    string[] _HudInfo = QLangeage.GetHudInfo(_Resoult, out _Join, _Num);
                    if (!String.IsNullOrEmpty(_HudInfo[0]))
                    {
                        MonoSingleton<QHudTextMng>.Instance.ShowWordInfo(eHudType.MoveBig, _HudInfo[0], _HudInfo[1], GetFirstOne().transform as RectTransform, _Join, Vector3.up * 50);
                    }
                    break;
                case eBattleResoultType.Ap:
                case eBattleResoultType.Mp:
                case eBattleResoultType.Atk:
                case eBattleResoultType.Gold:
                case eBattleResoultType.Def:
                    if (_Num != 0)
                    {
                        MonoSingleton<QHudTextMng>.Instance.ShowIconInfo(_Resoult, GetFirstOne().transform as RectTransform, _Num, Vector3.up * 50);
                    }
                    break;
            }

            // Hp also updates the HP bar with the signed amount. The huixue animation plays only
            // for positive amounts when _TriggerEffect is set.
            if (_Resoult == eBattleResoultType.Hp)
            {
                if (_TriggerEffect)
                {
                    if (0 < _Num)
                    {
                        GetFirstOne().PlayBuff(eBuffType.huixue);
                    }
                }
                MonoSingleton<DreamBattleMng>.Instance.UICtr.OpUserHp(_Num, this.IsUser(), false);
            }
        }

        #endregion
        public bool GetIsMpFaction()
        {
            // QiZong actors use Mp as lan; every other faction uses CurAp.
            bool _Return = this.model.faction == eHeroFaction.QiZong;
            return _Return;
        }

        #region virtual

        /// <summary>
        /// Empty hooks for subclasses. SkillTimming and TriggerBeforeDead are called from
        /// TriggerInfo and CutHp.
        /// </summary>
        protected virtual void SkillTimming(eTimingType _TimeType, eActorType _ActorType, object _Info) { }
        protected virtual void TriggerBeforeDead() { }

        protected virtual void AICheckChangeState() { }
        protected virtual void InitBattingStartAdd() { }
        protected virtual void CutHpTrigger() { }
        public virtual void WantEndRound() { }

        /// <summary>
        /// Base scale and BB position are Vector3.one until a subclass overrides them.
        /// </summary>
        public virtual Vector3 GetLocalScale()
        {
            return Vector3.one;
        }
        public virtual Vector3 GetBBPos(int _BBIndex)
        {
            return Vector3.one;
        }
        public virtual bool IsCurRound(bool _IsLeft)
        {
            return false;
        }
        public virtual bool IsChangingState()
        {
            return false;
        }

        /// <summary>
        /// Round-ending hooks chosen by AttackEnd; both do nothing here.
        /// </summary>
        public virtual void EndRoundNow() { }
        public virtual void NormalAttackEnd() { }
        /// <summary>
        /// The base actor reports false, so it is treated as the non-user side by map affixes,
        /// damage modifiers and the trigger controller.
        /// </summary>
        public virtual bool IsUser()
        {
            return false;
        }

        public virtual string GetSuits(int _Index)
        {
            return string.Empty;
        }

        #endregion

        #region 额外扩展接口

        /// <summary>
        /// 【额等将护体 扩展接口】[E_ExtraAblity>None]
        /// </summary>
        /// <param name="_ExtraHp"></param>
        /// <returns></returns>
        protected virtual int ExtraOpExtraHp(int _ExtraHp)
        {
            // Identity by default; AddExtraHp applies whatever this returns.
            return _ExtraHp;
        }
        /// <summary>
        /// 【额等将护体 扩展接口】[E_ExtraAblity>None]
        /// </summary>
        /// <param name="_Hp"></param>
        /// <returns></returns>
        protected virtual int ExtraOpCurHp(int _Hp)
        {
            // Identity by default; AddCurHp applies, and returns, whatever this returns.
            return _Hp;
        }
        /// <summary>
        /// 【额等将护体 扩展接口】[E_ExtraAblity>None]
        /// </summary>
        /// <returns></returns>
        public virtual float ExtraOpDamageAddScale()
        {
            // Base damage-increase scale is 0.
            return 0;
        }
        /// <summary>
        /// 【额等将护体 扩展接口】[E_ExtraAblity>None]
        /// </summary>
        public virtual float ExtraOpDamageCutScale()
        {
            // Base damage-reduction scale is 0.
            return 0;
        }
        /// <summary>
        /// 【额等将护体 扩展接口】[E_ExtraAblity>None]
        /// </summary>
        public virtual float ExtraThoseScale()
        {
            // Base scale is 0.
            return 0;
        }
        #endregion
        #region 新手引导接口
        /// <summary>
        /// 【新手引导接口】
        /// </summary>
        protected virtual List<int> GuideUpdate() { return null; }
        /// <summary>
        /// 【新手引导接口】
        /// </summary>
        protected virtual bool GetNeedShuffle() { return true; }
        #endregion
    }
}
