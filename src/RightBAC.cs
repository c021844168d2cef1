/*
 * Runs the right-hand side of a battle, the side that is not the user: it mirrors its scale, takes
 * positions and map-affix modifiers from the map manager, and on each timing event decides whether
 * its single skill fires. Cards are played through AttackEnd, which plays the first card in the
 * hand and calls itself again for cards with non-positive ids; an empty or null hand passes
 * control to the other side through ChangeCtr. A state field tracks a one-time phase change:
 * losing enough HP arms it, the NpcChangeStart event commits it, and the next own round start
 * swaps skill and deck. While the run or dead special effect is present, skills are suppressed and
 * a delayed check escapes or ends the battle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace JiangHu
{
    public class RightBAC : BattleActorCtr
    {
        /// <summary>
        /// Phase-change states, moved forward only: Normal becomes ChangingTrigger in CutHpTrigger,
        /// ChangeStart in ChangeState, then End once the change round closes.
        /// </summary>
        public enum eNpcState
        {
            Normal,
            ChangingTrigger,
            ChangeStart,
            End,

            None
        }

        /// <summary>
        /// Starts at None, so CutHpTrigger cannot arm the change until Init sets Normal.
        /// </summary>
        eNpcState state = eNpcState.None;
        /// <summary>
        /// The x of -1 mirrors this actor horizontally.
        /// </summary>
        Vector3 localScale = new Vector3(-1, 1, 1);

        /// <summary>
        /// Latch that lets the DamgeMore skill fire at most once per round; it is cleared at each
        /// own RoundStart.
        /// </summary>
        bool timingDamgeMore;

        /// <summary>
        /// Cache filled lazily by GetUIRoot.
        /// </summary>
        MapBattlingUICtr _root;

        public override void Init(BattleActorModel _Model)
        {
            base.Init(_Model);
            state = eNpcState.Normal;
            // Paired with the removal in End, so the handler stays registered only for the life of
            // the actor.
            MonoSingleton<QEventSingleton>.Instance.AddEvent(QEventName.NpcChangeStart, ChangeState);
        }

        public override void End()
        {
            MonoSingleton<QEventSingleton>.Instance.RemoveEvent(QEventName.NpcChangeStart, ChangeState);
            base.End();
        }

        public override Vector3 GetLocalScale()
        {
            return localScale;
        }

        public override Vector3 GetBBPos(int _BBCount)
        {
            return MonoSingleton<DreamMapMng>.Instance.GetBBPos(false, _BBCount);
        }

        public override float ExtraThoseScale()
        {
            return MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(6);
        }

        public override bool IsCurRound(bool _IsLeft)
        {
            // It is this side's turn whenever the flag for the left side is false.
            return !_IsLeft;
        }

        protected override void SkillTimming(eTimingType _TimeType, eActorType _ActorType, object _Info)
        {
            // GetSkill reads skills[0], which RealChangeState may replace, so triggers always
            // follow the current skill.
            TplGeneralCard tplGeneral = GetSkill().TplGen;
            if (tplGeneral == null)
            {
                return;
            }

            var card = tplGeneral.timing;
            // At battle start, a positive auto-card id from the tutorial manager plays that card's
            // battle effects first; the skill then runs only if its timing is BattlingStart or
            // BattOrRoud.
            if (_TimeType == eTimingType.BattlingStart && _ActorType == eActorType.Self && !haveRun())
            {
                var id = Singleton<TutorialLevelMng>.Instance.GetAutoCard(false);
                if (0 < id)
                {
                    var temp = TplGeneralCard.GetTpl(id);
                    var list = temp.GetBattleEffect(1);
                    MonoSingleton<DreamBattleMng>.Instance.PlaySpecialCardMore(false, list);
                }
                if (card == eTimingType.BattlingStart || card == eTimingType.BattOrRoud)
                {
                    if (!HaveSpeicalEffect(eBattleSpecialType.NoSkill) && _ActorType == tplGeneral.timingTarget)
                    {
                        // The waiting flag is raised before the animated skill and cleared in its
                        // completion callback, so the battle pauses for the animation.
                        MonoSingleton<DreamBattleMng>.Instance.SetWaitting(true);
                        MonoSingleton<DreamBattleMng>.Instance.PlaySkillHaveAnim(this, GetSkill(), true, 0, false, delegate
                        {
                            MonoSingleton<DreamBattleMng>.Instance.SetWaitting(false);
                        });
                        ShowHudInfo(tplGeneral.GetName());
                    }
                }
            }
            else if (_TimeType == eTimingType.RoundStart && _ActorType == eActorType.Self && !haveRun())
            {
                timingDamgeMore = false;
                // A committed phase change takes this round's place; the skill is not used.
                if (state == eNpcState.ChangeStart)
                {
                    RealChangeState();
                }
                else if (card == eTimingType.RoundStart || card == eTimingType.BattOrRoud)
                {
                    if (!HaveSpeicalEffect(eBattleSpecialType.NoSkill) && _ActorType == tplGeneral.timingTarget)
                    {
                        MonoSingleton<DreamBattleMng>.Instance.PlaySkillHaveAnim(this, GetSkill(), true, 0, true, null);
                        ShowHudInfo(tplGeneral.GetName());
                    }
                    else
                    {
                        // Both fallbacks end the normal attack, which either plays the hand or
                        // closes the round.
                        NormalAttackEnd();
                    }
                }
                else
                {
                    NormalAttackEnd();
                }
            }
            else
            {
                // Every other timing lands here; the converted value is compared only for
                // UseHandCount.
                int value = QTool.TranToInt(_Info);
                if (!haveRun())
                {
                    if (_ActorType == tplGeneral.timingTarget)
                    {
                        // A DamgeMore skill listens to GetDamage events.
                        if (card == _TimeType || (card == eTimingType.DamgeMore && _TimeType == eTimingType.GetDamage))
                        {
                            bool have = true;
                            // UseHandCount fires only when the value matches timingValue exactly.
                            if (_TimeType == eTimingType.UseHandCount)
                            {
                                if (value != tplGeneral.timingValue)
                                {
                                    have = false;
                                }
                            }
                            else if (_TimeType == eTimingType.GetDamage && card == eTimingType.DamgeMore)
                            {
                                // Threshold is the ceiling of the fraction times MaxHp:
                                // timingValue 0.3 with MaxHp 100 gives 30, so the skill fires when
                                // curRoundGetDamage reaches 30, and the latch blocks it for the
                                // rest of that round.
                                int min = QTool.FloatCelling(tplGeneral.timingValue * model.MaxHp);
                                if (timingDamgeMore || model.curRoundGetDamage < min)
                                {
                                    have = false;
                                }
                                else
                                {
                                    timingDamgeMore = true;
                                }
                            }

                            if (have && !HaveSpeicalEffect(eBattleSpecialType.NoSkill))
                            {
                                MonoSingleton<DreamBattleMng>.Instance.PlaySkillNoAnim(this, GetSkill(), 0, _Info, true);
                                ShowHudInfo(tplGeneral.GetName());
                            }
                        }
                    }
                }
            }
        }

        private void ShowHudInfo(string _Str)
        {
            if (!string.IsNullOrEmpty(_Str))
            {
                // The offset grows with the action height: height 2 places the text 110 units up
                // (2 * 50 + 10).
                int height = MonoSingleton<DreamBattleMng>.Instance.UICtr.GetAiAction().GetActionHeight();
                GetFirstOne().ShowHud(_Str, Vector3.up * (height * 50 + 10));
            }
        }

        /// <summary>
        /// 立刻进入下一回合
        /// </summary>
        public override void EndRoundNow()
        {
            AttackEnd(null);
        }

        /// <summary>
        /// After a committed change the round ends without playing the hand, and state becomes End;
        /// otherwise the hand is played.
        /// </summary>
        public override void NormalAttackEnd()
        {
            base.NormalAttackEnd();
            if (state == eNpcState.ChangeStart)
            {
                state = eNpcState.End;
                EndRoundNow();
            }
            else
            {
                AttackEnd(Model.ListHand);
            }
        }

        protected override int ExtraOpExtraHp(int _ExtraHp)
        {
            int hp = _ExtraHp;
            var value = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(10);
            // Scaled and rounded up: 10 with an affix value of 0.25 gives 12.5, which becomes 13.
            hp = QTool.FloatCelling(hp * (1 + value));
            return hp;
        }

        protected override int ExtraOpCurHp(int _Hp)
        {
            int hp = _Hp;
            var value = MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(11);
            hp = QTool.FloatCelling(hp * (1 + value));
            return hp;
        }

        public override float ExtraOpDamageAddScale()
        {
            return MonoSingleton<DreamMapMng>.Instance.GetMapAffixValue(3);
        }

        /// <summary>
        /// After the base attack, each affix that is present adds its buff to the opposing actor,
        /// so several buffs can land in one attack.
        /// </summary>
        public override void ActorAttack(int _Value)
        {
            base.ActorAttack(_Value);
            var other = MonoSingleton<DreamBattleMng>.Instance.GetOtherCtr(this);
            if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(13))
            {
                BuffTool.AddBuff(1000, other);
            }
            if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(14))
            {
                BuffTool.AddBuff(1100, other);
            }
            if (MonoSingleton<DreamMapMng>.Instance.HaveMapAffixValue(15))
            {
                BuffTool.AddBuff(900, other);
            }
        }

        void AttackEnd(List<JsonCardModel> _List)
        {
            // A null or empty hand ends this side's play and passes control across.
            if (_List == null || _List.Count < 1)
            {
                MonoSingleton<DreamBattleMng>.Instance.ChangeCtr();
            }
            else if (0 < _List.Count)
            {
                var card = _List[0];
                int cardId = card.GetTid();
                // Only positive ids trigger the right-side card UI; PlayCard runs for every card.
                if (0 < cardId)
                {
                    MonoSingleton<DreamBattleMng>.Instance.UICtr.RightPlayCard();
                }
                //播放手牌动画
                MonoSingleton<DreamBattleMng>.Instance.PlayCard(this, card, false);
                // A card with a non-positive id lets play continue at once with the current hand.
                if (cardId <= 0)
                {
                    AttackEnd(model.ListHand);
                }
                else
                {
                    bool showName = CheckShowName(card.GetTid());
                    if (showName)
                    {
                        ShowHudInfo(card.GetName());
                    }
                }
            }
            else
            {
                Debug.Log("AI手牌的数量:"+_List.Count);
            }
        }

        private bool CheckShowName(int _Id)
        {
            // Names are hidden only for ids strictly between 5000 and 5030: 5010 hides its name,
            // while 5000 and 5030 show theirs.
            bool isShow = 5000 < _Id && _Id < 5030;
            return !isShow;
        }

        public override void OpSpeicalEffect(eBattleSpecialType _Type, bool _Remove = false)
        {
            base.OpSpeicalEffect(_Type, _Remove);
            // The id killed here is the one given to WaitTime below, so each change of effects
            // restarts the one-second delay instead of adding another.
            DG.Tweening.DOTween.Kill("npcwaitinfo");
            if (haveRun())
            {
                QTool.WaitTime(1f, SpecialDeal, "npcwaitinfo");
            }
        }

        void SpecialDeal()
        {
            // Run is checked before dead, so escape wins when both effects are present.
            if (HaveSpeicalEffect(eBattleSpecialType.NpcReadRun))
            {
                MonoSingleton<DreamBattleMng>.Instance.Escape(false);
            }
            else if (HaveSpeicalEffect(eBattleSpecialType.NpcReadDead))
            {
                MonoSingleton<DreamBattleMng>.Instance.BattleOver(false);
            }
        }

        bool haveRun()
        {
            // True when either effect is present; every skill trigger in SkillTimming is gated on
            // this being false.
            return HaveSpeicalEffect(eBattleSpecialType.NpcReadDead) || HaveSpeicalEffect(eBattleSpecialType.NpcReadRun);
        }

        private MapBattlingUICtr GetUIRoot()
        {
            if (null == _root)
            {
                _root = MonoSingleton<DreamBattleMng>.Instance.UICtr;
            }
            return _root;
        }

        public override bool IsUser()
        {
            return false;
        }

        public SkillModel GetSkill()
        {
            return model.skills[0];
        }

        protected override void CutHpTrigger()
        {
            base.CutHpTrigger();
            // The change is armed only for the HpLess50 timing, and only from Normal, so it
            // happens at most once per battle.
            if (model.npc.partTiming == eNpcStateChangeTiming.HpLess50)
            {
                if (model.CurHpLesstham(0.5f))
                {
                    if (state == eNpcState.Normal)
                    {
                        state = eNpcState.ChangingTrigger;
                    }
                }
            }
        }

        public override bool IsChangingState()
        {
            base.IsChangingState();
            // Stays true from arming until NormalAttackEnd or the delayed callback in
            // RealChangeState sets End.
            return state == eNpcState.ChangingTrigger || state == eNpcState.ChangeStart;
        }

        protected override bool GetNeedShuffle()
        {
            return false;
        }

        void ChangeState()
        {
            // Handler for NpcChangeStart that acts only when the change is armed; it makes the
            // left side end its round, so the next own RoundStart runs RealChangeState.
            if (state == eNpcState.ChangingTrigger)
            {
                state = eNpcState.ChangeStart;
                MonoSingleton<DreamBattleMng>.Instance.Left.OpSpeicalEffect(eBattleSpecialType.EndRoundNow);
            }
        }

        void RealChangeState()
        {
            GetFirstOne().PlayChangeStateAnim();
            ShowHudInfo("暴怒");

            // The skill is replaced, at level 1, only when a template exists for featureCard2.
            var temp = TplGeneralCard.GetTpl(model.npc.featureCard2);
            if (temp != null)
            {
                var s2 = new SkillModel(model.npc.featureCard2, 1);
                model.skills[0] = s2;
            }

            var deck = model.npc.GetDeck2();
            // An empty second deck falls back to the first deck.
            if (deck.Count < 1)
            {
                deck = model.npc.GetDeck1();
            }
            // Cards are rebuilt from the level and map star, then the hand is set up and the UI
            // refreshed, in that order.
            model.InitCard(deck, model.Level, MonoSingleton<DreamMapMng>.Instance.Info.GetStar());
            InitHandCard();
            MonoSingleton<DreamBattleMng>.Instance.UICtr.UpdateAllUIInfo();

            var id = model.npc.partAction;
            // With a partAction of 0 no card is played, and the round ends after one second;
            // otherwise the spawned card is played.
            if (id == 0)
            {
                QTool.WaitTime(1f, delegate
                {
                    state = eNpcState.End;
                    EndRoundNow();
                }, string.Empty);
            }
            else
            {
                var card = Singleton<CardLoadMng>.Instance.SpawnCard(id);
                MonoSingleton<DreamBattleMng>.Instance.PlayCard(this, card, false);
            }
        }

        protected override List<int> GuideUpdate()
        {
            var list = base.GuideUpdate();
            // While guide step 2 is active the base list stands; otherwise an active step 3 forces
            // the single card 5301.
            bool guid = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[2], eTplType.Tutorial);
            if (!guid)
            {
                guid = MonoSingleton<QGuideManager>.Instance.Guiding(QGuideManager.guideLBC[3], eTplType.Tutorial);
                if (guid)
                {
                    list = new List<int>() { 5301 };
                }
            }

            // A non-empty testCard list overrides both of those results.
            if (0 < testCard.Count)
            {
                list = testCard;
            }
            return list;
        }

        public List<int> testCard = new List<int>();
    }
}
