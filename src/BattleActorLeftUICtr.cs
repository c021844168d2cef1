/*
 * Keeps the player's hand of battle cards: it spawns card UI from the battle root's pool, fans the
 * cards in an arc, and runs drag-to-play, card-selection modes, auto-play and the play, discard
 * and return-to-pool animations. New cards go through AddCardAnim into listMove and queAnim.
 * IeAddCardAnim then flies each one to its slot and moves it into listNow. listNow is the laid-out
 * hand, and UpdatePosInfo re-tweens every card in it to targets that CalculPosInfo measures by
 * rotating a hidden scratch card around rotatePoint. A selection mode set by StartSelectCard turns
 * dragging off and sends clicks to ClickHandCard; ClickSelectCard then applies the chosen action
 * and EndSelectCard restores dragging. Init must run before anything else, because it creates both
 * lists and finds the transforms.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JiangHu
{
    /// <summary>
    /// The hand lives on the left side; other battle code reaches it through the root and the
    /// battle manager, and calls in here for each round, draw, play and discard.
    /// </summary>
    public class BattleActorLeftUICtr : QUIBase
    {
        /// <summary>
        /// 添加手牌动画的时间
        /// </summary>
        public static float normalMoveTime = 0.2f;

        /// <summary>
        /// 调整动画播放 的时间
        /// </summary>
        private static float adjustTime = 0.15f;

        /// <summary>
        /// A drag counts as a play only if the pointer ends more than this many screen pixels above
        /// where it was pressed; shorter or downward drags snap back and act as a click.
        /// </summary>
        public static int DragLength = 50;
        /// <summary>
        /// 点击手牌的引用
        /// </summary>
        private List<BattleCardUICtr> listNow;

        /// <summary>
        /// 动画中的cardUICtr
        /// </summary>
        private List<BattleCardUICtr> listMove;

        /// <summary>
        /// 计算用的CardUICtr 主要还是要提前知道位置
        /// </summary>
        private BattleCardUICtr calculTemp;
        /// <summary>
        /// Lazily creates the one scratch card used only for layout maths. It is parented to the
        /// hand container so that its localPosition matches the space the real cards are tweened
        /// in.
        /// </summary>
        private BattleCardUICtr CalculTemp
        {
            get
            {
                if (null == calculTemp)
                {
                    // Takes a card from the same pool as real cards, so it has the same size and
                    // pivot, which the measured positions depend on.
                    calculTemp = root.PoolSpawn();
                    calculTemp.HideInfo();
                    calculTemp.transform.SetParent(traHandCardInfo);
                }
                return calculTemp;
            }
        }
        /// <summary>
        /// 手牌容器
        /// </summary>
        private Transform traHandCardInfo;

        /// <summary>
        /// 回合结束的按钮
        /// </summary>
        private Button btnEndRound;

        /// <summary>
        /// 自动出牌按钮
        /// </summary>
        private Button btnAutoPlay;

        /// <summary>
        /// 选择卡牌的引用
        /// </summary>
        private SelectCardUICtr select;

        /// <summary>
        /// 战斗的引用  第一版 直接用 BattleInfoUICtr._Root
        /// </summary>
        private MapBattlingUICtr root;

        /// <summary>
        /// 旋转列表用的点
        /// </summary>
        private RectTransform rotatePoint;

        /// <summary>
        /// 旋转点的位置
        /// </summary>
        private Vector3 rotatePos = Vector3.zero;

        /// <summary>
        /// 这轮要做什么样的选择
        /// </summary>
        private eSelectCardType selectType = eSelectCardType.None;

        /// <summary>
        /// 添加能量时 要选择的卡牌类型
        /// </summary>
        private int cardType;

        /// <summary>
        /// 能量信息
        /// </summary>
        private BattleEffectModel addPower;
        /// <summary>
        /// 1秒内 播放动画的速度
        /// </summary>
        private float MoveCardSpeed = 300;

        /// <summary>
        /// 排放范围
        /// </summary>
        private int circle = 900;
        /// <summary>
        /// 两边最大范围
        /// </summary>
        public float allMaxAngle = 40;

        /// <summary>
        /// 每张 牌最大的角度
        /// </summary>
        public float oneMaxAngle = 7;

        /// <summary>
        /// 回到牌堆的动画时间
        /// </summary>
        private float shortTime2 = 0.5f;

        /// <summary>
        /// 当前角度
        /// </summary>
        private float curAngle;

        /// <summary>
        /// 播放过程中 存储位置和角度
        /// 如果播放太快 这里如果没有及时刷新 大卡片会抽
        /// 大卡片是通过回退时间 播放   同一时间都不会抽完 倒回去的时候 好点
        /// </summary>
        private List<Vector3> allPos = new List<Vector3>();
        /// <summary>
        /// Parallel to allPos: entry i is the world euler rotation for hand slot i, because
        /// CalculCardPosInfo records eulerAngles and RotateCard uses the world-space DORotate.
        /// </summary>
        private List<Vector3> allAngle = new List<Vector3>();
        /// <summary>
        /// Tween-id prefix: ids look like "adjustIdmove3" and "adjustIdrotate3", so each layout
        /// pass kills the previous tween for the same slot index before starting a new one.
        /// </summary>
        private string adjustId = "adjustId";
        /// <summary>
        /// Point that NormalPlayCard flies a played card to before it goes back to the pool.
        /// </summary>
        private Transform tra1;

        /// <summary>
        /// 等待播放删除效果的卡牌
        /// </summary>
        private Queue<BattleCardUICtr> que = new Queue<BattleCardUICtr>();
        /// <summary>
        /// Handle of the running IeAnim coroutine, null when idle; RemovePlayCard starts it only
        /// when null, so one coroutine drains que at a time.
        /// </summary>
        private Coroutine cor;

        /// <summary>
        /// 等待播放添加动画的卡牌
        /// </summary>
        private Queue<BattleCardUICtr> queAnim = new Queue<BattleCardUICtr>();
        /// <summary>
        /// Handle of the running IeAddCardAnim, null when idle; AddCardAnim starts it only when
        /// null, and cards queued meanwhile are picked up by its while loop.
        /// </summary>
        private Coroutine corAddCardInfo;

        /// <summary>
        /// 自动出牌的协程
        /// </summary>
        private Coroutine corPlay;

        /// <summary>
        /// 初始化的时候 需要的信息
        /// 1:选择卡牌
        /// 2:展示卡牌的整体显示
        /// 3:结束回合
        /// 4: 其它信息
        /// </summary>
        /// <param name="_Root"></param>
        /// <param name="_BtnEnd"></param>
        /// <param name="_BtnAuto"></param>
        public void Init(MapBattlingUICtr _Root, Button _BtnEnd, Button _BtnAuto)
        {
            
            // Stores the collaborators and wires both buttons; listNow and listMove are created
            // here, so no other public method may run before Init.
            this.root = _Root;
            this.traHandCardInfo = GetGo("HandCardInfo").transform;
            this.btnEndRound = _BtnEnd;
            this.btnAutoPlay = _BtnAuto;
            //啥时候可以结束回合
            this.btnEndRound.AddEventOnBtnHaveSound(BtnEndCurRoundClick);
            //啥时候可以自动播放卡牌
            this.btnAutoPlay.AddEventOnBtnHaveSound(BtnAutoPlayCardClick);
            select = this.GetGo<SelectCardUICtr>("SelectCardUICtr");
            select.Init(this);
            //开始的点
            tra1 = GetTra("traLeftPoint1");
            rotatePoint = GetTra("traRoundPoint") as RectTransform;
            rotatePos = rotatePoint.localPosition;
            // Lowers the rotation pivot by circle (900) units, so the fanned cards swing on a wide
            // arc below the hand. Each call to Init lowers it again, because it starts from the
            // current position.
            rotatePos.y -= circle;
            rotatePoint.localPosition = rotatePos;
            listNow = new List<BattleCardUICtr>();
            listMove = new List<BattleCardUICtr>();
        }

        /// <summary>
        /// 新的战斗开始了 清空UI引用
        /// </summary>
        public void EndBattleInfo()
        {
            // The root clears the UI of the laid-out cards before the list is emptied; the queued
            // and moving animations are left as they are.
            root.ClearCardUI(listNow);
            listNow.Clear();
            listMove.Clear();

            select.EndBattleInfo();
        }

        /// <summary>
        /// 丢弃手牌 或者 消耗掉 手牌 直接回池子
        /// </summary>
        /// <param name="_UICtr"></param>
        public void DelCard(BattleCardUICtr _UICtr)
        {
            // Goes straight back to the pool with no animation; listNow and listMove are not
            // touched here.
            root.PoolDisSpawn(_UICtr);
        }
        /// <summary>
        /// 战斗开始
        /// </summary>
        public void BattlingStart()
        {
            ShowEndRound(true);
        }
        /// <summary>
        /// 每轮开始
        /// </summary>
        public void StartRound()
        {
            // Refreshes every card's numbers, since new-round state can change costs or damage.
            ShowEndRound(true);
            UpdateCardNumInfo();
        }
        /// <summary>
        /// 每轮结束
        /// </summary>
        public void EndRound()
        {
            // Hides any open selection panel and resets the mode, so no selection carries into the
            // next round.
            ShowEndRound(false);
            select.ShowOrHide(false);
            selectType = eSelectCardType.None;
        }
        /// <summary>
        /// 更新伤害和位置信息  其它状态改变的时候 用什么样的逻辑论证
        /// </summary>
        public void UpdateCardNumInfo()
        {
            for (int i = 0; i < listNow.Count; i++)
            {
                listNow[i].UpdateUIInfo();
            }
        }
        /// <summary>
        /// 开始选择卡牌 虽然只选择一张 也做列表
        /// </summary>
        /// <param name="_Type"></param>
        public void StartSelectCard(eSelectCardType _Type)
        {
            // A request is ignored while another selection is open, or when the player's hand (as
            // counted by leftCtr) is empty; in that case selectType stays None.
            if (selectType == eSelectCardType.None)
            {
                int cou = root.leftCtr.GetListHandCount();
                if (0 < cou)
                {
                    selectType = _Type;
                    // Switches cards that are already in the hand to click mode; cards still
                    // flying in are switched on arrival by IeAddCardAnim.
                    select.ShowInfo(_Type, ClickSelectCard);
                    for (int i = 0; i < listNow.Count; i++)
                    {
                        CheckSelectCardEvent(listNow[i]);
                    }
                }
            }
        }

        /// <summary>
        /// 牌型添加能量
        /// </summary>
        /// <param name="_CardType"></param>
        /// <param name="_Power"></param>
        public void SelectCardAddPower(int _CardType, BattleEffectModel _Power)
        {
            // Stored before the selection starts, because CheckClickCardIsOk and AddPower read
            // cardType and addPower later, when the player clicks and confirms.
            this.cardType = _CardType;
            this.addPower = _Power;
            StartSelectCard(eSelectCardType.AddPower);
            select.AddPower(_CardType, _Power);
        }
        /// <summary>
        /// 确认是否添加卡牌选择事件
        /// </summary>
        /// <param name="_Card"></param>
        private void CheckSelectCardEvent(BattleCardUICtr _Card)
        {
            // Used both when a selection starts and for each card that finishes entering, so cards
            // drawn during a selection can be picked too. Dragging is off and clicks go to
            // ClickHandCard until EndSelectCard restores them.
            if (selectType != eSelectCardType.None)
            {

                _Card.SetDragInfo(false);
                _Card.SetClickInfo(ClickHandCard);

            }
        }
        /// <summary>
        /// 选择卡牌完毕之后
        /// </summary>
        /// <param name="_Card"></param>
        private void ClickSelectCard(List<BattleCardUICtr> _Card)
        {
            // Callback from the selection panel with the chosen cards. Each mode has one handler,
            // and those handlers put the cards back into listNow, because ClickHandCard took them
            // out when they were picked.
            bool haveCard = 0 < _Card.Count;
            if (haveCard)
            {
                switch (this.selectType)
                {
                    case eSelectCardType.RemoveCard:
                        SureSelectRemoveCard(_Card);
                        break;
                    case eSelectCardType.GiveUp:
                        SureSelectGiveUpCard(_Card);
                        break;
                    case eSelectCardType.Save:
                        SureSelectSave(_Card);
                        break;
                    case eSelectCardType.Copy:
                        CopyOneHand(_Card);
                        break;
                    case eSelectCardType.GiveupAndAdd:
                        GiveupCardAndAddOneHand(_Card);
                        break;
                    case eSelectCardType.AddPower:
                        AddPower(_Card);
                        break;
                    case eSelectCardType.Upgrade:
                        CardUpgrade(_Card);
                        break;
                    case eSelectCardType.PlayCount:
                        CardPlayCount(_Card);
                        break;
                }
            }


            // The selection closes when cards were chosen, or when none were and SelectCardUICtr
            // says this mode may be cancelled; otherwise the panel stays open and the player must
            // choose.
            if (haveCard || (!haveCard && SelectCardUICtr.GetCanCancle(this.selectType)))
            {

                EndSelectCard();

            }
        }
        /// <summary>
        /// 选择：丢弃
        /// </summary>
        /// <param name="_Card"></param>
        private void SureSelectRemoveCard(List<BattleCardUICtr> _Card)
        {

            // Removal from the hand is delegated to leftCtr with the card model; the UI is dealt
            // with by leftCtr's own path, not by listNow here.
            for (int i = 0; i < _Card.Count; i++)
            {
                //从手牌删除卡牌
                root.leftCtr.DelCardByConCard(_Card[i].Card, true, 3);

            }
        }

        /// <summary>
        /// 选择丢弃
        /// </summary>
        /// <param name="_Card"></param>
        private void SureSelectGiveUpCard(List<BattleCardUICtr> _Card)
        {

            for (int i = 0; i < _Card.Count; i++)
            {
                root.leftCtr.GiveUpCard(_Card[i], true);
            }
        }
        /// <summary>
        /// 保留手牌
        /// </summary>
        /// <param name="_Card"></param>
        private void SureSelectSave(List<BattleCardUICtr> _Card)
        {

            for (int i = 0; i < _Card.Count; i++)
            {
                // Marks the model as kept past the round's end, then puts its UI back at the right
                // end of the hand; EndSelectCard then goes on to end the round for this mode.
                root.leftCtr.EndRoundSaveHandCount(_Card[i].Card);
                OpListCardUI(listNow, _Card[i], false);
            }
        }
        /// <summary>
        /// 丢弃手牌 立刻出现等数量的手牌
        /// </summary>
        /// <param name="_Card"></param>
        private void GiveupCardAndAddOneHand(List<BattleCardUICtr> _Card)
        {

            SureSelectGiveUpCard(_Card);
            // Draws as many cards as were discarded, e.g. two cards chosen leads to
            // AddHandCardByCount(2, true).
            root.leftCtr.AddHandCardByCount(_Card.Count, true);
        }
        /// <summary>
        /// 牌型添加能量
        /// </summary>
        /// <param name="_Card"></param>
        private void AddPower(List<BattleCardUICtr> _Card)
        {
            for (int i = 0; i < _Card.Count; i++)
            {
                var cardInfo = _Card[i].Card;
                OpListCardUI(listNow, _Card[0], false);
                // Applies the stored power effect to the card model; for the LuckUseAddPower
                // effect one extra use is also taken off through OpExtraUse(-1).
                cardInfo.AddPower(addPower);
                //临时 隐藏一次能量消耗  其实可以 外部剔除的
                if (addPower.EffectType == (int)eCardEffectType.LuckUseAddPower)
                {
                    //消耗能量
                    cardInfo.OpExtraUse(-1);
                }
            }

            // Numbers are refreshed first so the cards show their new values, then the hand is
            // laid out again with the returned card in it.
            UpdateCardNumInfo();
            UpdatePosInfo();

        }
        /// <summary>
        /// 升级卡牌
        /// </summary>
        /// <param name="_Card"></param>
        private void CardUpgrade(List<BattleCardUICtr> _Card)
        {
            for (int i = 0; i < _Card.Count; i++)
            {
                var cardInfo = _Card[i].Card;
                // The card is re-added at the end of listNow before its level changes, and the
                // final UpdatePosInfo tweens it back into the fan.
                OpListCardUI(listNow, _Card[i], false);
                cardInfo.UpgradeLevel();
            }
            UpdatePosInfo();
        }
        /// <summary>
        /// 增加播放次数
        /// </summary>
        /// <param name="_Card"></param>
        private void CardPlayCount(List<BattleCardUICtr> _Card)
        {
            for (int i = 0; i < _Card.Count; i++)
            {
                var cardInfo = _Card[i].Card;
                OpListCardUI(listNow, _Card[i], false);
                // Calls PlayCard(true) on the model; the UI only returns to the hand and gets laid
                // out again here.
                cardInfo.PlayCard(true);
            }
            UpdatePosInfo();
        }

        /// <summary>
        /// Copies each chosen card's model through CardLoadMng and adds the copy to the hand
        /// through leftCtr; the copy's UI arrives by leftCtr's own path, and the chosen card's UI
        /// is put back into listNow.
        /// </summary>
        private void CopyOneHand(List<BattleCardUICtr> _Card)
        {
            for (int i = 0; i < _Card.Count; i++)
            {
                var cardInfo = _Card[i].Card;
                cardInfo = Singleton<CardLoadMng>.Instance.CopyOneCard(cardInfo);
                root.leftCtr.AddHandConCard(cardInfo, 1);
                OpListCardUI(listNow, _Card[0], false);
            }
            UpdateCardNumInfo();
        }
        /// <summary>
        /// 点击卡牌信息
        /// </summary>
        /// <param name="_Card"></param>
        private void ClickHandCard(CardUICtr _Card)
        {
            // The first click picks a card and a second click on it gives it back. A rejected
            // click, such as the wrong card type for AddPower, changes nothing.
            var cardInfo = _Card as BattleCardUICtr;
            //合法
            bool isCanClick = CheckClickCardIsOk(cardInfo);
            if (isCanClick)
            {
                //选择过 改一下样子 点了也需要守卡位置
                if (select.HaveCard(cardInfo))
                {
                    //播放剔除的动画
                    select.CancleCard(cardInfo);
                    // A cancelled card is appended, so it comes back at the rightmost slot rather
                    // than where it was.
                    OpListCardUI(listNow, cardInfo, false);
                    UpdatePosInfo();
                }
                else
                {
                    //添加升级点
                    var sendCard = select.SelectCard(cardInfo);

                    // A picked card leaves the fan at once, so the relayout below closes its gap;
                    // it is straightened and tweened to the slot offered by the selection panel.
                    OpListCardUI(listNow, cardInfo, true);
                    //选择之后 的动画
                    _Card.transform.rotation = Quaternion.identity;
                    _Card.transform.DOMove(select.GetSuitPos(), adjustTime);
                    //要添加和移除的 卡牌
                    if (null != sendCard)
                    {
                        // The panel may hand back a card it displaced, e.g. when its slots are
                        // full; that card rejoins the hand.
                        OpListCardUI(listNow, sendCard, false);
                    }
                    UpdatePosInfo();
                }
            }
        }

        /// <summary>
        /// 添加立刻播放
        /// </summary>
        /// <returns></returns>
        private bool PlayCardUI(BattleCardUICtr _UICtr)
        {
            //判断牌是否播放
            var battleMng = MonoSingleton<DreamBattleMng>.Instance;
            // The battle manager decides whether the left side may play the card now. On success
            // the card can no longer be dragged and the play goes ahead; on failure the hand is
            // laid out again, which re-parents a dragged card back to the hand container and snaps
            // it home, and the error code is shown as translated text.
            var retIndex = battleMng.CheckPlayCard(battleMng.Left, _UICtr.Card);
            if (retIndex == ePlayCardErrorCode.Sus)
            {
                _UICtr.SetDragInfo(false);
                battleMng.PlayCard(battleMng.Left, _UICtr.Card, true);
            }
            else
            {
                //播放失败 归位
                UpdatePosInfo();
                var str = QLangeage.TranInfoToStr(retIndex);
                MonoSingleton<QMoveInfoMng>.Instance.ShowInfo(str);
            }

            return retIndex == ePlayCardErrorCode.Sus;
        }
        /// <summary>
        /// 检查点击是否合法  回合可用 资源足够 无特殊效果（待定）
        /// </summary>
        /// <param name="_Card"></param>
        /// <returns></returns>
        private bool CheckClickCardIsOk(CardUICtr _Card)
        {
            // Mode rules are checked first, each with its own hint; AddPower needs a card of the
            // stored type, Upgrade a card with no level yet, and PlayCount a card that has the
            // AddPowerplayCountIsInitNum number type.
            bool result = true;

            var cardInfo = _Card.Card;
            //特殊的规则
            switch (this.selectType)
            {
                case eSelectCardType.AddPower:
                    result = cardInfo.IsBelongType(cardType);
                    if (!result)
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("请选择:" + JsonCardModel.GetCardTypeDesc(cardType));
                    }
                    break;
                case eSelectCardType.Upgrade:
                    result = !cardInfo.GetHaveLevel();
                    if (!result)
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("请选择能升级的卡牌");
                    }
                    break;
                case eSelectCardType.PlayCount:
                    result = cardInfo.HaveNumType((int)eNumEffectLogicType.AddPowerplayCountIsInitNum);
                    if (!result)
                    {
                        MonoSingleton<QMoveInfoMng>.Instance.ShowInfo("请选择能进化的卡牌");
                    }
                    break;
                default:
                    break;
            }


            if (result)
            {
                // Every mode, including None, also needs the battle manager not to be waiting;
                // this check shows no hint.
                result = MonoSingleton<DreamBattleMng>.Instance.IsWaittng() == false;
            }

            return result;
        }

        /// <summary>
        /// 结束卡牌
        /// </summary>
        public void EndSelectCard()
        {
            // Only cards in listNow get dragging back and lose their click handler; cards the
            // panel still holds are not in that list.
            select.ShowOrHide(false);
            for (int i = 0; i < listNow.Count; i++)
            {
                listNow[i].SetDragInfo(true);
                listNow[i].SetClickInfo(null);
            }
            // The Save selection is opened from the end-round button, so finishing it carries on
            // with ending the round before the mode is reset.
            if (selectType == eSelectCardType.Save)
            {
                WantToEndRound();
            }
            selectType = eSelectCardType.None;
        }
        /// <summary>
        /// 想要结束回合 保存卡牌
        /// </summary>
        private void BtnEndCurRoundClick()
        {
            // With cards in hand and the SaveHandCard effect active, the button first opens a Save
            // selection; the round then ends from EndSelectCard instead of here.
            bool isEndRound = true;
            var count = root.leftCtr.GetListHandCount();
            if (0 < count)
            {
                if (root.leftCtr.HaveSpeicalEffect(eBattleSpecialType.SaveHandCard))
                {
                    StartSelectCard(eSelectCardType.Save);
                    isEndRound = false;
                }
            }
            if (isEndRound)
            {
                WantToEndRound();
            }
        }
        /// <summary>
        /// 想要结束回合
        /// </summary>
        private void WantToEndRound()
        {
            // Hides both buttons, so the round can't be asked to end twice.
            root.leftCtr.WantEndRound();
            ShowEndRound(false);
        }
        /// <summary>
        /// 控制结束回合的按钮
        /// </summary>
        /// <param name="_Value"></param>
        private void ShowEndRound(bool _Value)
        {
            this.btnEndRound.gameObject.SetActive(_Value);
            //没结束之前 不给你自己玩牌
            bool isFinsh = _Value && MonoSingleton<QGuideManager>.Instance.GetIsFinshed(eTplType.Tutorial);
            btnAutoPlay.gameObject.SetActive(isFinsh);
        }
        /// <summary>
        /// 计算坐标
        /// 从左到右 从下到上 错位 间隔  10度 获取朝向
        /// 1：    0
        /// 2： -5  5
        /// 3： -10  0  10
        /// 底部 底部中间空50
        /// </summary>
        public void CalculPosInfo(int _ExtraCount = 0)
        {
            // Rebuilds allPos and allAngle for listNow.Count + _ExtraCount slots. The spread per
            // card is allMaxAngle / count, capped at oneMaxAngle, e.g. 4 cards gives 40/4 = 10,
            // capped to 7. For an empty hand, 40/0 in float division is infinity, which is also
            // capped to 7, and nothing is added.
            allPos.Clear();
            allAngle.Clear();
            int maxCount = listNow.Count + _ExtraCount;

            curAngle = this.allMaxAngle / (maxCount);
            if (oneMaxAngle < curAngle)
            {
                curAngle = oneMaxAngle;
            }
            if (maxCount % 2 == 0)
            {
                // For an even count the centre falls between two cards, e.g. 4 cards: mid = 2.5,
                // so the angles are 7 × (-1.5, -0.5, 0.5, 1.5) = -10.5, -3.5, 3.5, 10.5.
                float mid = (maxCount + 1) / 2f;
                // 偶数这个角度需要补足
                for (int i = 0; i < maxCount; i++)
                {
                    CalculCardPosInfo(rotatePoint.position, Vector3.back, curAngle * (i + 1 - mid));
                }
            }
            else
            {
                // For an odd count the middle card gets no rotation and sits at the container
                // origin, e.g. 3 cards: mid = 1, so the angles are -7, 0, 7.
                int mid = maxCount / 2;
                for (int i = 0; i < maxCount; i++)
                {
                    if (i == (mid))
                    {
                        CalculCardPosInfo(Vector3.zero, Vector3.zero, 0);
                    }
                    else
                    {
                        CalculCardPosInfo(rotatePoint.position, Vector3.back, curAngle * (i - mid));
                    }
                }
            }
        }
        /// <summary>
        /// 计算位置 这里需要根据 需求 进行排序 刷新坐标
        /// </summary>
        private void UpdatePosInfo(bool _UpdateName = true)
        {
            // Lays out the fan for exactly listNow.Count slots, so slot i always belongs to
            // listNow[i].
            CalculPosInfo();
            Transform tra = null;
            string id = string.Empty;
            Vector3 pos = Vector3.zero;
            BattleCardUICtr cardInfo = null;
            for (int i = 0; i < listNow.Count; i++)
            {
                cardInfo = listNow[i];
                if (_UpdateName)
                {
                    // Names are 1-based positions; IeAddCardAnim passes false so that names are
                    // only rewritten once the whole queue has arrived.
                    cardInfo.SetGameName((i + 1));
                }
                //鼠标点了之后 上次点击的卡牌不能动
                tra = cardInfo.transform;
                // Cards moved away for dragging or selection are re-parented first, so the
                // local-space targets in allPos apply to them.
                if (tra.parent != traHandCardInfo)
                {
                    tra.SetParent(traHandCardInfo);
                }
                // Making each card the last sibling in list order draws the right-hand cards on
                // top of the left-hand ones.
                tra.SetAsLastSibling();

                // Ids are per slot, not per card; because every slot is re-tweened on each pass,
                // killing by slot id replaces the whole previous layout instead of stacking
                // tweens.
                id = adjustId + "move" + i;
                MoveCard(tra, allPos[i], id);
                id = adjustId + "rotate" + i;
                RotateCard(tra, allAngle[i], id);
            }
            CalculTemp.transform.SetAsLastSibling();
        }

        /// <summary>
        /// 移动位置
        /// </summary>
        /// <param name="_Tra"></param>
        /// <param name="_Tarpos"></param>
        /// <param name="_Id"></param>
        private void MoveCard(Transform _Tra, Vector3 _Tarpos, string _Id = "", float _Timer = 0)
        {
            // A _Timer of 0 means the default adjustTime (0.15 s); this is also the default value
            // of the parameter.
            if (_Timer == 0)
            {
                _Timer = adjustTime;
            }
            // Tweens the local position, so the target must be in the space of the card's current
            // parent, which is the hand container for layout targets.
            Tweener tween = _Tra.DOLocalMove(_Tarpos, _Timer).SetEase(Ease.Linear).OnComplete(() =>
            {
                //当手牌的位置设置成手牌扩散的中心时  可能会由于 渲染顺序的问题  出现z坐标 不为0的情况                          
                Vector3 pos = _Tra.localPosition;
                pos.z = 0;
                _Tra.localPosition = pos;

            });

            if (!string.IsNullOrEmpty(_Id))
            {
                // Kill must come before SetId: the new tween has no id yet and survives, while
                // setting the id first would kill the new tween too. With an empty id the tween
                // can't be stopped by a later layout pass.
                DOTween.Kill(_Id);
                tween.SetId(_Id);
            }
        }
        /// <summary>
        /// 旋转朝向
        /// </summary>
        /// <param name="_Tra"></param>
        /// <param name="_Tarpos"></param>
        /// <param name="_Id"></param>
        private void RotateCard(Transform _Tra, Vector3 _Tarpos, string _Id = "", float _Timer = 0)
        {
            if (_Timer == 0)
            {
                _Timer = adjustTime;
            }
            // DORotate works in world space, which matches the world eulerAngles stored in
            // allAngle; the same kill-then-set-id order applies.
            Tweener tween = _Tra.DORotate(_Tarpos, _Timer, RotateMode.Fast).SetEase(Ease.Linear);
            if (!string.IsNullOrEmpty(_Id))
            {
                DOTween.Kill(_Id);
                tween.SetId(_Id);
            }
        }

        /// <summary>
        /// 当前坐标的角标  如果没有了 就是0
        /// </summary>
        private int GetCurIndex()
        {
            // Last index of the current hand, clamped to 0, so an empty hand still reads slot 0.
            int curIndex = listNow.Count - 1;
            if (curIndex < 0)
            {
                curIndex = 0;
            }
            return curIndex;
        }
        /// <summary>
        /// 下一个位置的角标
        /// </summary>
        /// <returns></returns>
        private int GetNexIndex()
        {
            // The slot just past the current cards; it only exists in allAngle after
            // CalculPosInfo(1) added one extra slot.
            return listNow.Count;
        }

        /// <summary>
        /// Only read right after CalculPosInfo(1), while the entering card is not in listNow yet;
        /// with an empty hand both helpers resolve to slot 0.
        /// </summary>
        private Vector3 GetCurTargetPos()
        {
            int curIndex = GetCurIndex();

            return this.allPos[curIndex];
        }
        private Vector3 GetCurTarAngle()
        {
            return this.allAngle[GetNexIndex()];
        }
        /// <summary>
        /// 出牌动画 卡牌还没有UI或者还在动画中时 等动画结束再播放
        /// </summary>
        /// <param name="_Card"></param>
        /// <param name="_NeedRemove"></param>
        public void PlayCardAnim(JsonCardModel _Card, bool _NeedRemove)
        {
            // Playing must wait for a card's entry animation. With no UI yet, one is spawned and
            // the play is attached with SetMoveFinsh; while the card is moving or queued the play
            // is attached the same way; otherwise it plays now.
            BattleCardUICtr uiCtr = _Card.GetCardUICtr();
            if (null == uiCtr)
            {
                uiCtr = AddCardAnim(_Card);
                uiCtr.SetMoveFinsh(PlayCardAnim, _NeedRemove);
            }
            else if (listMove.Contains(uiCtr) || queAnim.Contains(uiCtr))
            {
                uiCtr.SetMoveFinsh(PlayCardAnim, _NeedRemove);
            }
            else
            {
                PlayCardAnim(uiCtr, _NeedRemove);
            }
        }
        /// <summary>
        /// Takes the card out of the fan and closes the gap first, then either removes the card
        /// with an effect (_Need true) or flies it off to the pool.
        /// </summary>
        private void PlayCardAnim(BattleCardUICtr _UICtr, bool _Need)
        {
            //要移动到牌堆
            OpListCardUI(listNow, _UICtr, true);
            UpdatePosInfo();
            if (_Need)
            {
                RemovePlayCard(_UICtr);
            }
            else
            {
                NormalPlayCard(_UICtr);
            }

        }

        /// <summary>
        /// 单纯的 放置到手牌区域
        /// </summary>
        /// <param name="_UICtr"></param>
        private void NormalPlayCard(BattleCardUICtr _UICtr)
        {
            var tra = _UICtr.transform;
            // The duration is distance / 300, a constant speed of 300 world units per second; e.g.
            // a card 600 units away takes 2 s before MoveToPool starts.
            float dis = Vector3.Distance(tra.position, tra1.position);

            tra.DOMove(tra1.position, dis / 300).SetEase(Ease.Linear).OnComplete(() =>
            {
                MoveToPool(_UICtr);
            });
        }


        /// <summary>
        /// 出完牌会删除牌  从左到右依次刷新入场出场
        /// </summary>
        /// <param name="_UICtr"></param>
        private void RemovePlayCard(BattleCardUICtr _UICtr)
        {
            // The card is hidden while it waits, so a queued card doesn't sit in the hand; IeAnim
            // shows it again when its turn comes.
            que.Enqueue(_UICtr);
            //这里直接失活
            _UICtr.gameObject.SetActive(false);
            if (null == cor)
            {
                cor = StartCoroutine(IeAnim());
            }
        }
        /// <summary>
        /// 播放删除效果
        /// </summary>
        /// <returns></returns>
        private IEnumerator IeAnim()
        {
            // Waits one frame before the first card. Cards start 0.3 s apart, and each moves to
            // the root's show point at MoveCardSpeed, e.g. 150 units takes 0.5 s, so their
            // animations overlap.
            yield return 0;
            while (0 < que.Count)
            {
                var _UICtr = que.Dequeue();
                Transform data = root.GetCardShowTra();
                var tra = _UICtr.transform;
                tra.gameObject.SetActive(true);
                tra.SetParent(data);
                tra.localEulerAngles = Vector3.zero;
                var tempDis = Vector3.Distance(tra.position, data.position);
                var anim = tempDis / MoveCardSpeed;
                tra.DOMove(data.position, anim).SetEase(Ease.Linear);
                // Move and scale share one duration; the removal effect starts when the scale
                // ends.
                tra.DOScale(1, anim).SetEase(Ease.Linear).OnComplete(() =>
                {
                    RemoveCardEffect(_UICtr);
                });
                yield return new WaitForSeconds(0.3f);
            }
            // Cleared only after the queue is empty, so RemovePlayCard starts a new coroutine for
            // the next card.
            cor = null;
        }
        /// <summary>
        /// 添加卡牌到地方 添加播放动画 需要ICardMeng 生成
        /// </summary>
        /// <param name="_Info"></param>
        public BattleCardUICtr AddCardAnim(JsonCardModel _Info)
        {
            // The card starts at the root's start point at 1% scale, already linked to its model,
            // so PlayCardAnim can find its UI while it is still flying in.
            var handCard = root.PoolSpawn();
            _Info.SetCardUICtr(handCard);
            var handTra = handCard.transform;
            handTra.SetParent(traHandCardInfo);
            handTra.position = root.GetCardStartPoint();
            handTra.rotation = Quaternion.identity;
            handTra.localScale = Vector3.one * 0.01f;
            handCard.ShowInfo(_Info, root.leftCtr);
            handCard.SetDragInfo(true);
            handCard.SetDragStart((_UICtr, _PointInfo) =>
            {
                // While dragged, the card is parented to the battle UI's drag parent;
                // UpdatePosInfo puts it back into the hand container when needed.
                var tra2 = MonoSingleton<DreamBattleMng>.Instance.UICtr.GetDragParent();
                _UICtr.transform.SetParent(tra2);
            });
            handCard.SetDragEnd((_UICtr, _PointInfo) =>
            {
                // Only upward movement counts: end y minus press y, in screen pixels. The guide
                // manager can also block playing by drag.
                float dragY = _PointInfo.position.y - _PointInfo.pressPosition.y;
                if (dragY > DragLength && MonoSingleton<QGuideManager>.Instance.CardCanDrag())
                {
                    PlayCardUI(_UICtr);
                }
                else
                {
                    UpdatePosInfo();
                    // A drag that doesn't play the card snaps the hand back and is handled as a
                    // click on the card.
                    _UICtr.BtnClick();
                }
            });

            // A card stays in listMove from spawn until IeAddCardAnim has placed it, and only then
            // joins listNow, so layout passes skip cards still in flight.
            OpListCardUI(listMove, handCard, false);
            queAnim.Enqueue(handCard);
            if (null == this.corAddCardInfo)
            {
                this.corAddCardInfo = StartCoroutine(IeAddCardAnim());
            }
            return handCard;
        }

        /// <summary>
        /// 变大 概念没有用 生命未到 用于以后 精灵卡牌消失之前 放一场烟花之类的
        /// </summary>
        /// <param name="_UICtr"></param>
        /// <param name="_Need"></param>
        public void GiveupCardAnim(BattleCardUICtr _UICtr, bool _Need)
        {
            // A card still in listMove, which includes queued cards, gets its discard attached
            // with SetMoveFinsh; otherwise it either plays the removal effect or leaves the fan
            // and flies to the pool.
            if (null == _UICtr)
            {
                return;
            }
            if (listMove.Contains(_UICtr))
            {
                _UICtr.SetMoveFinsh(GiveupCardAnim, _Need);
            }
            else
            {
                if (_Need)
                {
                    RemoveCardEffect(_UICtr);
                }
                else
                {
                    OpListCardUI(listNow, _UICtr, true);
                    MoveToPool(_UICtr);
                }
            }

        }

        /// <summary>
        /// 播放动画
        /// </summary>
        /// <returns></returns>
        IEnumerator IeAddCardAnim()
        {
            // One card per 0.2 s (normalMoveTime). Each pass measures a layout with one extra
            // slot, so the entering card aims at the fan as it will look with it included.
            while (0 < queAnim.Count)
            {
                //为了可以倒推 计算过程中的坐标
                MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.dream_addhandcard);
                var handCard = queAnim.Dequeue();
                CalculPosInfo(1);

                var tra = handCard.transform;
                tra.SetAsLastSibling();
                MoveCard(tra, GetCurTargetPos(), string.Empty, normalMoveTime);
                // Scaling takes 1.5 × 0.2 = 0.3 s, longer than the 0.2 s wait, so the card has
                // joined listNow before MoveFinsh runs for it.
                tra.DOScale(CardUICtr.NomralScale, normalMoveTime * 1.5f).OnComplete(() =>
                {
                    handCard.MoveFinsh();
                });

                RotateCard(tra, GetCurTarAngle(), string.Empty, normalMoveTime * 1.5f);

                yield return new WaitForSeconds(normalMoveTime);
                //列表  里面没有的时候 添加
                OpListCardUI(listMove, handCard, true);
                OpListCardUI(listNow, handCard, false);

                handCard.UpdateUIInfo();
                UpdatePosInfo(false);

                CheckSelectCardEvent(handCard);

            }
            // One final relayout with renaming once the queue is empty, then the handle is cleared
            // so the next AddCardAnim restarts the coroutine.
            UpdatePosInfo();
            corAddCardInfo = null;
        }

        /// <summary>
        /// 自动播放卡牌
        /// </summary>
        private void BtnAutoPlayCardClick()
        {
            // A second click restarts the run instead of starting a parallel one; the button hides
            // while the run goes.
            if (null != corPlay)
            {
                StopCoroutine(corPlay);
            }

            corPlay = StartCoroutine(IeAnimAutoPlayCard());
            btnAutoPlay.gameObject.SetActive(false);
        }
        /// <summary>
        /// 自动播放卡牌 从左到右依次播放 如果播放成功就截断 继续 否则继续 持续到手牌为空 或者播放停止
        /// </summary>
        /// <returns></returns>
        private IEnumerator IeAnimAutoPlayCard()
        {
            // The outer loop runs at most once, because of the break after ending the round; with
            // an empty hand the round is not ended here.
            yield return 0;
            while (0 < listNow.Count)
            {
                //循环检查 如果循环过好几次 手牌都没变的话 直接截断
                int sameCou = 0;

                // Each pass snapshots the hand and tries the cards left to right; the first
                // success waits 0.5 s and starts a new pass. sameCou counts failed passes and is
                // never reset, and the run stops once it reaches the current hand size; e.g. three
                // unplayable cards stop the run after three failed passes, and an emptied hand
                // stops it at once.
                while (sameCou < listNow.Count)
                {
                    bool sus = false;
                    List<BattleCardUICtr> temp = new List<BattleCardUICtr>();
                    temp.AddRange(listNow);
                    for (int i = 0; i < temp.Count; i++)
                    {

                        sus = PlayCardUI(temp[i]);
                        if (sus)
                        {
                            yield return new WaitForSeconds(0.5f);
                            break;
                        }
                    }
                    if (!sus)
                    {
                        sameCou++;
                    }

                }
                // Goes through the end-round button logic, so a SaveHandCard effect still opens
                // the Save selection.
                BtnEndCurRoundClick();
                break;
            }
            corPlay = null;

        }


        /// <summary>
        /// 飘卡牌+消失卡牌
        /// </summary>
        /// <param name="_UICtr"></param>
        private void RemoveCardEffect(BattleCardUICtr _UICtr)
        {
            // The card is only taken out of listNow, pooled and the fan laid out again when
            // BornCard's callback runs.
            _UICtr.BornCard(() =>
            {
                OpListCardUI(listNow, _UICtr, true);//不移动动画
                root.PoolDisSpawn(_UICtr);
                UpdatePosInfo();
            });
        }
        /// <summary>
        /// 单张卡牌的动画 一张卡牌在运动 多张卡牌到底 怎么排序
        /// 放大 回到左下运动
        /// </summary>
        private void MoveToPool(BattleCardUICtr _UiCtr)
        {
            // Two phases, 0.65 s in all. First, over 0.15 s, the card hops to a jittered point up
            // and to the left, spins from -50 to 130 degrees (FastBeyond360 turns the full 180)
            // and shrinks to 0.3. Then, over 0.5 s, it shrinks to 0.15 and flies to the start
            // point. At the end it goes back to the pool and the hand is laid out again.
            Sequence s = DOTween.Sequence();
            var tra = _UiCtr.transform;
            // Re-parented to this panel so the relative jump from GetTraTop is measured in the
            // panel's local space, not in the hand container's.
            tra.transform.SetParent(transform);
            tra.localEulerAngles = Vector3.forward * -50;
            var temptraPoint = GetTraTop(tra, true);
            var tempMove = tra.DOLocalMove(temptraPoint, adjustTime).SetEase(Ease.Linear);

            var tempRotate = tra.DOLocalRotate(Vector3.forward * 130, adjustTime, RotateMode.FastBeyond360).SetEase(Ease.Linear);

            var tempSmall = tra.DOScale(0.3f, adjustTime).SetEase(Ease.Linear);
            s.Append(tempMove);
            s.Join(tempRotate);
            s.Join(tempSmall);

            tempSmall = tra.DOScale(0.15f, shortTime2).SetEase(Ease.Linear);
            tempMove = tra.DOMove(root.GetCardStartPoint(), shortTime2).SetEase(Ease.Linear);
            s.Append(tempSmall);
            s.Join(tempMove);

            s.OnComplete(() =>
            {
                root.PoolDisSpawn(_UiCtr);
                UpdatePosInfo();
            });
        }
        private Vector3 GetTraTop(Transform _Tra, bool _Left)
        {
            Vector3 pos = _Tra.localPosition;
            // Offset of 165 sideways and 55 up, plus integer jitter whose upper bounds are
            // exclusive; e.g. from local (0, 0) with _Left, x falls in -185..-146 and y in 45..64.
            int value = _Left ? -165 : 165;
            pos.x += value;
            pos.y += 55;
            pos.x += UnityEngine.Random.Range(-20, 20);
            pos.y += UnityEngine.Random.Range(-10, 10);
            return pos;
        }
        /// <summary>
        /// 操作列表
        /// </summary>
        /// <param name="_Cards"></param>
        /// <param name="_UiCtr"></param>
        /// <param name="_Remove"></param>
        private void OpListCardUI(List<BattleCardUICtr> _Cards, BattleCardUICtr _UiCtr, bool _Remove = false)
        {
            // Removing also resets the card's display name, even if the card wasn't in the list.
            // Adding skips cards already present, so the lists never hold duplicates, and new
            // entries go to the end, which is the rightmost slot.
            if (_Remove)
            {
                //加点美化功能
                _UiCtr.SetGameName();
                if (_Cards.Contains(_UiCtr))
                {
                    _Cards.Remove(_UiCtr);
                }
            }
            else
            {
                if (!_Cards.Contains(_UiCtr))
                {
                    _Cards.Add(_UiCtr);
                }
            }
        }

        //调整某个王点的位置  - 算一下 夹角 和 位置
        //计算 从点1到点2 需要移动多少 找个比较简单的 方法
        //固定角度算了 写会比较简单

        /// <summary>
        /// 需要旋转多少 从角度上
        /// </summary>
        /// <param name="_Point"></param>
        /// <param name="_Dir"></param>
        /// <param name="_Angle"></param>
        private void CalculCardPosInfo(Vector3 _Point, Vector3 _Dir, float _Angle)
        {
            // The scratch card is reset to the container origin with no rotation, so each
            // measurement is independent of the last.
            var tra = CalculTemp.transform;
            tra.localPosition = Vector3.zero;
            tra.localRotation = Quaternion.identity;
            if (_Point != Vector3.zero)
            {
                // RotateAround moves the card along a circle around the pivot and tilts it by the
                // same angle, which gives the fan its position and facing together.
                tra.RotateAround(_Point, _Dir, _Angle);
            }
            else
            {
                // A zero point marks the odd-count middle card: it stays at the origin with no
                // world rotation.
                tra.rotation = Quaternion.identity;
            }


            // The position is stored in local space for DOLocalMove and the rotation in world
            // space for DORotate.
            allPos.Add(tra.localPosition);
            allAngle.Add(tra.eulerAngles);
        }
    }
}
