using UnityEngine;

/// <summary>
/// Help to adapt game data that is modeled using ints to float progress bar
/// </summary>
public class ProgressBarIntFacade : MonoBehaviour
{
    [SerializeField]
    private float[] _floatValues;

    private ProgressBar _progressBar;

    private void Awake()
    {
        _progressBar = GetComponent<ProgressBar>();
    }

    public void SetValue(int value)
    {
        if(value < 0)
        {
            Debug.LogWarning("Negative value in ProgressBarIntFacade");
            value = 0;
        }
        else if(value >= _floatValues.Length)
        { 
            _progressBar.Percent = 1f;
            return;
        }

        _progressBar.Percent = _floatValues[value];
    }
}
