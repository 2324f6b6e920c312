/*
 * Adds snapping to a looping horizontal scroll list. After a drag, a slow glide, a pointer release
 * or a click, one child of content is chosen, and the content is moved each frame until that
 * child's center lines up with this rect's origin. CenterOnItem and CenterOnItemWithIndex set
 * _selectedItem, raise _centerOnItem and update selectedItemIndex. LateUpdate then eases the
 * content toward the target and clears the flag once the gap is under 5 units. Dragging clears the
 * flag and sets IsDragging, so a snap in progress stops. Events report scroll start and end, a
 * change of the item nearest the center, and index changes.
 */
using System;
using System.Collections.Generic;using Assets.GameAssets.Scripts.Context.Audio.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


[RequireComponent (typeof(CanvasGroup))]
public class LoopHorizontalScrollRectSnap : LoopHorizontalScrollRect, IPointerUpHandler, IPointerDownHandler, IPointerClickHandler  {
    /// <summary>
    /// Copied into the base autoLoop in Awake; when false, selectedItemIndex rejects indices
    /// outside 0..totalCount-1.
    /// </summary>
    public bool loop;
    public delegate void OnSelectionChangedDelegate(int prevIndex, int newIndex);
    public event OnSelectionChangedDelegate OnSelectionChanged;

    public delegate void OnScrollStartedDelegate();
    public event OnScrollStartedDelegate OnScrollStarted;

    public delegate void OnScrollItemDelegate(Transform itemOnCenter);
    public event OnScrollItemDelegate OnScrollItem;
    /// <summary>
    /// Last item passed to OnScrollItem, kept so the event fires only when the nearest-to-center
    /// child changes.
    /// </summary>
    Transform lastItemOnCenter;

    Transform _selectedItem;


    public delegate void OnScrollEndedDelegate();
    public event OnScrollEndedDelegate OnScrollEnded;

