/*
 * Shows the object only on the first call and every showFrequency-th call after it, counting per
 * name-and-parent-name key in a static map that lasts across instances.
 */
using System.Collections.Generic;
using UnityEngine;


/// Choose to display the gameObject only every n time
public class UIPeriodicShowHide : MonoBehaviour
{
    private static readonly Dictionary<string, int> TimesOpenedMap = new Dictionary<string, int>();

    public void TryShow(int showFrequency)
    {
        var t = transform;
        // Objects with the same name under parents of the same name share one counter.
        string id = t.name + (t.parent != null ? this.transform.parent.name : string.Empty);
        int timesOpened = TimesOpenedMap.ContainsKey(id) ? TimesOpenedMap[id] : 0;
        // With a frequency of 3, calls 1 and 4 show and the others hide. A frequency of 0 throws
        // DivideByZeroException.
        bool canShow = timesOpened % showFrequency == 0;

        gameObject.SetActive(canShow);

        timesOpened++;
        TimesOpenedMap[id] = timesOpened;
    }
}
