/*
 * On each Space press, moves the info icon to a random point inside the canvas reference
 * resolution, gives it a random size, and calls the speech bubble's Init with random unlocalized
 * text.
 */
using SOLVEDEX;
using UnityEngine;
using UnityEngine.UI;

public class TestInfoIcon : MonoBehaviour
{
    [SerializeField] private CanvasScaler _scaler;
    [SerializeField] private RectTransform _infoIcon;
    [SerializeField] private SpeechBubbleController _speechBubble;

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            DesignRandomInfoIcon();
        }
    }

    private void DesignRandomInfoIcon()
    {       
        SetInfoIcon();
        _speechBubble.Init(_infoIcon, GetRandomText(), false);        
    }

    private void SetInfoIcon()
    {
        var x = Random.Range(-_scaler.referenceResolution.x / 2, _scaler.referenceResolution.x / 2);
        var y = Random.Range(-_scaler.referenceResolution.y / 2, _scaler.referenceResolution.y / 2);
        _infoIcon.localPosition = new Vector2(x, y);
        // The integer Range excludes its maximum, so each size is 20 to 99.
        x = Random.Range(20, 100);
        y = Random.Range(20, 100);
        _infoIcon.sizeDelta = new Vector2(x, y);
    }

    private string GetRandomText()
    {
        var res = string.Empty;
        // Builds 1 to 3 lines of 3 to 6 words each, with every word preceded by a space.
        var lineCount = Random.Range(1, 4);
        for (int i = 0; i < lineCount; ++i)
        {
            if (i != 0)
            {
                res += "\n";
            }
            var wordCount = Random.Range(3, 7);
            for (int j = 0; j < wordCount; ++j)
            {
                res += " word";
            }
        }
        return res;
    }
}