    public GameObject selectedItem
    {
        get
        {
            // Falls back to the child nearest the center when nothing has been selected yet.
            return _selectedItem == null ? FindClosestItemToCenter().gameObject : _selectedItem.gameObject;
        }
    }
    public bool IsDragging { get; private set; }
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
            // totalCount is used as an absolute value throughout; with zero items the setter does
            // nothing and raises no OnSelectionChanged.
            if (Mathf.Abs(totalCount) > 0)
            {
                if (!loop && (value < 0 || value >= Mathf.Abs(totalCount)))
                {
                    throw new Exception("Item index is out of range");
                }

                var prevIndex = _selectedItemIndex;
                _selectedItemIndex = value;
                // Only when no animated centering is pending, the position jumps to the index's
                // share of the range: index 3 of 5 items gives 3/4 = 0.75, and with one item
                // Max(0,1) keeps the divisor at 1, so the result is 0.
                if (!_centerOnItem)
                    horizontalNormalizedPosition = _targetHorizontalNormalizedPosition = (float)_selectedItemIndex / Mathf.Max(Mathf.Abs(totalCount) - 1, 1);
                if (OnSelectionChanged != null) OnSelectionChanged(prevIndex, selectedItemIndex);
            }
        }
    }
    public float relocateItemSpeed = 15f;

    public float autoSnapMinSpeed = 150f;

    float _offset;
    float _targetHorizontalNormalizedPosition;
    bool _centerOnItem;
    public bool autoSnap = true;


    /// <summary>
    /// Toggles the children of every content child except the selected one; the content children
    /// themselves keep their state.
    /// </summary>
    public void SetChildrenActiveAllExceptSelected(bool value)
    {
        foreach (Transform childList in content.transform)
        {
            if (childList == _selectedItem)
                continue;

            foreach (Transform child in childList)
            {
                child.gameObject.SetActive(value);
            }
        }
    }



    public void SetSelectedItem(Transform item)
    {
        _selectedItem = item;
    }


    /// <summary>
    /// Calls NewItemAtEnd once per index from itemTypeEnd to totalCount-1, and NewItemAtStart once
    /// per index from itemTypeStart down to 0.
    /// </summary>
    public void PreloadCells()
    {
        for (int i = itemTypeEnd; i < totalCount; i++)
        {
            NewItemAtEnd();
        }
        for (int i = itemTypeStart; i > -1; i--)
        {
            NewItemAtStart();
        }
    }

    /// <summary>
    /// Makes sure a cell for idx has been created, then finds it by counting content children from
    /// itemTypeStart, so child order must follow item index order.
    /// </summary>
    public void CenterOnItemWithIndex(int idx)
    {
        if (idx >= itemTypeEnd && idx < totalCount)
        {
            for (int i = itemTypeEnd; i <= idx; i++)
            {
                NewItemAtEnd();
            }
        }
        if (idx <= itemTypeStart && idx >= 0)
        {
            for (int i = itemTypeStart; i >= idx; i--)
            {
                NewItemAtStart();
            }
        }

        // If no child matches, _selectedItem keeps its previous value and LateUpdate centers that
        // one.
        int counter = itemTypeStart;
        foreach (Transform child in content.transform)
        {
            if (counter == idx)
            {
                _selectedItem = child;
                break;
            }
            counter += 1;
        }

        _centerOnItem = true;
        selectedItemIndex = idx;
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
                // The modulo maps a counted loop position back into 0..totalCount-1, so with 4
                // items position 6 gives index 2. If item is not a child, idx stays -1, which the
                // setter rejects unless loop is set.
                idx = counter % totalCount;
                break;
            }
            counter += 1;
        }

        // Set before selectedItemIndex so the setter skips its position jump and LateUpdate
        // animates instead.
        _centerOnItem = true;
        selectedItemIndex = idx;
    }

    public override void OnBeginDrag(PointerEventData data)
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
        base.OnBeginDrag(data);
        // Cancels a pending snap so LateUpdate does not pull against the drag.
        _centerOnItem = false;
        IsDragging = true;
        if (OnScrollStarted != null)
            OnScrollStarted();
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        IsDragging = false;
        if (autoSnap)
        {
            // Snaps here only if the release left no inertia; a glide is snapped by LateUpdate
            // once it slows below autoSnapMinSpeed.
            if (Mathf.Abs(velocity.x) <= Single.Epsilon)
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
        autoLoop = loop;
        // _targetHorizontalNormalizedPosition still holds 0 here, so the list starts at position 0
        // before index 0 is selected.
        horizontalNormalizedPosition = _targetHorizontalNormalizedPosition;
        selectedItemIndex = 0;
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    private CanvasGroup _canvasGroup;


    /// <summary>
    /// Measures each child's bounds in this rect's space, where x = 0 is its pivot. The child with
    /// the smallest absolute center x wins, the first one wins ties, and an empty content gives
    /// null.
    /// </summary>
    Transform FindClosestItemToCenter()
    {
        Transform closestItem = null;
        float minDist = float.MaxValue;

        foreach (RectTransform child in content.transform)
        {
            var bounds = CalculateRelativeRectTransformBounds((RectTransform)transform, child);
            if (Mathf.Abs(bounds.center.x) < minDist)
            {
                closestItem = child;
                minDist = Mathf.Abs(bounds.center.x);
            }
        }
        return closestItem;
    }

    protected override void LateUpdate()
    {
        var _itemOnCenter = FindClosestItemToCenter();
        if (_itemOnCenter != lastItemOnCenter)
        {
            if (OnScrollItem != null)
                OnScrollItem(_itemOnCenter);
            lastItemOnCenter = _itemOnCenter;
        }
        if (autoSnap && !IsDragging && !_centerOnItem)
        {
            // Starts a snap once the glide is slower than autoSnapMinSpeed but still moving; the
            // 0.005 floor leaves a resting list alone.
            if (Mathf.Abs(velocity.x) > 0.005f && Mathf.Abs(velocity.x) < autoSnapMinSpeed)
            {
                CenterOnItem(_itemOnCenter);
            }
        }

        if (_centerOnItem)
        {
            var bounds = CalculateRelativeRectTransformBounds((RectTransform)transform, (RectTransform)_selectedItem.transform);
            if (Mathf.Abs(bounds.center.x + _offset) >= 0)
            {
                // SmoothStep clamps t to 0..1. At 60 fps t is about 15*0.0167 = 0.25, which eases
                // about 0.16 of the way, so a 100-unit gap shrinks to about 84 in one frame.
                var newX = Mathf.SmoothStep(bounds.center.x + _offset, 0, relocateItemSpeed * Time.deltaTime);
                var deltaX = newX - (bounds.center.x + _offset);

                content.localPosition = new Vector2(content.localPosition.x + deltaX, content.localPosition.y);

                // Bounds are refreshed before re-measuring so the finish check sees the moved
                // content.
                UpdateBounds(true);
                bounds = CalculateRelativeRectTransformBounds((RectTransform)transform, (RectTransform)_selectedItem.transform);

                // Within 5 units the remainder is removed in one step, velocity is zeroed so
                // inertia cannot carry the content off, and OnScrollEnded fires.
                if (Mathf.Abs(bounds.center.x + _offset) < 5)
                {
                    content.localPosition = new Vector2(content.localPosition.x - (bounds.center.x + _offset), content.localPosition.y);
                    _centerOnItem = false;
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
        // A release during a drag or a snap is left to OnEndDrag and LateUpdate.
        if (IsDragging || _centerOnItem)
            return;

        if (Mathf.Abs(velocity.x) <= Single.Epsilon)
        {
            CenterOnItem(FindClosestItemToCenter());
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (!IsDragging)
        {
            // Every child under the pointer is centered in turn, so when children overlap, the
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
