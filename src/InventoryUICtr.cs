/*
 * Fills a grid of pooled item views from several kinds of data sources. Init must run before any
 * update, because it loads the prefab, finds the grid and creates the pool. The ICollection
 * overload refreshes inside a coroutine that may span several frames. The typed overloads go
 * through InsItem, which grows or hides pool entries, sizes the grid and rebuilds the layout in
 * the same call. Every view sends clicks to BtnItemClick, which forwards them to the delegate
 * given to Init. SetNoChangeParent stops the grid from being resized.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using XLua;

namespace JiangHu
{
    [Hotfix]
    public class InventoryUICtr : QUIBase
    {
        private GridLayoutGroup group;
        private RectTransform parent;
        private List<GoodUICtr> listUI;
        private GameObject prefab;

        private Action<GoodUICtr> del;
        /// <summary>
        /// Items per grid row, used in the row-count ceiling in UpdateParentInfo.
        /// </summary>
        protected int oneRowLength;
        /// <summary>
        /// The running refresh coroutine, if any. It is reset to null when IeAnim finishes.
        /// </summary>
        private Coroutine cor;
        /// <summary>
        /// When set, UpdateParentInfo leaves the grid height alone; positioning and layout rebuilds
        /// still happen.
        /// </summary>
        private bool noChange;

        public InventoryUICtr()
        {
        }

        public virtual void Init(Action<GoodUICtr> _DelClick, int _RowLength = 4)
        {
            oneRowLength = _RowLength;
            listUI = new List<GoodUICtr>();
            prefab = QLoad.LoadGo(eABType.UnlessLoginPrefab, "GoodUICtr");
            parent = GetGo("Parent").GetComponent<RectTransform>();
            group = parent.GetComponent<GridLayoutGroup>();
            del = _DelClick;
        }

        public void SetNoChangeParent()
        {
            noChange = true;
        }

        /// <summary>
        /// Stops any refresh still in progress before starting a new one, so two coroutines never
        /// write into the same pooled views.
        /// </summary>
        public void UpdateGood(ICollection _Good)
        {
            if (cor != null)
            {
                StopCoroutine(cor);
            }
            cor = StartCoroutine(IeAnim(_Good));
        }

        /// <summary>
        /// _Count is indexed in step with _Good, so it needs at least as many entries as _Good.
        /// </summary>
        public void UpdateGood(List<JsonItemModel> _Good, List<int> _Count)
        {
            //隐藏该有的创建
            var list = InsItem(_Good.Count);

            //赋值
            for (int i = 0; i < list.Count; i++)
            {
                list[i].ShowInfo(_Good[i], _Count[i]);
            }
        }

        public void UpdateGood(Dictionary<int, JsonWeaponModel> _Good)
        {
            //隐藏该有的创建
            var list = InsItem(_Good.Count);
            //赋值
            int tempInt = 0;
            foreach (var item in _Good)
            {
                // Weapons carry no stack count, so -1 is passed. Views are filled in the
                // dictionary's enumeration order.
                list[tempInt].ShowInfo(_Good[item.Key], -1);
                ++tempInt;
            }
        }

        public void ClearGood()
        {
            for (int i = 0; i < listUI.Count; i++)
            {
                listUI[i].RemoveGood(true);
            }
        }

        /// <summary>
        /// Returns the live pool, including entries cleared by RemoveGood, not a copy limited to
        /// the shown items.
        /// </summary>
        public List<GoodUICtr> GetGoodUIs()
        {
            return listUI;
        }

        /// <summary>
        /// Waits one frame before touching the UI. Existing views are refilled in place. For each
        /// new view it waits until the end of the frame between instantiating it and showing its
        /// data. Elements that are not IGoodUI reach ShowInfo as null.
        /// </summary>
        IEnumerator IeAnim(ICollection _Info)
        {
            yield return 0;

            int infoCount = _Info.Count;

            UpdateParentInfo(infoCount);

            var cn = listUI.Count;

            var iter = _Info.GetEnumerator();
            IGoodUI item;
            GoodUICtr ui;
            for (int i = 0; iter != null && iter.MoveNext(); i++)
            {
                item = iter.Current as IGoodUI;
                if (i < cn)
                {
                    listUI[i].ShowInfo(item);
                    continue;
                }

                ui = InsOneItem();
                yield return new WaitForEndOfFrame();
                ui.ShowInfo(item);
            }

            // Reads the pool size again, since views may have been added in the loop. Anything
            // past the data count is then cleared.
            cn = listUI.Count;
            //销毁多余的
            for (int i = infoCount; i < cn; i++)
            {
                listUI[i].RemoveGood(true);
            }

            UpdatePos();
            cor = null;
        }

        private GoodUICtr InsOneItem()
        {
            GoodUICtr ui = UnityEngine.Object.Instantiate(prefab, parent).GetComponent<GoodUICtr>();
            ui.Init(BtnItemClick);
            listUI.Add(ui);
            return ui;
        }

        private void UpdateParentInfo(int _DataCount)
        {
            //显示
            if (!noChange)
            {
                // Integer ceiling: 9 items with 4 per row gives (9+3)/4 = 3 rows. Unlike the card
                // bag, no padding is added.
                var rowHeight = (_DataCount + oneRowLength - 1) / oneRowLength;
                parent.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, group.cellSize.y * rowHeight);
            }
        }

        /// <summary>
        /// Offsets the grid slightly and rebuilds, then returns it to the local origin and rebuilds
        /// again. The grid ends at zero with a layout computed for its current children.
        /// </summary>
        private void UpdatePos()
        {
            parent.localPosition = Vector3.one * 0.1f;
            LayoutRebuilder.ForceRebuildLayoutImmediate(parent);
            parent.localPosition = Vector3.zero;
            LayoutRebuilder.ForceRebuildLayoutImmediate(parent);
        }

        /// <summary>
        /// 实例化物品UICtr
        /// 隐藏超出的UI
        /// </summary>
        private List<GoodUICtr> InsItem(int _DataCount)
        {
            List<GoodUICtr> listShowUI = new List<GoodUICtr>();

            //计算需要的
            int uiRowLength = listUI.Count;

            //创建
            if (uiRowLength < _DataCount)
            {
                for (int i = uiRowLength; i < _DataCount; i++)
                {
                    InsOneItem();
                }
            }
            //隐藏
            else if (_DataCount < uiRowLength)
            {
                for (int i = _DataCount; i < uiRowLength; i++)
                {
                    listUI[i].RemoveGood(true);
                }
            }

            // The returned list holds exactly the first _DataCount pool entries, in pool order,
            // which the callers fill by index.
            for (int i = 0; i < _DataCount; i++)
            {
                listShowUI.Add(listUI[i]);
            }

            UpdateParentInfo(_DataCount);

            UpdatePos();
            return listShowUI;
        }

        void BtnItemClick(GoodUICtr _Good)
        {
            if (del != null)
            {
                del(_Good);
            }
        }

    }
}
