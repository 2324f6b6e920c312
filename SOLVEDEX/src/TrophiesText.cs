/*
 * Formats trophy progress within the current rank as "earned/needed", or "MAX" at the top rank.
 * Init must run before Refresh, which caches the rank's trophy thresholds and recomputes them only
 * when the rank changes.
 */
using SOLVEDEX;
using MinoVo;
using TMPro;
using UnityEngine;

[RequireComponent(typeof(TextMeshProUGUI))]
public class TrophiesText : MonoBehaviour
{
    private RankManager _rankManager;
    private AccountManager<JKOProfile> _accountManager;
    private int _maxRank;

    private int _currentRank = -1;
    private int _currentRankTrophies;
    private int _nextRankTrophies;
    private TextMeshProUGUI _barText;

    private void Awake()
    {
        _barText = GetComponent<TextMeshProUGUI>();
    }

    public void Init(AppController appController)
    {
        _rankManager = appController.RankManager;
        _accountManager = appController.AccountManager;

        _maxRank = _rankManager.GetMaxRankTitle().RankValue;
    }

    public void Refresh(int currentRank, int currentTrophies)
    {
        SetupRank(currentRank);
        // Both numbers are relative to the current rank's threshold; thresholds 100 and 250 with
        // 180 trophies show "80/150".
        var left = _currentRank != _maxRank ? currentTrophies - _currentRankTrophies : -1;
        var right = _currentRank != _maxRank ? _nextRankTrophies - _currentRankTrophies : -1;

        _barText.text = NumbersToString(left, right);
    }

    public void Refresh(int currentRank, float percent)
    {
        SetupRank(currentRank);
        // This overload derives the earned count from a fraction of the rank span, truncated
        // toward zero; 0.5 of a 150 span gives "75/150".
        var left = _currentRank != _maxRank ? (int)((_nextRankTrophies - _currentRankTrophies) * percent) : -1;
        var right = _currentRank != _maxRank ? _nextRankTrophies - _currentRankTrophies : -1;

        _barText.text = NumbersToString(left, right);
    }

    private void SetupRank(int currentRank)
    {
        if (currentRank != _currentRank)
        {
            _currentRank = currentRank;
            _currentRankTrophies = _rankManager.GetRankTitleConfigByRank(_currentRank).TrophyCount;
            // The top rank has no next threshold, so -1 is stored, and later it turns the text
            // into "MAX".
            _nextRankTrophies = _currentRank == _maxRank
                ? -1
                : _rankManager.GetRankTitleConfigByRank(_currentRank + 1).TrophyCount;
        }
    }

    private string NumbersToString(int left, int right)
    {
        if (left == -1 || right == -1)
        {
            return "MAX";
        }

        return $"{left}/{right}";
    }
}
