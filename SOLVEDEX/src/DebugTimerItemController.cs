/*
 * Debug widget that shows a duration as days, hours, minutes and seconds and lets it be edited.
 * Outside edit mode, Update reloads the value every frame from timestampGetter, read as whole
 * seconds. Entering edit mode shows the add/subtract buttons and stops those reloads. Each press
 * then moves timeSpan by its ticker's step. Leaving edit mode raises OnTimeEdited with the total
 * seconds, but only if a button was pressed.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using MinoVo;

public class DebugTimerItemController : MonoBehaviour
{
    [SerializeField]
    private TimeTicker daysTicker;

    [SerializeField]
    private TimeTicker hoursTicker;

    [SerializeField]
    private TimeTicker minutesTicker;

    [SerializeField]
    private TimeTicker secondsTicker;

    /// <summary>
    /// Supplies the live value in seconds. It is cast to int, so any fraction is dropped and the
    /// value must fit in an int.
    /// </summary>
    public Func<double> timestampGetter;

    public delegate void TimeEditedDelegate(double newTimestamp);
    public event TimeEditedDelegate OnTimeEdited;

    private bool editMode;
    /// <summary>
    /// Once set, this flag is never cleared here, so every later exit from edit mode raises
    /// OnTimeEdited again.
    /// </summary>
    private bool timeEdited;
    private TimeSpan timeSpan;
    private List<GameObject> addSubButtons;

    void Awake()
    {
        daysTicker.valueText.text = "-";
        hoursTicker.valueText.text = "-";
        minutesTicker.valueText.text = "-";
        secondsTicker.valueText.text = "-";

        // The parents of the add buttons are toggled as whole groups. This assumes each ticker's
        // add and subtract buttons share one parent object.
        addSubButtons = new List<GameObject>
        {
            daysTicker.addButton.transform.parent.gameObject,
            hoursTicker.addButton.transform.parent.gameObject,
            minutesTicker.addButton.transform.parent.gameObject,
            secondsTicker.addButton.transform.parent.gameObject
        };

        PrepareTicker(daysTicker, Util.SECONDS_IN_A_DAY);
        PrepareTicker(hoursTicker, Util.SECONDS_IN_AN_HOUR);
        PrepareTicker(minutesTicker, Util.SECONDS_IN_A_MINUTE);
        PrepareTicker(secondsTicker, 1);
    }

    /// <summary>
    /// Each button closes over its own step. For example, the hours ticker adds or removes 3600
    /// seconds per press, and that carries into the other fields: 23:59:59 plus one second shows 1
    /// day 0:00:00.
    /// </summary>
    void PrepareTicker(TimeTicker ticker, int secondsToAddRemove)
    {
        ticker.addButton.onClick.AddListener(() =>
        {
            Debug.Log(timeSpan);
            Debug.Log(new TimeSpan(0, 0, secondsToAddRemove));
            timeEdited = true;
            timeSpan += new TimeSpan(0, 0, secondsToAddRemove);
            UpdateTickersValue();
        });

        ticker.subButton.onClick.AddListener(() =>
        {
            timeEdited = true;
            timeSpan -= new TimeSpan(0, 0, secondsToAddRemove);
            UpdateTickersValue();
        });
    }

    void Update()
    {
        if (!editMode && timestampGetter != null)
        {
            timeSpan = new TimeSpan(0, 0, (int)timestampGetter());
            UpdateTickersValue();
        }
    }

    void UpdateTickersValue()
    {
        // TimeSpan splits the total into parts. 90061 seconds gives Days 1, Hours 1, Minutes 1,
        // Seconds 1.
        daysTicker.valueText.text = timeSpan.Days.ToCurrency();
        hoursTicker.valueText.text = timeSpan.Hours.ToCurrency();
        minutesTicker.valueText.text = timeSpan.Minutes.ToCurrency();
        secondsTicker.valueText.text = timeSpan.Seconds.ToCurrency();
    }

    public void OnEditToggle(bool editMode)
    {
        this.editMode = editMode;

        foreach (var button in addSubButtons)
        {
            button.SetActive(editMode);
        }

        if (!editMode)
        {
            if (timeEdited && OnTimeEdited != null)
            {
                double totalSeconds = timeSpan.TotalSeconds;
                OnTimeEdited(totalSeconds);
            }
        }
        else
        {
            // Edits start from the current live value, not from whatever an earlier edit left
            // behind.
            if (timestampGetter != null)
            {
                timeSpan = new TimeSpan(0, 0, (int)timestampGetter());
            }
        }
    }

    [Serializable]
    class TimeTicker
    {
        public Text valueText;
        public Button addButton;
        public Button subButton;
    }
}
