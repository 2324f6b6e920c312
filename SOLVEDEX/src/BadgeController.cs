/*
 * Shows or hides a badge object, filling its text label and icon image from the values given to
 * Show.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class BadgeController : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI text;
    [SerializeField] private Image icon;

    public void Show(string text, Sprite icon)
    {
        this.text.text = text;

        // A null icon hides the badge, but its text has already been replaced.
        if (icon != null)
        {
            this.icon.sprite = icon;
            gameObject.SetActive(true);
        }
        else
        {
            Hide();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
