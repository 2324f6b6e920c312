/*
 * Places a speech bubble with an arrow next to a target rect and keeps it inside the canvas. Init
 * hides the bubble, sets its text, copies the target's size and position onto the info icon and
 * places the arrow below it. A coroutine then rebuilds the layout, waits a frame, picks a
 * direction that fits within the reference resolution and shows the bubble. _currentDirection is
 * the shared state: each component is -1, 0 or 1, CalculateDirection adjusts it, and
 * SetBubbleDirection turns it into arrow rotation and bubble pivot. Clicking the window button
 * hides the bubble.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Minovo.Core.Extensions.Unity;

public class SpeechBubbleController : MonoBehaviour
{
    [SerializeField] private Image _arrowImage;
    [SerializeField] private Image _bubbleImage;
    [SerializeField] private Image _iconInfoImage;
    [SerializeField] private CanvasScaler _scaler;
    [SerializeField] private RectTransform _arrowTransform;
    [SerializeField] private RectTransform _bubbleTransform;
    [SerializeField] private Transform _arrowAnchor;
    [SerializeField] private LocalizedTextPro _message;
    [SerializeField] private RectTransform _infoIcon;
    [SerializeField] private Button _windowButton;
    [SerializeField] private Touchable _windowRaycastReciever;

    [SerializeField] private Vector2 _arrowSize;
    [SerializeField] private float _margin;

    /// <summary>
    /// Arrow z rotation in degrees for each direction from the icon; below, (0, -1), is 0. The
    /// direction (0, 0) has no entry.
    /// </summary>
    private static Dictionary<Vector2, float> _angles =
        new Dictionary<Vector2, float> {
            { new Vector2(0, -1), 0 },
            { new Vector2(-1, -1), -45 },
            { new Vector2(-1, 0), -90 },
            { new Vector2(-1, 1), -135 },
            { new Vector2(0, 1), 180 },
            { new Vector2(1, -1), 45 },
            { new Vector2(1, 0), 90 },
            { new Vector2(1, 1), 135}};

    /// <summary>
    /// Scratch colour reused by Show for each alpha change.
    /// </summary>
    private Color _bufColour;
    private Vector2 _currentDirection;
    private bool _changeDirection;
    private readonly Vector2 _defaultVector = new Vector2(0, -1);

    public static SpeechBubbleController Create(SOLVEDEX.AppController app)
    {
        var _bubblePrefab = Resources.Load<SpeechBubbleController>("SpeechBubble");
        // Created as a sibling of the app object, under the app's parent.
        return Instantiate(_bubblePrefab, app.transform.parent);
    }

    public void Init(RectTransform rect, string text, bool localized = true)
    {
        Show(false);
        // Reset to below on every call, so a direction from an earlier call does not carry over.
        _currentDirection = _defaultVector;
        // Reset here because SetBubbleDirection doubles the arrow height for diagonals; without
        // this reset, repeated calls would keep growing it.
        _arrowTransform.sizeDelta = _arrowSize;  
        if (localized)
        {
            SetLocalizedID(text);
        }
        else
        {
            SetText(text);
        }        
        _infoIcon.sizeDelta = rect.sizeDelta;
        _infoIcon.position = rect.position;
        SetArrowPostition();
        _windowButton.ReplaceOnClick(Hide);
        StartCoroutine(CalculateSpeechBubbleBounds());
    }

    private void Hide()
    {
        Show(false);
    }

    /// <summary>
    /// Offsets the icon position by its size times the direction on each axis. Example: an icon at
    /// (100, 200) sized (40, 60) with direction (0, -1) gives (100, 140).
    /// </summary>
    private Vector2 GetArrowPosByDirection(Vector2 vec)
    {
        var x = _infoIcon.position.x + _infoIcon.sizeDelta.x * vec.x;
        var y = _infoIcon.position.y + _infoIcon.sizeDelta.y * vec.y;
        return new Vector2(x, y);
    }

    private void SetArrowPostition()
    {
        _arrowTransform.position = GetArrowPosByDirection(_currentDirection);
        // The bubble follows the arrow's anchor, so the arrow has to be placed first.
        _bubbleTransform.position = _arrowAnchor.position;
    }

    private void SetLocalizedID(string textID)
    {
        _message.SetTextId(textID);
    }

    private void SetText(string text)
    {
        _message.Text.text = text;
    }

    /// <summary>
    /// Ignores any direction without an angle entry. The pivot maps each component -1, 0 or 1 to 1,
    /// 0.5 or 0, so the bubble grows away from the arrow. Example: direction (1, -1) gives pivot
    /// (0, 1), so the bubble extends right and down from the anchor.
    /// </summary>
    private void SetBubbleDirection(Vector2 dir)
    {
        if (!_angles.ContainsKey(dir))
        {
            return;
        }

        var pivot = dir;
        pivot.x = Mathf.Abs((pivot.x - 1) / 2);
        pivot.y = Mathf.Abs((pivot.y - 1) / 2);

        var arrowRotation = _arrowTransform.rotation;
        var angles = arrowRotation.eulerAngles;
        angles.z = _angles[dir];
        arrowRotation.eulerAngles = angles;
        _arrowTransform.rotation = arrowRotation;
        SetArrowPostition();
        _bubbleTransform.pivot = pivot;
        _bubbleTransform.position = _arrowAnchor.position;

        // A diagonal has absolute components summing to 2; its arrow height is doubled, and Init
        // undoes this.
        if (Mathf.Abs(dir.x) + Mathf.Abs(dir.y) == 2)
        {
            _arrowTransform.sizeDelta = new Vector2(_arrowTransform.sizeDelta.x, _arrowTransform.sizeDelta.y * 2);
        }
    }

    /// <summary>
    /// Changes only alpha, interactivity and raycasting; the objects stay active. Hiding also
    /// clears the message text.
    /// </summary>
    private void Show(bool show)
    {
        _windowButton.interactable = show;
        _windowRaycastReciever.raycastTarget = show;
        _bufColour = _arrowImage.color;
        _bufColour.a = show ? 1 : 0;
        _arrowImage.color = _bufColour;
        _bufColour = _bubbleImage.color;
        _bufColour.a = show ? 1 : 0;
        _bubbleImage.color = _bufColour;
        _bufColour = _message.Text.color;
        _bufColour.a = show ? 1 : 0;
        _message.Text.color = _bufColour;

        if (!show)
        {
            _message.Text.text = string.Empty;
        }
    }

    /// <summary>
    /// Compares the bubble's edges at the current direction against half the reference resolution,
    /// minus _margin, in local units. If the bottom is too low, y becomes 1 (above). If past the
    /// left edge, x is incremented; if past the right edge, x is decremented, moving the bubble
    /// toward the centre. Example: a reference width of 1080 with a margin of 20 puts the limits at
    /// -520 and 520.
    /// </summary>
    private Vector2 CalculateDirection()
    {
        _bubbleTransform.position = _arrowAnchor.position;

        if (_infoIcon.localPosition.y + _infoIcon.sizeDelta.y * _currentDirection.y - _bubbleTransform.sizeDelta.y / 2
            < -_scaler.referenceResolution.y / 2 + _margin)
        {
            _currentDirection.y = 1;
        }

        if (_infoIcon.localPosition.x - _infoIcon.sizeDelta.x * _currentDirection.x - _bubbleTransform.sizeDelta.x / 2
            < -_scaler.referenceResolution.x / 2 + _margin)
        {
            _currentDirection.x++;
        }
        else if (_infoIcon.localPosition.x + _infoIcon.sizeDelta.x * _currentDirection.x + _bubbleTransform.sizeDelta.x / 2
            > _scaler.referenceResolution.x / 2 - _margin)
        {
            _currentDirection.x--;
        }

        return _currentDirection;
    }

    private IEnumerator CalculateSpeechBubbleBounds()
    {
        // The forced rebuild gives the bubble its size for the new text before CalculateDirection
        // reads it; the frame wait comes before showing it.
        LayoutRebuilder.ForceRebuildLayoutImmediate(_bubbleTransform);
        yield return new WaitForEndOfFrame();
        SetBubbleDirection(CalculateDirection());
        Show(true);
    }
}
