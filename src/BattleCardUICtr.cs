/*
 * Shows a battle hand card that either passes pointer drags to caller-supplied start and end
 * callbacks or, when dragging is off, treats a press as a click. While dragging, the card follows
 * the pointer in world space and its rotation is reset once vertical travel passes a threshold.
 * The refresh methods add playability checks against the battle manager to the base card display,
 * and these checks drive the pulsing highlight sprite, the grey price material and the price text
 * colour. Move-finished callbacks are queued together with a remove flag and fired in first-in
 * order, one per MoveFinsh call. BornCard runs a one-second burn shader tween before showing the
 * hidden details again.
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
    /// 战斗卡牌UI
    /// </summary> 
    public class BattleCardUICtr : CardUICtr, IDragHandler, IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Called on pointer down while dragging is enabled; cleared together with delDragEnd in
        /// Exit.
        /// </summary>
        private Action<BattleCardUICtr, PointerEventData> delDragStart;
        private Action<BattleCardUICtr, PointerEventData> delDragEnd;

        /// <summary>
        /// When false, a press is handled as a click through BtnClick, and drag and release events
        /// do nothing.
        /// </summary>
        private bool isCanDrag = false;
        /// <summary>
        /// Highlight that is enabled only when the card is playable; its alpha tween, started in
        /// Init, never stops.
        /// </summary>
        private Image imgColorNormal;
        //出牌可使用
        private Image imgBorder;

        private QSpineNormalCtr spineEffect;

        /// <summary>
        /// Vertical screen distance from the press point that the pointer must exceed before OnDrag
        /// resets rotation; for example, a 6 pixel drag resets it and a 5 pixel drag does not.
        /// </summary>
        protected int moveDistance = 5;

        /// <summary>
        /// Paired with queMoveFinshInfo: SetMoveFinsh enqueues to both and MoveFinsh dequeues from
        /// both, so their counts must stay equal.
        /// </summary>
        private Queue<Action<BattleCardUICtr, bool>> queFinshInfo = new Queue<Action<BattleCardUICtr, bool>>();
        private Queue<bool> queMoveFinshInfo = new Queue<bool>();

        public override void Init()
        {
            base.Init();
            imgBorder = GetImg("imgBorder");
            imgColorNormal = GetImg("imgNormal");
            // Fades to half alpha over 1.5 seconds and back, looping without end (-1), which gives
            // a pulsing highlight.
            imgColorNormal.DOFade(0.5f, 1.5f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            spineEffect = MonoSingleton<QSpineMng>.Instance.GetNormalAnimObj(eABType.DreamAndGameSpineCommon, "card_effect_SkeletonData", transform);
            spineEffect.transform.localScale = Vector3.one * 1.7f;
        }

        public override void Exit()
        {
            base.Exit();
            delDragStart = null;
            delDragEnd = null;
            transform.localScale = Vector3.one * 0.6f;
        }

        /// <summary>
        /// Returns the card to an inactive state with its plain name, with click and drag handling
        /// off and all pending move callbacks dropped, so none of them can fire for a later use.
        /// </summary>
        public void ClearInfo()
        {
            SetClickInfo(null);
            SetDragInfo(false);
            SetGameName();
            gameObject.SetActive(false);
            queFinshInfo.Clear();
            queMoveFinshInfo.Clear();
        }

        public void SetDragInfo(bool _IsDrag)
        {
            this.isCanDrag = _IsDrag;
        }

        /// <summary>
        /// 设置父节点
        /// </summary>
        /// <param name="_Parent"></param>
        public void SetParent(Transform _Parent)
        {
            transform.SetParent(_Parent);
        }

        public BattleCardUICtr SetDragStart(Action<BattleCardUICtr, PointerEventData> _DelDragStart)
        {
            delDragStart = _DelDragStart;
            return this;
        }

        public BattleCardUICtr SetDragEnd(Action<BattleCardUICtr, PointerEventData> _DelDragEnd)
        {
            delDragEnd = _DelDragEnd;
            return this;
        }

        private void SetDraggedPosition(PointerEventData eventData)
        {
            var rt = gameObject.GetComponent<RectTransform>();
            Vector3 ResultPos;
            // The converted point is applied only when the screen position meets the rectangle's
            // plane; otherwise the card stays where it is.
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(rt, eventData.position, eventData.pressEventCamera, out ResultPos))
            {
                rt.position = ResultPos;
            }
        }

        /// <summary>
        /// With dragging on, a press only notifies the drag-start callback, if one is set; with
        /// dragging off, the press itself counts as the click.
        /// </summary>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (isCanDrag)
            {
                if (delDragStart != null)
                {
                    delDragStart(this, eventData);
                }
            }
            else
            {
                BtnClick();
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (isCanDrag)
            {
                // Moves the card to the release point before notifying, so the callback sees its
                // final position.
                SetDraggedPosition(eventData);
                if (delDragEnd != null)
                {
                    delDragEnd(this, eventData);
                }
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (isCanDrag)
            {
                // Measured from the original press and not from the previous event, so once total
                // vertical travel passes moveDistance, every later drag event resets rotation
                // again.
                float MoveY = eventData.position.y - eventData.pressPosition.y;
                if (moveDistance < Math.Abs(MoveY))
                {
                    this.transform.rotation = Quaternion.identity;
                }

                SetDraggedPosition(eventData);
            }
        }

        public override void ShowInfo(JsonCardModel _Card, BattleActorCtr _Actor = null)
        {
            // Shows the details that BornCard hid before the base class draws the card.
            SetOtherInfo(true);
            base.ShowInfo(_Card, _Actor);
        }

        /// <summary>
        /// 设置移动完毕回调
        /// </summary>
        public void SetMoveFinsh(Action<BattleCardUICtr, bool> _Del, bool _Remove)
        {
            queFinshInfo.Enqueue(_Del);
            queMoveFinshInfo.Enqueue(_Remove);
        }

        /// <summary>
        /// Does nothing when the queue is empty; otherwise it calls the oldest callback with this
        /// card and the remove flag queued with it.
        /// </summary>
        public void MoveFinsh()
        {
            if (0 < queFinshInfo.Count)
            {
                var Del = queFinshInfo.Dequeue();
                var Remove= queMoveFinshInfo.Dequeue();
                Del(this,Remove);
            }
        }

        protected override void UpdateLeftInfo()
        {
            base.UpdateLeftInfo();
            imgColorNormal.enabled = false;
            // Orange sprite when the actor meets the card's special condition, blue otherwise; an
            // unplayable card keeps the highlight disabled.
            if (CanPlay())
            {
                string Name = string.Empty;
                if (actor.HaveSpecialCondition(card))
                {
                    Name = "cardCheng";
                }
                else
                {
                    Name = "cardLan";
                }

                imgColorNormal.enabled = true;
                imgColorNormal.sprite = QLoad.LoadSprite(eABType.DreamAndGameSpriteCommon, Name);
            }
        }

        /// <summary>
        /// 花费将士图标颜色
        /// </summary>
        /// <param name="_Have"></param>
        private void HaveColor(bool _Have)
        {
            if (_Have)
                this.imgPrice.material = null;
            else
                this.imgPrice.material = MaterialTool.GetMaterial(eCustomMaterial.Mat_NoColor);
        }

        protected override void UpdateUse(JsonCardModel _Card, BattleActorCtr _Ctr)
        {
            base.UpdateUse(_Card, _Ctr);
            bool Use = CanPlay();
            // A playable card keeps the price icon's normal material; otherwise a no-colour
            // material greys it out.
            HaveColor(Use);

            int extraUse = _Card.GetExtraUse();
            DealPriceColor(extraUse);
        }

        /// <summary>
        /// 更新卡牌升级时的显示
        /// </summary>
        public void UpdateLevel()
        {
            DoUpgradeAnim();
            UpdateUse(card, Actor);
            UpdateQuaStar(card.GetQuality(), card.GetStar());
            imgHaveLevel.enabled = card.GetHaveLevel();
        }

        /// <summary>
        /// 处理价格颜色 使用额外技能
        /// </summary>
        /// <param name="_Extra"></param>
        private void DealPriceColor(int _Extra)
        {
            // An extra cost above zero shows red, below zero green, and zero white; for example,
            // GetExtraUse() returning 2 gives "#D51D1DFF".
            string Color = "#FFFFFFFF";
            if (0 < _Extra)
            {
                Color = "#D51D1DFF";
            }
            else if (_Extra < 0)
            {
                Color = "#14AA00FF";
            }

            SetPriceColor(Color);
        }

        /// <summary>
        /// 设置特效是否有和待机动画
        /// </summary>
        public void SetEffectNoIdle()
        {
            DoUpgradeAnim();
        }

        /// <summary>
        /// 打出卡牌
        /// </summary>
        public void PlayCard()
        {
            DoUpgradeAnim();
            UpdateUIInfo();
        }

        /// <summary>
        /// 做升级动画
        /// </summary>
        public void DoUpgradeAnim()
        {
            // Uses spineEffect created in Init, so Init must run before any caller that triggers
            // this animation.
            spineEffect.PlayAnim(TplCard.SpineAnims[0], false, false);
        }

        public override void UpdateUIInfo()
        {
            base.UpdateUIInfo();
            UpdateLeftInfo();
            UpdateQuaStar(card.GetQuality(), card.GetStar());
            UpdateUse(card, actor);
        }

        /// <summary>
        /// 使用额外技能
        /// </summary>
        public void OpExtraUse()
        {
            UpdateUse(card, actor);
            DoUpgradeAnim();
        }

        /// <summary>
        /// 更新全牌型
        /// </summary>
        public void UpdateAllCardUI(bool _HaveAllCard)
        {
            UpdateType(card);
            if (_HaveAllCard)
            {
                DoUpgradeAnim();
            }
        }

        public void SetGameName(int _Index)
        {
            string Name = "CardItem_" + _Index;
            gameObject.name = Name;
        }

        /// <summary>
        /// Declared with new, so calls made through a CardUICtr reference still reach the base
        /// version.
        /// </summary>
        public new void SetGameName()
        {
            gameObject.name = "CardItem";
        }

        /// <summary>
        /// Hides the details and gives the main images the burn material, then tweens the dissolve
        /// value from 0 to 1 over one second; on completion the details and null materials are
        /// restored and _Finsh runs.
        /// </summary>
        public void BornCard(Action _Finsh)
        {
            SetOtherInfo(false);
            MonoSingleton<QAudioSingleton>.Instance.PlayEffectAudioByIndex(QAudioName.cardBorn, 1f);
            float fade = 0;
            DOTween.To(() => fade, x => fade = x, 1, 1).SetEase(Ease.Linear).OnUpdate(() =>
            {
                imgInfo.material.SetFloat("_Destroyer_Value_1", fade);
                imgBg.material.SetFloat("_Destroyer_Value_1", fade);
            }).OnComplete(() =>
            {
                SetOtherInfo(true);
                _Finsh();
            });
        }

        private void SetOtherInfo(bool _Value)
        {
            // Name and type text are cleared for both values; true shows the other parts and sets
            // materials to null, false hides them and applies the burn material.
            texName.text = string.Empty;
            texType.text = string.Empty;
            imgStar1.gameObject.SetActive(_Value);
            imgStar2.gameObject.SetActive(_Value);
            imgStar3.gameObject.SetActive(_Value);
            imgPrice.gameObject.SetActive(_Value);
            imgColorNormal.gameObject.SetActive(_Value);
            imgBorder.gameObject.SetActive(_Value);
            this.imgHaveLevel.gameObject.SetActive(_Value );
            this.rightParent.gameObject.SetActive(_Value);
            var Mat = _Value ? null : MaterialTool.GetMaterial(eCustomMaterial.Burn);
            imgInfo.material = Mat;
            imgBg.material = Mat;
            imgBottom.material = Mat;
            imgTop.material = Mat;
        }

        private bool CanPlay()
        {
            // Playable only when there is an actor and the battle manager returns Sus for this
            // card; with no actor the card is never playable.
            if (actor != null && MonoSingleton<DreamBattleMng>.Instance.CheckPlayCard(actor, card) == ePlayCardErrorCode.Sus)
            {
                return true;
            }

            return false;
        }

    }
}
