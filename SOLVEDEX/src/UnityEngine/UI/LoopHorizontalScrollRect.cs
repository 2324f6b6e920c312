/*
 * Specializes LoopScrollRect for horizontal scrolling by supplying the x-axis measures and the
 * rule for adding and removing cells at each edge. UpdateItems compares the viewport and content
 * bounds along x. It adds a cell where the view reaches past the content, and deletes one where
 * the content extends more than threshold beyond the view.
 */
using UnityEngine;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Loop Horizontal Scroll Rect", 50)]
    [DisallowMultipleComponent]
    public class LoopHorizontalScrollRect : LoopScrollRect
    {
        protected override float GetSize(RectTransform item)
        {
            // Example: spacing 10 with a grid cell width of 100 gives 110 per item; without a
            // grid, the item's preferred width is used instead.
            float size = contentSpacing;
            if (m_GridLayout != null)
            {
                size += m_GridLayout.cellSize.x;
            }
            else
            {
                size += LayoutUtility.GetPreferredWidth(item);
            }
            return size;
        }

        protected override float GetDimension(Vector2 vector)
        {
            return vector.x;
        }

        protected override Vector2 GetVector(float value)
        {
            // Maps a scalar onto x with its sign flipped, so 50 becomes (-50, 0).
            return new Vector2(-value, 0);
        }

        protected override void Awake()
        {
            base.Awake();

            directionSign = 1;

            GridLayoutGroup layout = content.GetComponent<GridLayoutGroup>();
            // Only FixedRowCount grids are supported; any other constraint is logged, but setup
            // continues.
            if (layout != null && layout.constraint != GridLayoutGroup.Constraint.FixedRowCount)
            {
                Debug.LogError("[LoopHorizontalScrollRect] unsupported GridLayoutGroup constraint");
            }
        }

        protected override bool UpdateItems(Bounds viewBounds, Bounds contentBounds)
        {
            // At most one cell is added or removed at each edge per call; the return value reports
            // whether anything changed.
            bool changed = false;
            // special case: viewport size larger than content, scroll to head
            if (viewBounds.max.x > contentBounds.max.x)
            {
                float size = NewItemAtEnd();
                if (size > 0)
                {
                    // Raising threshold above the new cell's size keeps the next call from
                    // deleting the cell just added; for example, size 100 with threshold 50 makes
                    // threshold 110.
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;  // Just add some height (e.g., 10%) and the scrolling works normally... (why?)
                    }
                    changed = true;
                }
            }
            else if (viewBounds.max.x < contentBounds.max.x - threshold)
            {
                // Deletes at the end only while the content overshoots the view by more than
                // threshold, which leaves a margin of cells.
                float size = DeleteItemAtEnd();
                if (size > 0)
                {
                    changed = true;
                }
            }
            // The start edge is checked separately from the end edge, so one call can change both
            // ends.
            if (viewBounds.min.x < contentBounds.min.x)
            {
                float size = NewItemAtStart();
                if (size > 0)
                {
                    if (threshold < size)
                    {
                        threshold = size * 1.1f;  // Just add some height (e.g., 10%) and the scrolling works normally... (why?)
                    }
                    changed = true;
                }
            }
            else if (viewBounds.min.x > contentBounds.min.x + threshold)
            {
                // Mirror of the end case: this runs when the content starts more than threshold
                // before the view.
                float size = DeleteItemAtStart();
                if (size > 0)
                {
                    changed = true;
                }
            }
            return changed;
        }
    }
}
