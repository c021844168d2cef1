/*
 * Runs a two-sided card battle between a left actor, whose death opens the loser screen, and a
 * right actor. BattlingInit builds both actor controllers, opens the battle popup and starts the
 * left turn. ChangeCtr and OtherStartRound then pass the turn, or repeat it when an extra round
 * was granted. The PlayCard and PlaySkill methods apply effects into a DealPowerResoultModel, and
 * UpdateHudInfo shows the outcome, split over combo hits. BattleOver, Escape and Exit end the
 * fight. isBattling gates play as soon as the fight is decided, while the controllers stay alive
 * until Exit clears them.
 */
namespace JiangHu
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using UnityEngine;
    using XLua;

    [Hotfix]
    public class DreamBattleMng : MonoSingleton<DreamBattleMng>
    {
        /// <summary>
        /// Turn counter set to 1 in BattlingInit and raised once per successful ChangeCtr,
        /// including turns repeated by an extra round.
        /// </summary>
        public int CurRound;
        /// <summary>
        /// Cleared by BattleOver, Escape or Exit. BattlingIsOver reports its inverse, and every
        /// play and turn change checks it first.
        /// </summary>
        private bool isBattling;
        /// <summary>
        /// Set by SetExtraRound and passed to EndRound. OtherStartRound consumes it, so one grant
        /// gives exactly one repeated turn.
        /// </summary>
        public bool IsHaveExtraRound;
        /// <summary>
        /// True while hand-card movement plays out after a user turn or at battle start.
        /// CheckPlayCard rejects cards with WaitChanging during that time.
        /// </summary>
        private bool isWaitChanging;
        private MapItemData mapEventData;
        private MapBattlingUICtr uiCtr;
        private BattleActorCtr leftCtr;
        private BattleActorCtr rightCtr;
        private bool isLeftCtr;
        /// <summary>
        /// Scratch list reused by GetNum to hold the per-hit split of a value, so it is not
        /// reallocated for every hit.
        /// </summary>
        private List<int> listTemp = new List<int>();

        public DreamBattleMng()
        {
        }

        /// <summary>
        /// The order matters here. The popup must be open before the actors get their UI parent,
        /// and before SetWaitting, which refreshes that UI. Any exception is only logged, so a
        /// failure partway can leave the battle half set up.
        /// </summary>
        public void BattlingInit(BattleInitData _Data)
        {
            try
            {
                MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.dream_battling_bgsound, 0.5f);
                Singleton<DreamPlayerMng>.Instance.EnterBattling();
                this.IsHaveExtraRound = false;
                this.MapEventData = _Data.MapEventData;
                this.leftCtr = this.GetOneHero(true, _Data.LeftActor, _Data.LeftHeroCtr);
                this.rightCtr = this.GetOneHero(false, _Data.RightActor, _Data.RightHeroCtr);
                // The left side always takes the first turn.
                this.IsLeftCtr = true;
                this.CurRound = 1;
                this.isBattling = true;
                this.uiCtr = MonoSingleton<QUISingleton>.Instance.OpenPopupNoMask(eABType.UI_Map, QUIName_Dream.MapBattlingUICtr.ToString(), new object[0]) as MapBattlingUICtr;
                this.leftCtr.InitBattingStart(this.uiCtr.GetActorParent(), this.uiCtr);
                this.rightCtr.InitBattingStart(this.uiCtr.GetActorParent(), this.uiCtr);
                this.leftCtr.BattingStart();
                this.rightCtr.BattingStart();
                this.uiCtr.InitBattling();
                this.leftCtr.TriggerInfo(eTimingType.BattlingStart, eActorType.Self, null, false);
                // Blocks card play while the opening hand is animated. The right side's
                // battle-start effects fire only after that delay, while the left side's fire
                // immediately.
                this.SetWaitting(true);
                float waitTimerByHandCard = this.GetWaitTimerByHandCard();
                QTool.WaitTime(waitTimerByHandCard, delegate {
                    this.SetWaitting(false);
                    this.rightCtr.TriggerInfo(eTimingType.BattlingStart, eActorType.Self, null, false);
                }, string.Empty);
                // The left starts its first round with false, while every later round start passes
                // true.
                this.leftCtr.StartRound(false);
                this.uiCtr.BattlingStart();
            }
            catch (Exception exception)
            {
                Debug.Log(exception.Message + ": " + exception.StackTrace);
            }
        }

        public void SetTutorName(string _Name)
        {
            if (this.uiCtr != null)
            {
                this.uiCtr.ShowTutorName(_Name);
            }
        }

        /// <summary>
        /// Runs only once per fight because isBattling is cleared at once. The result screen or
        /// reward waits one second so the death can be seen.
        /// </summary>
        public void BattleOver(bool _IsLeftDead)
        {
            if (this.isBattling)
            {
                this.isBattling = false;
                if (_IsLeftDead)
                {
                    this.leftCtr.Dead();
                }
                else
                {
                    this.rightCtr.Dead();
                }
                QTool.WaitTime(1f, delegate {
                    if (_IsLeftDead)
                    {
                        MapBattleLoserUICtr.Open();
                    }
                    else
                    {
                        this.leftCtr.TriggerInfo(eTimingType.BattlingWin, eActorType.Self, null, false);
                        if (MonoSingleton<DreamMapMng>.Instance.OnDreaming())
                        {
                            MapItemData mapEventData = this.MapEventData;
                            // HP lost in the fight, passed to the map on a win. For example, a
                            // StartHp of 50 and a current HP of 32 gives 18.
                            int num = this.leftCtr.Model.StartHp - this.leftCtr.GetCurHp();
                            MonoSingleton<DreamMapMng>.Instance.BattlingWin(mapEventData, num);
                        }
                        else
                        {
                            Singleton<TutorialLevelMng>.Instance.BattlingWin();
                        }
                    }
                }, string.Empty);
            }
        }

        /// <summary>
        /// Safe to call when no battle is active: teardown runs only while controllers exist.
        /// Nulling them makes IsBattling return false. Map music resumes unless the whole dream is
        /// being left.
        /// </summary>
        public void Exit(bool _ExitDream = false)
        {
            if (this.leftCtr != null)
            {
                this.uiCtr.EndUIInfo();
                this.leftCtr.End();
                this.rightCtr.End();
                this.isBattling = false;
                this.leftCtr = null;
                this.rightCtr = null;
            }
            MonoSingleton<QApp>.Instance.SelfGCCollect();
            if (!_ExitDream)
            {
                MonoSingleton<QAudioSingleton>.Instance.PlayMusicAudio(QAudioName.dream_map_bgsound, 0.5f);
            }
        }

        /// <summary>
        /// Ends the fight without a winner. It first passes the player manager the gap between its
        /// stored HP and the left actor's battle HP; for example, 40 stored and 25 in battle gives
        /// 15.
        /// </summary>
        public void Escape(bool _IsLeft)
        {
            if (this.isBattling)
            {
                this.isBattling = false;
                DreamPlayerMng mng = Singleton<DreamPlayerMng>.Instance;
                int num = mng.GetCurHp() - this.Left.GetCurHp();
                mng.OpCurHp(num);
                // A left escape closes at once. A right escape marks the map event
                // FinshSusNoClick, turns the right figure away and plays its move animation, then
                // closes after 0.5 seconds.
                if (_IsLeft)
                {
                    this.Exit(false);
                    MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                }
                else
                {
                    this.MapEventData.SetEventState(eMapEventState.FinshSusNoClick);
                    QSpinePeopleCtr firstOne = this.rightCtr.GetFirstOne();
                    firstOne.SetDir(false);
                    firstOne.PlayAnim(eAnimState.Move, null, null);
                    QTool.WaitTime(0.5f, delegate {
                        this.Exit(false);
                        MonoSingleton<DreamMapMng>.Instance.FinshMapEvent();
                    }, string.Empty);
                }
            }
        }

        public void SetExtraRound()
        {
            this.IsHaveExtraRound = true;
        }

        /// <summary>
        /// Becomes true once the fight is decided, even while controllers still exist. Compare
        /// IsBattling, which stays true until Exit.
        /// </summary>
        public bool BattlingIsOver()
        {
            return !this.isBattling;
        }

        public bool IsBattling()
        {
            return (this.leftCtr != null);
        }

        /// <summary>
        /// With n cards in hand, the delay is ((n - 1) * 1.5 + 1) * normalMoveTime + 0.01. For
        /// example, 3 cards give 4 * normalMoveTime + 0.01 and 1 card gives normalMoveTime + 0.01.
        /// </summary>
        private float GetWaitTimerByHandCard()
        {
            int listHandCount = this.leftCtr.GetListHandCount();
            float num = listHandCount;
            float num3 = ((num - 1f) * 1.5f + 1f) * BattleActorLeftUICtr.normalMoveTime;
            return (num3 + 0.01f);
        }

        /// <summary>
        /// Also refreshes all battle UI, so uiCtr must already be open.
        /// </summary>
        public void SetWaitting(bool _Wait)
        {
            this.isWaitChanging = _Wait;
            this.uiCtr.UpdateAllUIInfo();
        }

        public bool IsWaittng()
        {
            return this.isWaitChanging;
        }

        /// <summary>
        /// Returns false and changes nothing if the fight is over or the current actor is still
        /// attacking. Otherwise it ends the turn and schedules the next one. After a user turn, the
        /// next turn waits for the hand-card animation; after the other side's turn, it starts at
        /// once.
        /// </summary>
        public bool ChangeCtr()
        {
            bool flag = true;
            if (!this.isBattling)
            {
                flag = false;
            }
            else
            {
                BattleActorCtr curActor = this.GetCurActor();
                flag = !curActor.IsAttacking();
                if (flag)
                {
                    this.CurRound++;
                    curActor.EndRound(this.IsHaveExtraRound);
                    this.uiCtr.EndRound(curActor.IsUser());
                    if (curActor.IsUser())
                    {
                        this.SetWaitting(true);
                        QTool.WaitTime(this.GetWaitTimerByHandCard(), delegate {
                            this.SetWaitting(false);
                            this.OtherStartRound(curActor);
                        }, string.Empty);
                    }
                    else
                    {
                        this.OtherStartRound(curActor);
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// With an extra round pending, the actor that just ended starts again and the flag is
        /// reset. Otherwise IsLeftCtr flips and the opposite actor starts. The UI is told whether
        /// the new turn belongs to the user.
        /// </summary>
        private void OtherStartRound(BattleActorCtr curActor)
        {
            BattleActorCtr otherCtr = this.GetOtherCtr(curActor);
            bool flag = false;
            if (this.IsHaveExtraRound)
            {
                this.IsHaveExtraRound = false;
                curActor.StartRound(true);
                flag = curActor.IsUser();
            }
            else
            {
                this.IsLeftCtr = !this.IsLeftCtr;
                otherCtr.StartRound(true);
                flag = otherCtr.IsUser();
            }
            this.UICtr.StartRound(flag);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure is returned: fight over, either side
        /// at 0 HP, waiting, not this actor's turn, opponent changing state (user only), empty
        /// hand, and lan below the card's cost. The cost check is skipped when the card has the
        /// touZhi effect. A summon card also needs fewer pets than TplCardSummon.MaxCount. A
        /// pending EndRoundNow effect yields WaitChanging even when everything else passes.
        /// </summary>
        public ePlayCardErrorCode CheckPlayCard(BattleActorCtr _Ctr, JsonCardModel _Info)
        {
            ePlayCardErrorCode eSus = ePlayCardErrorCode.None;
            if (!this.isBattling)
            {
                eSus = ePlayCardErrorCode.BattlingEnd;
                return eSus;
            }
            if (this.leftCtr.GetCurHp() <= 0)
            {
                eSus = ePlayCardErrorCode.PlayerDead;
                return eSus;
            }
            if (this.rightCtr.GetCurHp() <= 0)
            {
                eSus = ePlayCardErrorCode.NpcDead;
                return eSus;
            }
            if (this.isWaitChanging)
            {
                eSus = ePlayCardErrorCode.WaitChanging;
                return eSus;
            }
            if (!_Ctr.IsCurRound(this.IsLeftCtr))
            {
                eSus = ePlayCardErrorCode.NoCtr;
                return eSus;
            }
            if (_Ctr.IsUser() && this.GetOtherCtr(_Ctr).IsChangingState())
            {
                eSus = ePlayCardErrorCode.AIChanging;
                return eSus;
            }
            int listHandCount = _Ctr.GetListHandCount();
            if (listHandCount <= 0)
            {
                eSus = ePlayCardErrorCode.HandCardLimit;
                return eSus;
            }
            int useValueHaveActor = _Info.GetUseValueHaveActor(_Ctr);
            int lan = _Ctr.GetLan();
            if (lan < useValueHaveActor && !_Info.HaveBattleEffect(BattleEffectModel.touZhi))
            {
                eSus = ePlayCardErrorCode.PowerLimit;
                return eSus;
            }
            bool flag = true;
            if (_Info.GetCardType() == eCardType.ZhaoHuan)
            {
                flag = _Ctr.GetPetCount() < TplCardSummon.MaxCount;
            }
            if (flag)
            {
                if (_Ctr.HaveSpeicalEffect(eBattleSpecialType.EndRoundNow))
                {
                    eSus = ePlayCardErrorCode.WaitChanging;
                }
                else
                {
                    eSus = ePlayCardErrorCode.Sus;
                }
            }
            else
            {
                eSus = ePlayCardErrorCode.SummonLimit;
            }
            return eSus;
        }

        private BattleActorCtr GetCurActor()
        {
            if (this.IsLeftCtr)
            {
                return this.leftCtr;
            }
            return this.rightCtr;
        }

        public BattleActorCtr GetActor(bool _IsLeft)
        {
            if (_IsLeft)
            {
                return this.leftCtr;
            }
            return this.rightCtr;
        }

        /// <summary>
        /// Any value other than the left controller, including one that is neither side, returns
        /// the left controller.
        /// </summary>
        public BattleActorCtr GetOtherCtr(BattleActorCtr _Self)
        {
            if (this.leftCtr.Equals(_Self))
            {
                return this.rightCtr;
            }
            return this.leftCtr;
        }

        public void PlayerStartSelectCard(eSelectCardType _Type)
        {
            this.uiCtr.PlayerStartSelectCard(_Type);
        }

        public void PlayerSelectCardAddPower(int _CardType, BattleEffectModel _Power)
        {
            this.uiCtr.PlayerSelectCardAddPower(_CardType, _Power);
        }

        /// <summary>
        /// Uses the Skill animation for damaging skills and Buff otherwise, unless the skill
        /// supplies its own animation. Dodge is rolled only when there is damage. The effect is
        /// applied before the attack animation starts. Each hit then calls UpdateHudInfo, and at
        /// the end AttackEnd runs (when requested and the fight is still on), followed by
        /// _DelFinsh.
        /// </summary>
        public void PlaySkillHaveAnim(BattleActorCtr _Self, SkillModel _Skill, bool _Must, int _Index, bool _NormalAttckEnd, Action _DelFinsh = null)
        {
            bool flag = _Skill.HaveDamage();
            eAnimState atk = !flag ? eAnimState.Buff : eAnimState.Skill;
            if (_Skill.IsSkillExtraDeal())
            {
                atk = _Skill.GetSkillAnim();
            }
            DealPowerResoultModel _Resoult = new DealPowerResoultModel(_Self);
            _Resoult.SetState(atk);
            if (flag)
            {
                _Resoult.SetDodge(_Resoult.other.CheckDodge());
            }
            _Self.PlaySkill(_Skill, _Resoult, _Must, null);
            ActorAttackInfo _Info = new ActorAttackInfo(true, delegate (DealPowerResoultModel Resoult, int ComboCount, int ComboIndex) {
                this.UpdateHudInfo(Resoult, ComboCount, ComboIndex);
            }, delegate (DealPowerResoultModel _Attack) {
                if (_NormalAttckEnd && (this.isBattling && (_Attack != null)))
                {
                    _Attack.attacker.AttackEnd();
                }
                if (_DelFinsh != null)
                {
                    _DelFinsh();
                }
            });
            _Info.SetResoultInfo(_Resoult);
            _Self.PlayAttack(_Info, _Index);
        }

        /// <summary>
        /// Applies the skill and shows its whole result at once as a single hit, with no attack
        /// sequence.
        /// </summary>
        public void PlaySkillNoAnim(BattleActorCtr _Self, SkillModel _Skill, int _Index, object _TimingInfo, bool _BuffAnim)
        {
            BattleActorCtr otherCtr = this.GetOtherCtr(_Self);
            _Self.PlaySkillAnim(_Index);
            DealPowerResoultModel resultModel = new DealPowerResoultModel(_Self);
            if (_Skill.HaveDamage())
            {
                resultModel.SetDodge(otherCtr.CheckDodge());
            }
            _Self.PlaySkill(_Skill, resultModel, true, _TimingInfo);
            if (_BuffAnim)
            {
                _Self.GetFirstOne().PlayAnim(eAnimState.Buff, null, null);
            }
            this.UpdateHudInfo(resultModel, 1, 1);
        }

        /// <summary>
        /// All effects write into one shared result. Dodge is re-rolled for each damaging effect,
        /// so the last roll is the one that stands. Effect types with no handler from the factory
        /// are skipped. The HUD is updated once at the end.
        /// </summary>
        public void PlaySpecialCardMore(bool _IsLeft, List<BattleEffectModel> _Model)
        {
            BattleActorCtr actor = this.GetActor(!_IsLeft);
            BattleActorCtr _Self = this.GetActor(_IsLeft);
            DealPowerResoultModel result = new DealPowerResoultModel(_Self);
            int index = 0;
            while (index < _Model.Count)
            {
                if (_Model[index].HaveDamage())
                {
                    result.SetDodge(actor.CheckDodge());
                }
                DealCardPower power = DealCardPowerFactroy.GetDeal(_Model[index].EffectType);
                if (power != null)
                {
                    power.Deal(_Self, _Model[index], result);
                }
                index++;
            }
            this.UpdateHudInfo(result, 1, 1);
        }

        public void PlaySpecialCardOne(bool _IsLeft, BattleEffectModel _Model)
        {
            BattleActorCtr actor = this.GetActor(!_IsLeft);
            BattleActorCtr _Self = this.GetActor(_IsLeft);
            DealPowerResoultModel result = new DealPowerResoultModel(_Self);
            if (_Model.HaveDamage())
            {
                result.SetDodge(actor.CheckDodge());
            }
            DealCardPower power = DealCardPowerFactroy.GetDeal(_Model.EffectType);
            if (power != null)
            {
                power.Deal(_Self, _Model, result);
            }
            this.UpdateHudInfo(result, 1, 1);
        }

        /// <summary>
        /// Applies the card immediately through PlayCardNoAnim without a HUD update. Only cards
        /// with a positive tid then play an attack, whose per-hit callbacks show the result.
        /// </summary>
        public void PlayCard(BattleActorCtr _Actor, JsonCardModel _Info, bool _Use = true)
        {
            if (!this.BattlingIsOver())
            {
                DealPowerResoultModel resoult = this.PlayCardNoAnim(_Actor, _Info, _Use, false);
                if (0 < _Info.GetTid())
                {
                    ActorAttackInfo _Info2 = new ActorAttackInfo(this.IsLeftCtr, delegate (DealPowerResoultModel Resoult, int ComboCount, int _ComboIndex) {
                        this.UpdateHudInfo(Resoult, ComboCount, _ComboIndex);
                    }, delegate (DealPowerResoultModel Resoult) {
                        if (this.isBattling && (Resoult != null))
                        {
                            Resoult.attacker.AttackEnd();
                        }
                        Resoult.Clear();
                    });
                    _Info2.SetResoultInfo(resoult);
                    if (resoult.other.GetCurHp() <= 0)
                    {
                        // The card has already been applied, so a target at 0 HP here means this
                        // attack is the killing blow.
                        _Info2.SetLastAtk();
                    }
                    resoult.attacker.PlayAttack(_Info2);
                }
            }
        }

        /// <summary>
        /// Returns null once the fight is over. Otherwise it records cards played by the user,
        /// rolls dodge for damaging cards and applies the card to the result. It then moves the
        /// attacker's object last among its siblings so it draws on top, and tells the UI, passing
        /// whether the card is removed. The HUD is updated only when _UpdaetHudNow is set.
        /// </summary>
        public DealPowerResoultModel PlayCardNoAnim(BattleActorCtr _Actor, JsonCardModel _Info, bool _Use, bool _UpdaetHudNow)
        {
            if (this.BattlingIsOver())
            {
                return null;
            }
            if (_Actor.IsUser())
            {
                Singleton<DreamPlayerMng>.Instance.RecordPlayCard(_Info);
            }
            eAnimState eSus = (!_Info.HaveDamage()) ? eAnimState.Buff : eAnimState.Atk;
            DealPowerResoultModel resultModel = new DealPowerResoultModel(_Actor);
            resultModel.isPlayCard = true;
            if (_Info.HaveDamage())
            {
                resultModel.SetDodge(resultModel.other.CheckDodge());
            }
            resultModel.attacker.PlayCard(_Info, _Use, resultModel);
            resultModel.attacker.transform.SetAsLastSibling();
            resultModel.SetState(eSus);
            this.uiCtr.StartPlayCard(resultModel.attacker, _Info, resultModel.isNeedRemove);
            if (_UpdaetHudNow)
            {
                this.UpdateHudInfo(resultModel, 1, 1);
            }
            return resultModel;
        }

        /// <summary>
        /// Creates a non-UI object named ActorCtr_left or ActorCtr_right and adds LeftBAC or
        /// RightBAC to it. The actor model and spine figures are bound to it before it is returned.
        /// </summary>
        private BattleActorCtr GetOneHero(bool _IsLeft, BattleActorModel _Model, List<QSpinePeopleCtr> _List)
        {
            string name = "ActorCtr_";
            name = name + (!_IsLeft ? "right" : "left");
            GameObject noneUIGo = QTool.GetNoneUIGo(name);
            BattleActorCtr ctr = null;
            if (_IsLeft)
            {
                ctr = noneUIGo.AddComponent<LeftBAC>();
            }
            else
            {
                ctr = noneUIGo.AddComponent<RightBAC>();
            }
            ctr.Init(_Model);
            ctr.SetAnim(_List);
            return ctr;
        }

        /// <summary>
        /// Hits before the last show only each side's share of the HP change. The last hit, which
        /// is the only hit under the default 1 and 1, shows every result type, with HP through OpHp
        /// and the rest through ShowHudInfo, and then closes the card play in the UI. A dodge flag
        /// is cleared when self WantDamage is not positive.
        /// </summary>
        public void UpdateHudInfo(DealPowerResoultModel Resoult, int _ComboCount = 1, int _ComboIndex = 1)
        {
            if (_ComboIndex == _ComboCount)
            {
                BattleActorCtr attacker = null;
                bool dodge = Resoult.GetDodge();
                if (dodge && (Resoult.GetInfo(eActorType.Self, eBattleResoultType.WantDamage) <= 0))
                {
                    Resoult.SetDodge(false);
                }
                foreach (KeyValuePair<eActorType, Dictionary<eBattleResoultType, int>> pair in Resoult.GetInfo())
                {
                    if (pair.Key == eActorType.Other)
                    {
                        attacker = Resoult.other;
                    }
                    else if (pair.Key == eActorType.Self)
                    {
                        attacker = Resoult.attacker;
                    }
                    foreach (KeyValuePair<eBattleResoultType, int> pair2 in pair.Value)
                    {
                        if (pair2.Key == eBattleResoultType.Hp)
                        {
                            this.OpHp(Resoult, pair.Key, _ComboCount, _ComboIndex);
                            continue;
                        }
                        attacker.ShowHudInfo(pair2.Key, pair2.Value, true);
                    }
                }
                this.uiCtr.OnePlayCardEnd(Resoult.attacker, Resoult.isPlayCard);
            }
            else
            {
                this.OpHp(Resoult, eActorType.Self, _ComboCount, _ComboIndex);
                this.OpHp(Resoult, eActorType.Other, _ComboCount, _ComboIndex);
            }
        }

        /// <summary>
        /// Picks the attacker for Self and the target otherwise, then shows this hit's share of the
        /// HP change. It also raises NpcChangeStart.
        /// </summary>
        private void OpHp(DealPowerResoultModel _Model, eActorType _Self, int _ComboCount = 1, int _ComboIndex = 1)
        {
            BattleActorCtr _Actor = (_Self != eActorType.Self) ? _Model.other : _Model.attacker;
            if (_Actor != null)
            {
                int num = _Model.GetInfo(_Self, eBattleResoultType.Hp);
                int num2 = this.GetNum(num, _ComboCount, _ComboIndex);
                _Actor.ShowHudInfo(eBattleResoultType.Hp, num2, true);
                MonoSingleton<QEventSingleton>.Instance.RunEvent(QEventName.NpcChangeStart);
            }
        }

        /// <summary>
        /// Splits _Num into _ComboCount parts, each being the remainder divided by the slots left,
        /// so rounding leftovers fall to later hits. For example, 10 over 3 hits gives 3, 3, 4, and
        /// index 3 returns 4. _ComboIndex must be between 1 and _ComboCount.
        /// </summary>
        private int GetNum(int _Num, int _ComboCount, int _ComboIndex)
        {
            this.listTemp.Clear();
            int num = 0;
            for (int i = 1; i <= _ComboCount; i++)
            {
                num = _Num / ((_ComboCount - i) + 1);
                _Num -= num;
                this.listTemp.Add(num);
            }
            return this.listTemp[_ComboIndex - 1];
        }

        public MapItemData MapEventData
        {
            get
            {
                return this.mapEventData;
            }
            private set
            {
                this.mapEventData = value;
            }
        }

        public MapBattlingUICtr UICtr
        {
            get
            {
                return this.uiCtr;
            }
        }

        public BattleActorCtr Left
        {
            get
            {
                return this.leftCtr;
            }
        }

        public BattleActorCtr Right
        {
            get
            {
                return this.rightCtr;
            }
        }

        /// <summary>
        /// True while it is the left actor's turn. Only turn handling inside this class changes it,
        /// and CheckPlayCard passes it to IsCurRound.
        /// </summary>
        public bool IsLeftCtr
        {
            get
            {
                return this.isLeftCtr;
            }
            private set
            {
                this.isLeftCtr = value;
            }
        }
    }

	/// <summary>
	/// Value type carrying one hit's hurt type and damage, an mp amount, an mpDun amount and two
	/// flags. The constructor zeroes both mp fields and clears isPlayCard.
	/// </summary>
	[Hotfix]
	public struct AttackInfo
	{
		public eHurtType type;
		public int damage;
		public int mp;
		public int mpDun;
		public bool isCalcul;
		public bool isPlayCard;

		public AttackInfo(eHurtType _Type, int _Damage, bool _IsCalcul = true)
		{
			this.type = _Type;
			this.damage = _Damage;
			this.mp = 0;
			this.mpDun = 0;
			this.isCalcul = _IsCalcul;
			this.isPlayCard = false;
		}

		/// <summary>
		/// Stores _CutHp into mpDun alongside mp.
		/// </summary>
		public void SetMpInfo(int _Mp, int _CutHp)
		{
			this.mp = _Mp;
			this.mpDun = _CutHp;
		}
	}
}
