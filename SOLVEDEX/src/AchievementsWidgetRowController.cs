/*
 * Lets a row act as a scroll item: Position reads and writes anchoredPosition, and Rect is the
 * rect of the RectTransform cached in Awake.
 */
using Assets.GameAssets.UI._UITests;
using UnityEngine;
using UnityEngine.UI;
using Rect = UnityEngine.Rect;
using Vector2 = UnityEngine.Vector2;

public class AchievementsWidgetRowController : MonoBehaviour, IScrollItem
{
    public Vector2 Position { get { return RectTransform.anchoredPosition; } set { RectTransform.anchoredPosition = value; } }
    public Rect Rect { get { return RectTransform.rect; } }
    public RectTransform RectTransform { get; private set;}
    
    
    private void Awake()
    {
        RectTransform = GetComponent<RectTransform>();
    }
}
