/*
 * Vertical form of LoopScrollRect. It takes the y component of vectors and sizes each item as
 * spacing plus either the grid cell height or the item's preferred height. Awake sets
 * directionSign to -1. UpdateItems adds or removes items at each end by comparing view and content
 * bounds. A GridLayoutGroup whose constraint is not FixedColumnCount is logged as an error.
 */
namespace UnityEngine.UI
{
    [DisallowMultipleComponent]
    [AddComponentMenu("UI/Loop Vertical Scroll Rect", 51)]
    public class LoopVerticalScrollRect : LoopScrollRect
    {
        /// <summary>
        /// Spacing is counted in every item's size, and a grid uses one cell height for all items.
        /// </summary>
        protected override float GetSize (RectTransform item)
        {
            float size = contentSpacing;
            if (m_GridLayout != null) {
                size += m_GridLayout.cellSize.y;
            } else {
                size += LayoutUtility.GetPreferredHeight (item);
            }
            return size;
        }
        protected override float GetDimension (Vector2 vector)
        {
            return vector.y;
        }
        protected override Vector2 GetVector (float value)
        {
            return new Vector2 (0, value);
        }
        protected override void Awake()
        {
            base.Awake ();

            directionSign = -1;
            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup> ();
            if (layout != null  && layout.constraint != GridLayoutGroup.Constraint.FixedColumnCount) {
                Debug.LogError ("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }
        /// <summary>
        /// Both ends are checked in one call. Within 1 unit of a content edge a new item is added,
        /// and beyond threshold an item is removed. Growing raises threshold to 1.1 times the added
        /// size when that size exceeds it: a 50-unit item makes it 55, so the item just added does
        /// not meet the removal test at once. Returns whether any item changed.
        /// </summary>
        protected override bool UpdateItems (Bounds viewBounds, Bounds contentBounds)
        {
            bool changed = false;
            if (viewBounds.min.y < contentBounds.min.y + 1) {
                // content go up
                float growSize = NewItemAtEnd ();
                if (growSize > 0) {
                    if (threshold < growSize) {
                        threshold = growSize*1.1f;
                    }
                    changed = true;
                }
            } else if (viewBounds.min.y > contentBounds.min.y + threshold) {
                float shrinkSize = DeleteItemAtEnd ();
                if (shrinkSize > 0) {
                    changed = true;
                }
            }

            if (viewBounds.max.y > contentBounds.max.y - 1) {
                // content go down
                float growSize = NewItemAtStart ();
                if (growSize > 0) {
                    if (threshold < growSize) {
                        threshold = growSize*1.1f;
                    }
                    changed = true;
                }
            } else if (viewBounds.max.y < contentBounds.max.y - threshold) {
                float shrinkSize = DeleteItemAtStart ();
                if (shrinkSize > 0) {
                    changed = true;
                }
            }
            return changed;
        }
    }
}
