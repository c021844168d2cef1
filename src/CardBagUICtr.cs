/*
 * Manages a grid of pooled card views that grows to fit each card list and hides spare entries.
 * Init must run first, because it creates the pool list and loads the card prefab that the Enter
 * overloads rely on. Each Enter overload resizes the pool through UpdateInfo(int), then binds each
 * card to the view at the same index with the shared click handler. Clicks go to the delegate set
 * by SetItemClick, or open the card info panel when none is set. Exit clears that delegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace JiangHu
{
    [Hotfix]
    public class CardBagUICtr : QUIBase
    {
        /// <summary>
        /// Grid that holds the card views. UpdateInfo resizes its height to fit the number of rows.
        /// </summary>
        GridLayoutGroup _parent;
        /// <summary>
        /// Pool of card views, reused across calls. Entries past the current data count stay in the
        /// list but are hidden.
        /// </summary>
        List<CardUICtr> listCardUICtr;

        /// <summary>
        /// Cards per grid row, used to turn a card count into a row count.
        /// </summary>
        protected int oneRowCount = 5;

        GameObject prefab;

        protected Action<CardUICtr> del;

        public CardBagUICtr()
        {
        }

        public virtual void Init()
        {
            InitSomeInfo();
        }

        public virtual void End()
        {

        }

        public virtual void Enter(List<CardModel> _List)
        {
            UpdateInfo(_List);
        }

        /// <summary>
        /// Battle variant: each card is shown together with the actor that owns it. A null list is
        /// treated as empty, which hides every pooled view.
        /// </summary>
        public void Enter(List<JsonCardModel> _List, BattleActorCtr _Ctr)
        {
            int count = _List == null ? 0 : _List.Count;
            UpdateInfo(count);

            for (int i = 0; i < count; i++)
            {
                CardUICtr item = listCardUICtr[i];
                item.SetClickInfo(BtnCardUIClick);
                item.ShowInfo(_List[i], _Ctr);
            }
        }

        public virtual void Exit()
        {
            // Calls Exit on every pooled view, including ones already hidden by UpdateInfo.
            for (int i = 0; i < listCardUICtr.Count; i++)
            {
                listCardUICtr[i].Exit();
            }

            del = null;
        }

        public void SetItemClick(Action<CardUICtr> _Del = null)
        {
            del = _Del;
        }

        void InitSomeInfo()
        {
            _parent = this.GetGo<GridLayoutGroup>("Parent");
            listCardUICtr = new List<CardUICtr>();
            prefab = QLoad.LoadGo(eABType.DreamAndGamePrefab, "MapCard");
        }

        /// <summary>
        /// The optional delegate replaces the default action rather than adding to it.
        /// </summary>
        void BtnCardUIClick(CardUICtr _UI)
        {
            if (del != null)
            {
                del(_UI);
            }
            else
            {
                BattleCardInfoUICtr.ShowInfo(_UI.Card, _UI.Actor);
            }
        }

        void UpdateInfo(List<CardModel> _List)
        {
            // A null list counts as zero cards, so every view is hidden and the grid collapses to
            // its top padding.
            int count = _List == null ? 0 : _List.Count;
            UpdateInfo(count);

            for (int i = 0; i < count; i++)
            {
                CardUICtr item = listCardUICtr[i];
                item.SetClickInfo(BtnCardUIClick);
                item.ShowInfo(_List[i]);
            }
        }

        /// <summary>
        /// Creates views only when the pool is too small. Views beyond the data count get Exit and
        /// HideInfo but are not destroyed, so a later larger list reuses them without calling Init
        /// again.
        /// </summary>
        void UpdateInfo(int _DataCount)
        {
            int dataMaxIndex = _DataCount;
            int uiRowLength = listCardUICtr.Count;
            if (uiRowLength < dataMaxIndex)
            {
                for (int i = uiRowLength; i < dataMaxIndex; i++)
                {
                    CardUICtr ctr = GameObject.Instantiate(prefab, _parent.transform, false).GetComponent<CardUICtr>();
                    listCardUICtr.Add(ctr);
                    ctr.Init();
                }
            }
            else if (dataMaxIndex < uiRowLength)
            {
                for (int i = dataMaxIndex; i < uiRowLength; i++)
                {
                    listCardUICtr[i].Exit();
                    listCardUICtr[i].HideInfo();
                }
            }
            float height = _parent.cellSize.y;

            // Integer ceiling of count divided by row size: 7 cards with 5 per row gives (7+4)/5 =
            // 2 rows, so the height becomes 2 times the cell height plus the top padding.
            float rowHeight = (dataMaxIndex + oneRowCount - 1) / oneRowCount;
            _parent.transform.GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, rowHeight * height + _parent.padding.top);
            _parent.transform.localPosition = Vector3.zero;
        }
    }
}
