using UnityEngine;

/// <summary>
/// A component that enables the showing of a simple progress bar inside a UI
/// component with a progress indicator bar that fills up from left to right 
/// as the percentage increases.
/// </summary>
public class ProgressBar : MonoBehaviour
{
    [SerializeField] private RectTransform barTransform;
    [SerializeField] private RectTransform fillerTransform;
    [SerializeField] private RectTransform.Axis _direction;
    [Range(0, 1)]
    [SerializeField] private float percent;

    /// <summary>
    /// The visual progress of the fill
    /// </summary>
    public float Percent
    {
        get { return percent; }
        set
        {
            percent = value;
            float length = (_direction == RectTransform.Axis.Horizontal ? barTransform.rect.width : barTransform.rect.height);
            fillerTransform.SetSizeWithCurrentAnchors(_direction, value * length);
        }
    }

    private void OnValidate()
    {
        switch (_direction)
        {
            case RectTransform.Axis.Horizontal:
                fillerTransform.pivot = new Vector2(0f, 0.5f);
                break;
            case RectTransform.Axis.Vertical:
                fillerTransform.pivot = new Vector2(0.5f, 0f);
                break;
        }

        Percent = percent;
    }
}
