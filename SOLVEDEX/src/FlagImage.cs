/*
 * Mirrors one Flag on a HUD widget. Setup subscribes to the flag's taken, lost and score events;
 * the handlers toggle the flag graphic and rewrite the score text. A later Setup or OnDestroy
 * detaches those handlers. Awake must run before Setup because it resolves the child objects that
 * the handlers use.
 */
using SOLVEDEX;
using TMPro;
using UnityEngine;

public class FlagImage : MonoBehaviour
{
    private GameObject flagGo;
    private Flag cachedFlag;

    private TextMeshProUGUI scoreText;

    private void Awake()
    {
        var rootTransform = transform;
        flagGo = transform.Find("Flag").gameObject;
        scoreText = rootTransform.Find("Text").GetComponent<TextMeshProUGUI>();
    }

    private void OnDestroy()
    {
        UnsubscribeIfNeeded();
    }

    private void UnsubscribeIfNeeded()
    {
        if (cachedFlag != null)
        {
            cachedFlag.OnFlagTakenEvent -= OnFlagTaken;
            cachedFlag.OnFlagLostEvent -= OnFlagLost;
            cachedFlag.OnScoreChangedEvent -= OnScoreChanged;
            cachedFlag = null;
        }
    }

    public void Setup(Flag flag)
    {
        // Detaching from the previous flag first lets Setup be called again without leaving
        // handlers on the old flag.
        UnsubscribeIfNeeded();
        cachedFlag = flag;

        // The score shows "0" until the first score-changed event arrives.
        scoreText.text = "0";

        flag.OnFlagTakenEvent += OnFlagTaken;
        flag.OnFlagLostEvent += OnFlagLost;
        flag.OnScoreChangedEvent += OnScoreChanged;
    }

    private void OnFlagTaken(Flag flag)
    {
        if (flag.isInBase)
        {
            flagGo.SetActive(false);
        }
    }    
    
    private void OnFlagLost(Flag flag)
    {
        if (flag.isInBase)
        {
            flagGo.SetActive(true);
        }
    }

    private void OnScoreChanged(Flag flag)
    {
        scoreText.text = flag.Score.ToString();
    }
}
