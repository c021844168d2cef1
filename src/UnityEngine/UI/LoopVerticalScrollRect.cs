/*
 * Vertical form of a looping scroll rect. It supplies the y axis and item height to the base
 * class, and adds or removes items at each end so that content covers the viewport. UpdateItems
 * compares the view bounds with the content bounds at the bottom and the top. It keeps creating or
 * deleting items until they match or a call returns zero size. A threshold margin controls when
 * items are removed.
 */
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    [DisallowMultipleComponent]
    public class LoopVerticalScrollRect : LoopScrollRect
    {

#region implementation
        protected override float GetSize(RectTransform item)
        {
            // The item size counts the spacing. For example, spacing 10 with a grid cell height of
            // 100 gives 110.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.y;
            }
            else
            {
                // Without a grid, each item's own preferred height is used.
                size += LayoutUtility.GetPreferredHeight(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.y;
        }

        protected override Vector2 GetVector(float value)
        {
            return new Vector2(0, value);
        }

        protected override void Awake()
        {
            base.Awake();

            // Sets directionSign to -1 for the vertical axis.
            directionSign = -1;

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only a grid with a fixed column count passes this check. Any other constraint logs
            // an error, but Awake still completes.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            // The view reaches below the content. For example, with view min -500 and content min
            // -400, one 110-high item is added. The loop then stops because -500 < -510 is false.
            if (viewBounds.min.y < contentBounds.min.y)
            {
                // add bottom item
                float size = NewItemAtEnd();
                float totalSize = size;
                // A size of 0 means no item was added, which ends the loop.
                while (size > 0 && viewBounds.min.y < contentBounds.min.y - totalSize)
                {
                    size = NewItemAtEnd();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }
            else if (viewBounds.min.y > contentBounds.min.y + threshold)
            {
                // remove bottom item
                float size = DeleteItemAtEnd();
                float totalSize = size;
                while (size > 0 && viewBounds.min.y > contentBounds.min.y + threshold + totalSize)
                {
                    size = DeleteItemAtEnd();
                    totalSize += size;
                }

                if (totalSize > 0) changed = true;
            }

            // The top is checked separately from the bottom, so one call can change both ends.
            if (viewBounds.max.y > contentBounds.max.y)
            {
                // add top item
                float size = NewItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y > contentBounds.max.y + totalSize)
                {
                    size = NewItemAtStart();
                    totalSize += size;
                }
                if (totalSize > 0) changed = true;
            }
            else if (viewBounds.max.y < contentBounds.max.y - threshold)
            {
                // remove top item
                float size = DeleteItemAtStart();
                float totalSize = size;
                while (size > 0 && viewBounds.max.y < contentBounds.max.y - threshold - totalSize)
                {
                    size = DeleteItemAtStart();
                    totalSize += size;
                }

                if (totalSize > 0) changed = true;
            }
            // True if any item was added or removed at either end.
            return changed;
        }

        #endregion
    }
}
