/*
 * Shows a fraction from 0 to 1 on two bars that fill one after the other. The left bar covers the
 * first half and the right bar the second half.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleProgressBar : MonoBehaviour {
    [SerializeField]
    private ProgressBar leftBar;
    [SerializeField]
    private ProgressBar rightBar;
    private float _percent;
    public float Percent {
        get { return this._percent; }
        set {
            this._percent = value;
            // For example, 0.75 fills the left bar and sets the right to 0.5. A value of 0.3 hides
            // the right bar and sets the left to 0.6. A value of 0 hides both.
            if (this._percent > 0.5f)
            {
                leftBar.Percent = 1;
                rightBar.gameObject.SetActive(true);
                rightBar.Percent = (this._percent - 0.5f) * 2;
            }
            else
            {
                rightBar.gameObject.SetActive(false);
                leftBar.Percent = this._percent * 2f;
            }
            leftBar.gameObject.SetActive(this._percent != 0);
        }
    }
}
