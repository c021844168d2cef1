/*
 * Drives the battle screen: it finds its child widgets, ties them to the left (player) and right
 * actors held by DreamBattleMng, and refreshes stats, HP bars, buff panels, top card rows and pile
 * counts when the battle calls its round, card and HP hooks. Init must run first, because every
 * widget field stays null until Init and InitSomeInfo look it up; InitBattling then fills them for
 * one fight and EndUIInfo tears down its animation state. Card flight animations take card views
 * from a shared pool and give them back when their move tween completes. HP is kept in the panel's
 * own counters, clamped, drawn as a two-layer bar, and reaching zero reports the loser to the
 * battle manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace JiangHu
{
    public class MapBattlingUICtr : QUIPanel
    {
        /// <summary>
        /// Player-side controller for the hand, the end-round button and the auto button; it is
        /// public and is given this panel in Init.
        /// </summary>
        public BattleActorLeftUICtr leftUserUICtr = null;
        /// <summary>
        /// Pool of card views that every flying-card animation spawns from and returns to.
        /// </summary>
        BattleCardUIPool pool = null;
        Transform traDragParent = null;
        RectTransform actorParent = null;
        Transform traMapFont = null;
        Image imgLeftHead = null;
        Image imgLeftHp = null; // 左侧英雄血量图
        /// <summary>
        /// Lagging HP layer: it trails imgLeftHp so that the change in HP stays visible while it
        /// animates.
        /// </summary>
        Image imgLeftHp1 = null; // 左侧英雄血量图(滞留效果)
        Image imgLeftExtraHp = null; // 左侧英雄额外血量图
        Text texLeftAtk = null;
        Text texLeftDef = null;
        Text texLeftExtraHp = null; // 左侧英雄的额外血量
        Text texLeftHp = null; // 左侧英雄血量文本 
        Text texTutorName = null; // 导师技能名称
        Image imgRightHead = null;
        Image imgRightHp = null; // 右侧英雄血量图
        Image imgRightHp1 = null; // 右侧英雄血量图（滞留效果)
        Image imgRightExtraHp = null; // 右侧英雄额外血量
        Text texRightAtk = null;
        Text texRightDef = null;
        Text texRightExtraHp = null; // 右侧英雄的额外血量
        Text texRightHp = null; // 右侧英雄血量文本
        BuffUICtr leftBuff = null;
        BuffUICtr rightBUff = null;
        EventTrigger traLeftHeadInfo = null;
        EventTrigger traRightHeadInfo = null;
        /// <summary>
        /// Point that right-side and trap card animations start from.
        /// </summary>
        Transform traRightCardPoint = null;
        TopCardInfoUICtr leftTopCardInfo = null;
        /// <summary>
        /// AI action row; unlike the other two top rows it also gets EndRound, PlayCard and count
        /// refreshes.
        /// </summary>
        AITopAttackInfoUICtr rightTopCard = null;
        TopCardInfoUICtr rightTopCardInfo = null;

        Image imgPower = null; // 左侧英雄势力图
        Text texPower = null; // 幻力值
        Text texPool = null; // 牌库卡牌数量
        Text texGive = null; // 弃牌堆卡牌数量

        Button btnEscape = null; // 逃跑按钮
        Text texEscape = null; // 逃跑文本

        /// <summary>
        /// Picks the HeroMp or HeroAp sprite for imgPower in InitBattling.
        /// </summary>
        bool selfIsMp = false;

        /// <summary>
        /// Read live from the battle manager on every access, so it always follows the manager's
        /// current left actor.
        /// </summary>
        public BattleActorCtr leftCtr
        {
            get { return MonoSingleton<DreamBattleMng>.Instance.Left; }
        }

        BattleActorCtr rightCtr
        {
            get { return MonoSingleton<DreamBattleMng>.Instance.Right; }
        }

        /// <summary>
        /// Order matters: InitSomeInfo must fill the widget fields before the hand controller and
        /// the pool are set up.
        /// </summary>
        public override void Init()
        {
            base.Init();
            InitSomeInfo();
            leftUserUICtr = GetGo<BattleActorLeftUICtr>("Left");
            actorParent = GetTra("AllActor") as RectTransform;
            traMapFont = GetTra("mapFont");
            traRightCardPoint = GetTra("traRightCardPoint");
            pool = GetGo<BattleCardUIPool>("CardPool");
            traDragParent = GetGo("DragParent").transform;
            var btnEndRound = GetGo<Button>("BtnEndRound");
            var btnAuto = GetGo<Button>("btnAuto");
            leftUserUICtr.Init(this, btnEndRound, btnAuto);
            pool.Init();
        }

        public Transform GetMapFont()
        {
            return traMapFont;
        }

        public RectTransform GetLeftHead()
        {
            return imgLeftHead.rectTransform;
        }

        public RectTransform GetRightHead()
        {
            return imgRightHead.rectTransform;
        }

        /// <summary>
        /// Looks up every named widget and initialises the buff panels and top card rows; the names
        /// must exist in the prefab.
        /// </summary>
        void InitSomeInfo()
        {
            imgLeftHead = GetImg("imgLeftHead");
            imgLeftHp = GetImg("imgLeftHp");
            imgLeftHp1 = GetImg("imgLeftHp2");
            imgLeftExtraHp = GetImg("imgLeftExtraHp");
            texLeftAtk = GetTex("texLeftAtk");
            texLeftDef = GetTex("texLeftDef");
            texLeftHp = GetTex("texLeftHp");
            texLeftExtraHp = GetTex("texLeftExtraHp");
            texTutorName = GetTex("texTutorName");

            imgRightHead = GetImg("imgRightHead");
            imgRightHp = GetImg("imgRightHp");
            imgRightHp1 = GetImg("imgRightHp2");
            imgRightExtraHp = GetImg("imgRightExtraHp");
            texRightAtk = GetTex("texRightAtk");
            texRightDef = GetTex("texRightDef");
            texRightHp = GetTex("texRightHp");
            texRightExtraHp = GetTex("texRightExtraHp");

            texPower = GetTex("texPower");
            imgPower = GetImg("imgPower");
            texPool = GetTex("texPoolCards");
            texGive = GetTex("texGiveUpCards");

            // Reuses the EventTrigger on each head image for press-and-hover buff popups.
            traLeftHeadInfo = imgLeftHead.GetComponent<EventTrigger>();
            traRightHeadInfo = imgRightHead.GetComponent<EventTrigger>();

            leftBuff = GetGo<BuffUICtr>("LeftBuffInfo");
            rightBUff = GetGo<BuffUICtr>("RightBuffInfo");
            leftBuff.Init();
            rightBUff.Init();
            leftTopCardInfo = GetGo<TopCardInfoUICtr>("leftAttackCard");
            rightTopCard = GetGo<AITopAttackInfoUICtr>("rightAttackCard");
            rightTopCardInfo = GetGo<TopCardInfoUICtr>("rightCardInfo");
            leftTopCardInfo.Init();
            rightTopCard.Init();
            rightTopCardInfo.Init();
            // Both pile buttons open the card list for the left actor only.
            InitBtnHaveSound("btnPool", () => { MapCardsPageUICtr.Open(eCardPoolType.Pool, leftCtr); });
            InitBtnHaveSound("btnGive", () => { MapCardsPageUICtr.Open(eCardPoolType.Giveup, leftCtr); });
            btnEscape = InitBtnHaveSound("BtnEscape",
                () => { MonoSingleton<DreamBattleMng>.Instance.Escape(true); });
            texEscape = GetTex("texEscape");
            texTutorName.gameObject.SetActive(false);
            // Pressing a head opens that side's buff popup, and moving the pointer off it closes
            // the popup again.
            AddEventOnTrigger(traLeftHeadInfo, EventTriggerType.PointerDown, BtnLeftBuffDownClick);
            AddEventOnTrigger(traLeftHeadInfo, EventTriggerType.PointerExit, BtnBuffUpClick);
            AddEventOnTrigger(traRightHeadInfo, EventTriggerType.PointerDown, BtnRightBuffDownClick);
            AddEventOnTrigger(traRightHeadInfo, EventTriggerType.PointerExit, BtnBuffUpClick);
        }

        // 结束
        public void EndUIInfo()
        {
            // Stops pending trap flights so that cards from this fight do not fly into the next
            // one.
            leftUserUICtr.EndBattleInfo();
            leftBuff.Hide();
            rightBUff.Hide();
            if (queTrapCard != null)
            {
                queTrapCard.Clear();
            }

            if (corTrap != null)
            {
                StopCoroutine(corTrap);
            }

            // Needed even after StopCoroutine, because a stopped coroutine never reaches its own
            // line that clears corTrap, and MoveTrapCard would then never start a new one.
            corTrap = null;
        }

        // 初始化战斗信息
        public void InitBattling()
        {
            // Sets up everything for a new fight: binds buffs, picks sprites, shows escape only
            // when the altar effect is CanEscape, and snaps HP bars with no animation.
            leftBuff.SetInfo(leftCtr);
            rightBUff.SetInfo(rightCtr);
            leftUserUICtr.EndSelectCard();
            selfIsMp = leftCtr.GetIsMpFaction();
            var spriteName = selfIsMp ? "HeroMp" : "HeroAp";
            var sprite1 = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, spriteName);
            imgPower.sprite = sprite1;
            // Each image is hidden when its sprite fails to load instead of showing an empty
            // image.
            imgPower.gameObject.SetActive(sprite1 != null);
            var sprite2 = SpriteGetTool.GetHeroIcon(leftCtr.Model.headIconId, eHeroIconType.Fang);
            imgLeftHead.sprite = sprite2;
            imgLeftHead.SetNativeSize();
            imgLeftHead.gameObject.SetActive(sprite2 != null);
            var sprite3 = SpriteGetTool.GetHeroIcon(rightCtr.Model.headIconId, eHeroIconType.Fang);
            imgRightHead.sprite = sprite3;
            imgRightHead.SetNativeSize();
            imgRightHead.gameObject.SetActive(sprite3 !=
                                              null);
            var isHave = Singleton<DreamPlayerMng>.Instance.GetAltarEffect() == eMapEventEffectType.CanEscape;
            btnEscape.gameObject.SetActive(isHave);
            texEscape.gameObject.SetActive(isHave);
            leftUserUICtr.BattlingStart();
            rightTopCard.BattlingStart();
            leftTopCardInfo.BattlingStart();
            rightTopCardInfo.BattlingStart();
            UpdateAllUIInfo(); // 更新牌数量信息
            // With _Now true both bar layers jump straight to their targets.
            UpdateCurHp(true);
        }

        public void BattlingStart()
        {
        }

        public void ShowTutorName(string _Name)
        {
            texTutorName.text = _Name;
            texTutorName.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only the left side's hand controller is told that a round started, but stats, top card
        /// rows and buff panels are refreshed for both sides every round.
        /// </summary>
        public void StartRound(bool _IsLeft)
        {
            if (_IsLeft)
            {
                leftUserUICtr.StartRound();
            }

            UpdateUserNormalInfo();
            UpdateTopBuffCard(true);
            UpdateTopBuffCard(false);
            UpdateTopBuffInfo(true);
            UpdateTopBuffInfo(false);
        }

        /// <summary>
        /// The left side notifies the hand controller; the right side notifies the AI action row.
        /// </summary>
        public void EndRound(bool _IsLeft)
        {
            if (_IsLeft)
            {
                leftUserUICtr.EndRound();
            }
            else
            {
                rightTopCard.EndRound();
            }
        }

        public void PlayerStartSelectCard(eSelectCardType _Type)
        {
            leftUserUICtr.StartSelectCard(_Type);
        }

        public void PlayerSelectCardAddPower(int _CardType, BattleEffectModel _Power)
        {
            leftUserUICtr.SelectCardAddPower(_CardType, _Power);
        }

        public Transform GetCardShowTra()
        {
            return traRightCardPoint;
        }

        // 玩家弃牌动画
        public void GiveupCardAnim(BattleActorCtr _Ctr, BattleCardUICtr _UICtr, bool _Remove)
        {
            if (_Ctr.IsUser())
            {
                leftUserUICtr.GiveupCardAnim(_UICtr, _Remove);
            }
            else
            {
                rightTopCard.UpdateCardInfo();
            }
        }

        // 卡牌开始打出
        public void StartPlayCard(BattleActorCtr _Ctr, JsonCardModel _Card, bool _NeedRemove)
        {
            if (_Ctr.IsUser())
            {
                leftUserUICtr.PlayCardAnim(_Card, _NeedRemove);
            }
        }

        // 玩家添加牌
        public void AddCardAnim(BattleActorCtr _Ctr, JsonCardModel _Info)
        {
            // Only cards with a positive tid get a hand animation; the AI side just refreshes its
            // count.
            if (_Ctr.IsUser())
            {
                if (_Info != null && 0 < _Info.GetTid())
                {
                    leftUserUICtr.AddCardAnim(_Info);
                }
            }
            else
            {
                if (rightTopCard != null)
                {
                    rightTopCard.UpdateCardInfo();
                }
            }
        }

        // 更新AI任务牌的数量文本
        public void UpdateAITopNum()
        {
            if (rightTopCard != null)
            {
                rightTopCard.UpdateCardInfo();
            }
        }

        // 添加上邪法牌动画
        public void AddTopBuffCardAnim(bool _IsLeft, JsonCardModel _Info)
        {
            // The player side redraws its row at once; the right side first flies a card to the
            // next free slot and redraws only when it lands.
            if (_IsLeft)
            {
                UpdateTopBuffCard(_IsLeft);
            }
            else
            {
                var nextPos = rightTopCardInfo.GetNextPos();
                MoveCardFanZhiNormal(_IsLeft, _Info, traRightCardPoint.position, nextPos);
            }
        }

        // 更新上邪法牌
        public void UpdateTopBuffCard(bool _IsLeft)
        {
            var l = MonoSingleton<DreamBattleMng>.Instance.GetActor(_IsLeft).GetTriggerIds();
            if (_IsLeft)
            {
                leftTopCardInfo.UpdateCardBuff(l);
            }
            else
            {
                rightTopCardInfo.UpdateCardBuff(l);
            }
        }

        // 更新上Buff面板
        public void UpdateTopBuffInfo(bool _IsLeft)
        {
            if (_IsLeft)
            {
                leftBuff.UpdateBuffInfo();
            }
            else
            {
                rightBUff.UpdateBuffInfo();
            }

            UpdateAITopNum();
        }

        /// <summary>
        /// Refreshes the AI count, plays the actor's buff or debuff effect as chosen by IsDebuff,
        /// then adds the entry to that side's panel.
        /// </summary>
        public void AddTopBuffInfo(bool _IsLeft, Buff _Buff, bool _Real)
        {
            UpdateAITopNum();
            // 表现层处理
            MonoSingleton<DreamBattleMng>.Instance.GetActor(_IsLeft).PlayBuffEffect(_Buff.IsDebuff());
            if (_IsLeft)
            {
                leftBuff.AddBuffInfo(_Buff, _Real);
            }
            else
            {
                rightBUff.AddBuffInfo(_Buff, _Real);
            }
        }

        // 添加陷阱动画, 左为敌方放置陷阱， 右侧为自己放置陷阱
        public void AddTrapAnim(bool _IsLeft, JsonCardModel _Info)
        {
            if (_IsLeft)
            {
                MoveTrapCard(_Info);
            }
        }

        /// <summary>
        /// Returns each view to the pool; the list itself is left as it was.
        /// </summary>
        public void ClearCardUI(List<BattleCardUICtr> _List)
        {
            for (int i = 0; i < _List.Count; i++)
            {
                pool.DisSpawnCard(_List[i]);
            }
        }

        public BattleCardUICtr PoolSpawn()
        {
            return pool.SpawnCard();
        }

        public void PoolDisSpawn(BattleCardUICtr _UICtr)
        {
            pool.DisSpawnCard(_UICtr);
        }

        public Transform GetDragParent()
        {
            return traDragParent;
        }

        public RectTransform GetActorParent()
        {
            return actorParent;
        }

        void BtnLookCardClick(BattleActorCtr _Ctr, eCardPoolType _Type)
        {
        }

        /// <summary>
        /// The flying trap cards aim at the discard count text.
        /// </summary>
        public Vector3 GetCardStartPoint()
        {
            return texGive.transform.position;
        }

        #region Buff列表

        void BtnLeftBuffDownClick(BaseEventData data)
        {
            BuffConUICtr.Open(leftCtr);
        }

        void BtnRightBuffDownClick(BaseEventData data)
        {
            BuffConUICtr.Open(rightCtr);
        }

        void BtnBuffUpClick(BaseEventData data)
        {
            QUISingleton.Instance.ClosePopupPanel(eABType.Dream_And_Game, QUIName_Dream.BuffConUICtr.ToString());
        }

        #endregion

        /// <summary>
        /// Spawns a card at _StartPos, grows it in over 0.2 s, holds it, then flies it to _EndPos;
        /// for example a distance of 160 gives time = 2, so the move takes 2 s.
        /// </summary>
        void MoveCardFanZhiNormal(bool _IsLeft, JsonCardModel _Info, Vector3 _StartPos, Vector3 _EndPos)
        {
            // Passing true to DOTween.Kill completes any tween tagged with this id before killing
            // it; QTool.WaitTime below is given the same id string.
            DOTween.Kill("waitTimeMoveCardId", true);
            var uiCtr = PoolSpawn();
            var tra = uiCtr.transform;
            tra.position = _StartPos;
            tra.rotation = Quaternion.identity;
            tra.localScale = Vector3.zero;
            tra.DOScale(1, 0.2f);
            uiCtr.ShowInfo(_Info, MonoSingleton<DreamBattleMng>.Instance.GetActor(_IsLeft));
            uiCtr.SetDragInfo(false);
            QTool.WaitTime(0.7f, () =>
            {
                var dis = Vector3.Distance(_StartPos, _EndPos);
                var time = (dis / 80f);
                // The shrink runs twice as long as the move, so the move's OnComplete returns the
                // card to the pool before the shrink has finished.
                tra.DOScale(0, time * 2).SetEase(Ease.OutCirc);
                tra.DOMove(_EndPos, time).SetEase(Ease.Linear).OnComplete(() =>
                {
                    PoolDisSpawn(uiCtr);
                    UpdateTopBuffCard(_IsLeft);
                });
            }, "waitTimeMoveCardId");
        }

        #region 陷阱卡动画

        /// <summary>
        /// Trap cards wait here in order so that several traps placed together play one after
        /// another instead of overlapping; the queue is made lazily on first use.
        /// </summary>
        Queue<JsonCardModel> queTrapCard = null;

        void MoveTrapCard(JsonCardModel _Info)
        {
            if (queTrapCard == null)
            {
                queTrapCard = new Queue<JsonCardModel>();
            }

            queTrapCard.Enqueue(_Info);
            // A running coroutine drains the queue by itself, so a new one starts only when none
            // is active.
            if (corTrap == null)
            {
                corTrap = StartCoroutine(IeAnimTrapInfo());
            }
        }

        Coroutine corTrap = null;

        /// <summary>
        /// Plays one trap card at a time: each card appears at traRightCardPoint, stays for 0.7 s,
        /// then flies to the discard counter while it shrinks and spins.
        /// </summary>
        IEnumerator IeAnimTrapInfo()
        {
            var cycle = new WaitForSeconds(0.7f);
            // Waits one frame so that cards queued in the same frame are picked up by this same
            // loop.
            yield return 0;
            while (0 < queTrapCard.Count)
            {
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_addhandcard);
                JsonCardModel _Info = queTrapCard.Dequeue();
                var uiCtr = PoolSpawn();
                var tra = uiCtr.transform;
                tra.position = traRightCardPoint.position;
                tra.rotation = Quaternion.identity;
                tra.localScale = Vector3.zero;
                tra.DOScale(1, 0.2f);
                uiCtr.ShowInfo(_Info, MonoSingleton<DreamBattleMng>.Instance.GetActor(true));
                uiCtr.SetDragInfo(false);
                yield return cycle;
                var dis = Vector3.Distance(traRightCardPoint.position, GetCardStartPoint());
                // Speed is 240 units per second; for example a distance of 480 gives 2 s for the
                // move and the shrink, and 1 s for the 310-degree spin.
                float time = dis / 240;
                tra.DOScale(0, time).SetEase(Ease.OutCirc);
                tra.DOLocalRotate((Vector3.forward * 310), time / 2).SetEase(Ease.Linear);
                // The loop does not wait for this tween, so the next card shows up while the
                // current one is still in flight.
                tra.DOMove(GetCardStartPoint(), time).SetEase(Ease.Linear).OnComplete(() =>
                {
                    PoolDisSpawn(uiCtr);
                    UpdateTopBuffCard(true);
                });
            }

            // Clearing the handle lets MoveTrapCard start a fresh coroutine for later traps.
            corTrap = null;
        }

        #endregion

        public void RightPlayCard()
        {
            rightTopCard.PlayCard();
        }

        public void OnePlayCardEnd(BattleActorCtr _Ctr, bool _PlayCard = false)
        {
            UpdateUserNormalInfo();
            OpLeftInfo();
        }

        /// <summary>
        /// Also reseeds the HP counters from the actors and animates the bars toward them.
        /// </summary>
        public void UpdateAllUIInfo()
        {
            UpdateUserNormalInfo();
            UpdateCurHp();
        }

        // 更新左侧英雄信息
        public void OpLeftInfo()
        {
            texPower.text = leftCtr.GetLan().ToString();
            texPool.text = leftCtr.Model.GetPoolCardCount(eCardPoolType.Pool).ToString();
            texGive.text = leftCtr.Model.GetPoolCardCount(eCardPoolType.Giveup).ToString();
        }

        void UpdateUserNormalInfo()
        {
            leftUserUICtr.UpdateCardNumInfo();
            OpLeftInfo();
            UpdateAtk(); // 更新攻击信息
            UpdateDef(); // 更新防御信息
            UpdateExtraHp();
            UpdateAITopNum();
        }

        /// <summary>
        /// UI-side HP copies; OpUserHp changes them by deltas, and UpdateCurHp resets them from the
        /// actors.
        /// </summary>
        int leftCurHp = 0;
        int rightCurHp = 0;

        // 操作血量
        public void OpUserHp(int _Hp, bool _Left, bool _Now)
        {
            if (_Left)
            {
                leftCurHp += _Hp;
                var maxHp = leftCtr.Model.MaxHp;
                if (leftCurHp <= 0)
                {
                    leftCurHp = 0;
                }
                else if (maxHp <= leftCurHp)
                {
                    leftCurHp = maxHp;
                }

                texLeftHp.text = leftCurHp + "/" + maxHp;
                UpdateUserHp(leftCurHp, maxHp, _Left, _Now);
            }
            else
            {
                rightCurHp += _Hp;
                var maxHp = rightCtr.Model.MaxHp;
                if (rightCurHp <= 0)
                {
                    rightCurHp = 0;
                }
                else if (maxHp <= rightCurHp)
                {
                    rightCurHp = maxHp;
                }

                texRightHp.text = rightCurHp + "/" + maxHp;
                UpdateUserHp(rightCurHp, maxHp, _Left, _Now);
            }
        }

        /// <summary>
        /// Sets both bar layers to cur/max, either at once or animated, and reports the battle as
        /// lost for that side when HP is zero.
        /// </summary>
        void UpdateUserHp(int _CurHp, int _MaxHp, bool _IsLeft, bool _Now)
        {
            var _Img = _IsLeft ? imgLeftHp : imgRightHp;
            var _Img1 = _IsLeft ? imgLeftHp1 : imgRightHp1;
            // The animation starts from the lower of the two layers, which is where the visible
            // bar ends while a previous drop is still settling.
            var min = Mathf.Min(_Img.fillAmount, _Img1.fillAmount);
            var target = _CurHp * 1.0f / _MaxHp;
            if (_Now)
            {
                _Img.fillAmount = target;
                _Img1.fillAmount = target;
            }
            else
            {
                if (_IsLeft)
                {
                    // A newer change cancels the running animation for that side so that two
                    // coroutines never drive the same bars.
                    if (leftCor != null)
                    {
                        StopCoroutine(leftCor);
                        leftTws.Kill();
                    }

                    leftCor = StartCoroutine(IeHpAnim(_IsLeft, _Img, _Img1, min, target));
                }
                else
                {
                    if (rightCor != null)
                    {
                        StopCoroutine(rightCor);
                        rightTws.Kill();
                    }

                    rightCor = StartCoroutine(IeHpAnim(_IsLeft, _Img, _Img1, min, target));
                }
            }

            // This check also runs on refreshes with a zero delta, so every call that leaves HP at
            // zero calls BattleOver again.
            if (_CurHp <= 0)
            {
                MonoSingleton<DreamBattleMng>.Instance.BattleOver(_IsLeft);
            }
        }

        Coroutine rightCor = null;
        Coroutine leftCor = null;
        Tweener leftTws = null;
        Tweener rightTws = null;

        /// <summary>
        /// Moving up, the lag layer jumps to the target and the main fill catches up; moving down,
        /// the main fill snaps and the lag layer drains. For example, going from 0.8 to 0.5 gives
        /// time max(0.3 × 1.0, 0.1) = 0.3 s after the 0.5 s wait.
        /// </summary>
        IEnumerator IeHpAnim(bool _IsLeft, Image _Img, Image _Img1, float _Now, float _Target)
        {
            var dif = Math.Abs(_Target - _Now);
            float time = dif * hpAnimTimer;
            time = Math.Max(time, minTimer);
            if (_Now < _Target)
            {
                _Img1.fillAmount = _Target;
                yield return new WaitForSeconds(waitHpTimr);

                var tw = _Img.DOFillAmount(_Target, time).SetEase(Ease.Linear);
                if (_IsLeft)
                {
                    leftTws = tw;
                }
                else
                {
                    rightTws = tw;
                }

                yield return new WaitForSeconds(time);
            }
            else
            {
                _Img.fillAmount = _Target;
                yield return new WaitForSeconds(waitHpTimr);

                var tw = _Img1.DOFillAmount(_Target, time).SetEase(Ease.Linear);
                if (_IsLeft)
                {
                    leftTws = tw;
                }
                else
                {
                    rightTws = tw;
                }

                yield return new WaitForSeconds(time);
            }

            // Clears the handles so that the next change does not try to stop a finished
            // animation.
            if (_IsLeft)
            {
                leftCor = null;
                leftTws = null;
            }
            else
            {
                rightCor = null;
                rightTws = null;
            }
        }

        /// <summary>
        /// Reloads both counters from the actors, then applies a zero delta to clamp, redraw and
        /// animate them, right side first and then left.
        /// </summary>
        void UpdateCurHp(bool _Now = false)
        {
            leftCurHp = leftCtr.GetCurHp();
            rightCurHp = rightCtr.GetCurHp();
            OpUserHp(0, false, _Now);
            OpUserHp(0, true, _Now);
        }

        // 更新额外血量的表现
        void UpdateExtraHp()
        {
            var hp = leftCtr.GetExtraHp();
            texLeftExtraHp.text = hp.ToString();
            // The text and the bar are both hidden unless the extra HP is positive.
            texLeftExtraHp.gameObject.SetActive(0 < hp);
            imgLeftExtraHp.gameObject.SetActive(0 < hp);
            hp = rightCtr.GetExtraHp();
            texRightExtraHp.text = hp.ToString();
            texRightExtraHp.gameObject.SetActive(0 < hp);
            imgRightExtraHp.gameObject.SetActive(0 < hp);
        }

        void UpdateDef()
        {
            texLeftDef.text = leftCtr.GetDef().ToString();
            texRightDef.text = rightCtr.GetDef().ToString();
        }

        void UpdateAtk()
        {
            texLeftAtk.text = leftCtr.GetAtk(true, true).ToString();
            texRightAtk.text = rightCtr.GetAtk(true, true).ToString();
        }

        #region Inject InfoList

        // 获取对方的AI出牌UI
        public AITopAttackInfoUICtr GetAiAction()
        {
            return rightTopCard;
        }

        #endregion

        /// <summary>
        /// A full-bar change (difference 1) animates for hpAnimTimer seconds, after a waitHpTimr
        /// pause; minTimer sets a floor on the animation time for tiny changes.
        /// </summary>
        float hpAnimTimer = 1.0f;
        float waitHpTimr = 0.5f;
        float minTimer = 0.1f;
    }
}
