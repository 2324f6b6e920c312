/*
 * Draws a win-streak line. Each holder at index i is a step for streak length i+1: it gets the
 * reward-step prefab when that length is in the config's streak lengths, and a plain step
 * otherwise. Awake finds the progress bar and loads both prefabs, so Init needs Awake to have run.
 */
using System.Linq;
using UnityEngine;
using SOLVEDEX;

public class StreakLineWidgetController : MonoBehaviour
{
    [SerializeField] private Transform[] _holders;

    private ProgressBarIntFacade _progressBarFacade;

    private GameObject streakStepPrefab;
    private GameObject streakRewardStepPrefab;

    private void Awake()
    {
        _progressBarFacade = transform.Find("ProgressBar").GetComponent<ProgressBarIntFacade>();
        streakStepPrefab = Resources.Load<GameObject>("StreakStepPrefab");
        streakRewardStepPrefab = Resources.Load<GameObject>("StreakRewardStepPrefab");
    }

    public void Init(BaseStreakChangeInfo streakChangeInfo)
    {
        // Set to the win count minus one; e.g. 3 consecutive wins sets the bar to 2.
        _progressBarFacade.SetValue(streakChangeInfo.ConsecutiveWins - 1);

        var streakRewardConfig = streakChangeInfo.StreakRewardConfig;
        var streakLengths = streakRewardConfig.StreakLengths.ToList();

        // Example: lengths {3, 5} with five holders put reward steps in holders 2 and 4.
        for (int i = 0; i < _holders.Length; i++)
        {
            var holder = _holders[i];
            var currentStreak = i + 1;
            bool isReward = streakLengths.Contains(currentStreak);
            if (isReward)
            {
                var stContoller = Instantiate(streakRewardStepPrefab, holder, false).GetComponent<StreakRewardStep>();
                stContoller.Init(currentStreak, streakChangeInfo);
            }
            else
            {
                var stContoller = Instantiate(streakStepPrefab, holder, false).GetComponent<StreakStep>();
                stContoller.Init(currentStreak, streakChangeInfo);
            }
        }
    }
}
