/*
 * Debug overlay that shows frame rate, ping and other network figures, which other code sets
 * through its public fields. It turns itself off unless the debug define is on, and otherwise
 * slides its panel in after a delay. Update gathers per-second figures and rewrites the text at
 * most every tenth of a second. A click toggles between a two-line view and a full view and
 * schedules a layout rebuild for the new text size.
 */
using System.Collections;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.UI;

public class StatsDisplayController : MonoBehaviour
{
    [SerializeField]
    private TextMeshProUGUI text;

    [System.NonSerialized]
    public int ping;
    [System.NonSerialized]
    public int pingVariance;
    [System.NonSerialized]
    public int predictionDistance;
    [System.NonSerialized]
    public int playersInRoom;
    [System.NonSerialized]
    public int serverTime;

    private bool expanded;
    private bool updateLayout;

    private RectTransform fitter;

    private float time;

    private int frameCount;
    private float frameTime = 0f;
    private int fps;

    private int maxPredictionDistanceTemp;
    private int maxPredictionDistance = 0;

    private long heapSize;

    void Awake()
    {
        if (!MinoVo.AppDefinesConverter.SolvedexDebug)
        {
            gameObject.SetActive(false);
        }
        else
        {
            RectTransform r = transform.Find("Panel").GetComponent<RectTransform>();
            // From() makes the panel tween from y -50 to its current position, starting after 6
            // seconds.
            r.DOMoveY(-50f, 1f).From().SetDelay(6f);
        }

        fitter = text.transform.parent.GetComponent<RectTransform>();
    }

    void OnEnable()
    {
        if (Screen.dpi > 250)
        {
            GetComponent<Canvas>().scaleFactor = 2f;
        }
    }

    public void OnClick()
    {
        expanded = !expanded;

        updateLayout = true;
    }

    void Update()
    {
        if (predictionDistance > maxPredictionDistanceTemp)
        {
            maxPredictionDistanceTemp = predictionDistance;
        }

        frameCount++;
        frameTime += Time.unscaledDeltaTime;

        // Once more than a second of unscaled time has built up, the frame count becomes fps, and
        // the peak prediction distance for that window is published and reset.
        if (frameTime > 1f)
        {
            frameTime = 0f;
            fps = frameCount;
            frameCount = 0;

            if (expanded)
            {
                // Heap size is sampled only in the expanded view and shown in MiB, that is bytes
                // divided by 1024 * 1024.
                heapSize = Profiler.GetMonoHeapSizeLong() / 1048576;
            }

            maxPredictionDistance = maxPredictionDistanceTemp;
            maxPredictionDistanceTemp = 0;
        }


        time += Time.unscaledDeltaTime;
        if (time > 0.1f)
        {
            time = 0f;
            UpdateText();
        }
    }

    private void LateUpdate()
    {
        if (updateLayout)
        {
            // The layout is rebuilt from LateUpdate through a delayed coroutine, so OnClick itself
            // only sets flags.
            StartCoroutine(RebuildFitter());

            updateLayout = false;
        }
    }

    private IEnumerator RebuildFitter()
    {
        yield return new WaitForSeconds(0.1f);

        fitter.sizeDelta = fitter.sizeDelta;
        LayoutRebuilder.MarkLayoutForRebuild(fitter);
    }

    void UpdateText()
    {
        if (expanded)
        {
            text.text = string.Format("FPS: {0}\nPing: {1}\nPing Variance: {2}\nMax Pred Distance: {3}\nPlayers In Room: {4}\nServer time: {5}\nHeap size: {6}", fps, ping, pingVariance, maxPredictionDistance, playersInRoom, serverTime, heapSize);
        }
        else
        {
            text.text = string.Format("FPS: {0}\nPing: {1}", fps, ping);
        }
    }
}
