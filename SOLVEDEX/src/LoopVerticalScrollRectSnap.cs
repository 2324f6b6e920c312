/*
 * Adds snapping to a looping vertical scroll list: it picks the child of content whose center y is
 * nearest this rect's origin and moves the content each frame until that center is within 1 unit
 * of it. CenterOnItem sets _selectedItem, raises _centerOnItem and updates selectedItemIndex. If
 * the CanvasGroup blocked raycasts at Awake, CenterOnItem also turns raycast blocking off until
 * LateUpdate finishes the snap. Drags set _dragging, and events report scroll start, scroll end
 * and selection index changes.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class LoopVerticalScrollRectSnap : LoopVerticalScrollRect, IPointerUpHandler, IPointerDownHandler, IPointerClickHandler
{
    public delegate void OnSelectionChangedDelegate(int prevIndex, int newIndex);
    public event OnSelectionChangedDelegate OnSelectionChanged;

    public delegate void OnScrollStartedDelegate();
    public event OnScrollStartedDelegate OnScrollStarted;



    public delegate void OnScrollEndedDelegate();
    public event OnScrollEndedDelegate OnScrollEnded;

    int _selectedItemIndex;
    [HideInInspector]
    public int selectedItemIndex
    {
        get
        {
            return _selectedItemIndex;
        }
        set
        {
            if (Mathf.Abs(totalCount) > 0)
            {
                // Values below 0 or above totalCount throw; this setter has no loop option.
                if (value < 0 || value > Mathf.Abs(totalCount))
                {
                    throw new Exception("Item index is out of range");
                }

                var prevIndex = _selectedItemIndex;
                _selectedItemIndex = value;
                // Without a pending snap, jumps to index/(count-1): index 2 of 5 gives 0.5, and a
                // single item gives 0 instead of dividing by zero.
                if (!_centerOnItem)
                    verticalNormalizedPosition = _targetHorizontalNormalizedPosition = Mathf.Abs(totalCount) > 1 ? (float)_selectedItemIndex / (Mathf.Abs(totalCount) - 1) : 0f;
                if (OnSelectionChanged != null) OnSelectionChanged(prevIndex, selectedItemIndex);
            }
        }
    }

    Transform _selectedItem;
    float _targetHorizontalNormalizedPosition;
    bool _centerOnItem;
    public float relocateItemSpeed = 10;
    bool _dragging;
    public bool autoSnap = true;
    /// <summary>
    /// Holds whether the CanvasGroup blocked raycasts at Awake; only then does a snap switch
    /// blocking off and back on.
    /// </summary>
    private bool blockingRayCast = true;

    public GameObject selectedItem
    {
        get
        {
            // Returns null until an item has been centered, with no fallback search.
            return _selectedItem != null ? _selectedItem.gameObject : null;
        }
    }
    public void CenterOnItem(Transform item)
    {
        _selectedItem = item;
        //Find id
        int counter = itemTypeStart;
        int idx = -1;
        foreach (Transform child in content.transform)
        {
            if (child == item)
            {
                // Maps the counted loop position back into the item range. If item is not a child,
                // idx stays -1 and the setter throws whenever there are items.
                idx = (counter) % totalCount;
                break;
            }
            counter += 1;
        }

        _centerOnItem = true;
        if (blockingRayCast)
        {
            // Input is blocked while the content moves; LateUpdate restores it when the snap
            // lands.
            _canvasGroup.blocksRaycasts = false;
        }
        selectedItemIndex = idx;
    }

    public override void OnBeginDrag(PointerEventData data)
    {
        base.OnBeginDrag(data);
        _dragging = true;

        if (OnScrollStarted != null)
            OnScrollStarted();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        _dragging = false;
        if (autoSnap)
        {
            // Snaps right away only when the release leaves no inertia; a glide is handled by
            // LateUpdate.
            if (Mathf.Abs(velocity.y) <= Single.Epsilon)
            {
                CenterOnItem(FindClosestItemToCenter());
            }
        }

        if (OnScrollEnded != null)
            OnScrollEnded();

    }

    protected override void Awake()
    {
        base.Awake();
        // _targetHorizontalNormalizedPosition still holds 0 here, so the list starts at normalized
        // position 0.
        verticalNormalizedPosition = _targetHorizontalNormalizedPosition;
        selectedItemIndex = 0;

        _canvasGroup = GetComponent<CanvasGroup>();
        // Captured after GetComponent so later snaps know whether to toggle raycast blocking.
        blockingRayCast = _canvasGroup.blocksRaycasts;
    }

    private CanvasGroup _canvasGroup;


    Transform FindClosestItemToCenter()
    {
        Transform closestItem = null;
        float minDist = float.MaxValue;

        foreach (Transform child in content.transform)
        {

            // Child centers are measured in this transform's space. The smallest absolute y wins,
            // ties keep the first child, and an empty content returns null.
            var bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(transform, child);
            if (Mathf.Abs(bounds.center.y) < minDist)
            {
                closestItem = child;
                minDist = Mathf.Abs(bounds.center.y);
            }
        }
        return closestItem;
    }

    protected override void LateUpdate()
    {
        if (autoSnap && !_dragging && !_centerOnItem)
        {
            // A glide slower than 50 but still moving triggers a snap; the null check covers an
            // empty content.
            if (Mathf.Abs(velocity.y) < 50 && Mathf.Abs(velocity.y) >= Single.Epsilon)
            {
                var item = FindClosestItemToCenter();
                if (item != null)
                {
                    CenterOnItem(item);
                }
            }
        }


        if (_centerOnItem)
        {
            var bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(transform, _selectedItem.transform);
            if (Mathf.Abs(bounds.center.y) >= 0)
            {
                // With relocateItemSpeed 10 at 60 fps, t is about 0.167 and SmoothStep eases about
                // 0.074 of the way, so a 100-unit gap shrinks to about 92.6 in one frame.
                var newY = Mathf.SmoothStep(bounds.center.y, 0, relocateItemSpeed * Time.deltaTime);
                var deltaY = newY - (bounds.center.y);


                content.localPosition = new Vector2(content.localPosition.x, content.localPosition.y + deltaY);

                UpdateBounds(true);
                bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(transform, _selectedItem.transform);

                // Under 1 unit the remainder is removed, raycast blocking is restored, velocity is
                // zeroed and OnScrollEnded is raised.
                if (Mathf.Abs(bounds.center.y) < 1)
                {
                    content.localPosition = new Vector2(content.localPosition.x, content.localPosition.y - bounds.center.y);
                    _centerOnItem = false;

                    if (blockingRayCast)
                    {
                        _canvasGroup.blocksRaycasts = true;
                    }
                    velocity = Vector2.zero;
                    if (OnScrollEnded != null)
                        OnScrollEnded();
                }
            }
        }
        base.LateUpdate();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // Releases during a drag or a snap are left to OnEndDrag and LateUpdate.
        if (_dragging || _centerOnItem)
            return;

        if (Mathf.Abs(velocity.y) <= Single.Epsilon)
        {
            CenterOnItem(FindClosestItemToCenter());
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {

    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!_dragging)
        {
            // Each child containing the pointer is centered in turn, so when children overlap, the
            // last one in hierarchy order ends up selected.
            foreach (Transform child in content)
            {
                var rectTransform = child.GetComponent<RectTransform>();
                if (RectTransformUtility.RectangleContainsScreenPoint(rectTransform, eventData.position))
                {
                    CenterOnItem(child);
                }
            }
        }
    }
}
