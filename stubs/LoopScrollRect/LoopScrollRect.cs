// Stand-in for the LoopScrollRect plugin's base class UnityEngine.UI.LoopScrollRect (this project's modified copy):
// a scroll list that fills its content with one cell per item, taken from the prefab source's pool, and tells each
// cell its data by SendMessage (ScrollCellInit, ScrollCellIndex, UpdateItemInfo). No virtualisation: every item has a cell.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class LoopScrollRect : UIBehaviour
    {
        public LoopScrollPrefabSource prefabSource = new LoopScrollPrefabSource();
        public int totalCount;
        public RectTransform content;

        protected float threshold = 0;
        protected int directionSign = 0;
        protected GridLayoutGroup m_GridLayout = null;

        // the items shown run from itemTypeStart to itemTypeEnd - 1, one cell each, in cells
        protected int itemTypeStart = 0;
        protected int itemTypeEnd = 0;
        readonly List<RectTransform> cells = new List<RectTransform>();
        object[] cellInitArgs;

        protected abstract float GetSize(RectTransform item);
        protected abstract float GetDimension(Vector2 vector);
        protected abstract Vector2 GetVector(float value);
        protected abstract bool UpdateItems(Bounds viewBounds, Bounds contentBounds);

        protected float contentSpacing
        {
            get
            {
                m_GridLayout = content.GetComponent<GridLayoutGroup>();
                if (m_GridLayout != null)
                {
                    return Mathf.Abs(GetDimension(m_GridLayout.spacing));
                }
                HorizontalOrVerticalLayoutGroup layout = content.GetComponent<HorizontalOrVerticalLayoutGroup>();
                return layout != null ? layout.spacing : 0f;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            if (content == null)
            {
                // the scene that would name the content is not here: the cells go under a plain Content child
                GameObject go = new GameObject("Content");
                go.transform.SetParent(transform, false);
                content = go.transform as RectTransform;
            }
            m_GridLayout = content.GetComponent<GridLayoutGroup>();
        }

        /// <summary>The arguments every cell gets in ScrollCellInit(object[]) when it is handed out, before its index.</summary>
        public void ScrollCellInitSendMessage(params object[] args)
        {
            cellInitArgs = args;
        }

        /// <summary>Returns the old cells to the pool and shows items 0..totalCount-1. Every item keeps its cell, so
        /// offset (the item to scroll to) has nothing to move here.</summary>
        public void RefillCells(int offset = 0)
        {
            ClearCells();
            while (itemTypeEnd < totalCount)
            {
                NewItemAtEnd();
            }
        }

        /// <summary>Has each shown cell redraw its item (its UpdateItemInfo).</summary>
        public void UpdateItemInfo()
        {
            foreach (RectTransform cell in cells.ToArray())
            {
                if (cell != null)
                {
                    cell.SendMessage("UpdateItemInfo");
                }
            }
        }

        protected float NewItemAtStart()
        {
            if (itemTypeStart <= 0)
            {
                return 0;
            }
            itemTypeStart--;
            RectTransform item = InstantiateItem(itemTypeStart);
            item.SetAsFirstSibling();
            cells.Insert(0, item);
            return GetSize(item);
        }

        protected float NewItemAtEnd()
        {
            if (itemTypeEnd >= totalCount)
            {
                return 0;
            }
            RectTransform item = InstantiateItem(itemTypeEnd);
            item.SetAsLastSibling();
            cells.Add(item);
            itemTypeEnd++;
            return GetSize(item);
        }

        protected float DeleteItemAtStart()
        {
            if (cells.Count == 0)
            {
                return 0;
            }
            RectTransform item = cells[0];
            float size = item != null ? GetSize(item) : 0;
            cells.RemoveAt(0);
            ReturnItem(item);
            itemTypeStart++;
            return size;
        }

        protected float DeleteItemAtEnd()
        {
            if (cells.Count == 0)
            {
                return 0;
            }
            RectTransform item = cells[cells.Count - 1];
            float size = item != null ? GetSize(item) : 0;
            cells.RemoveAt(cells.Count - 1);
            ReturnItem(item);
            itemTypeEnd--;
            return size;
        }

        void ClearCells()
        {
            foreach (RectTransform item in cells)
            {
                ReturnItem(item);
            }
            cells.Clear();
            itemTypeStart = 0;
            itemTypeEnd = 0;
        }

        RectTransform InstantiateItem(int index)
        {
            GameObject go = prefabSource.GetObject();
            RectTransform item = go.transform as RectTransform;
            item.SetParent(content, false);
            go.SetActive(true);
            if (cellInitArgs != null)
            {
                go.SendMessage("ScrollCellInit", cellInitArgs);
            }
            go.SendMessage("ScrollCellIndex", index);
            return item;
        }

        void ReturnItem(RectTransform item)
        {
            if (item != null)
            {
                prefabSource.ReturnObject(item);
            }
        }
    }
}
