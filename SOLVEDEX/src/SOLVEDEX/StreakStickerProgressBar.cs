/*
 * Shows progress of the account's win streak toward the longest configured streak length for a
 * category and mode, and opens the streak rewards popup when its button is clicked. Init must run
 * before a click, since the click handler reads the app and config that Init stores.
 */
using System;
using System.Collections;
using System.Linq;
using MinoVo;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class StreakStickerProgressBar : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _streakScore;
        [SerializeField] private ProgressBar bar;

        private AppController _app;
        private Button btn;
        private StreakRewardConfig _streakReward;
        private IDictionary _streakRewardConfig;
        private long _consecutiveWins;
        private GameMode _mode;

        private void Awake()
        {
            btn = gameObject.GetComponent<Button>();
            btn.onClick.AddListener(() => { ShowModalStreakRewardsScreen(_consecutiveWins); });
        }
        
        public void Init(AppController app, GameCategory category, GameMode gameMode)
        {
            int consecutiveWins = app.AccountManager.JKOProfile.consecutiveWins;
            _app = app;
            _mode = gameMode;
            
            _streakRewardConfig = _app.Config.Get<StreakRewardConfig>();
            // The config key is the lowercased category and mode joined by an underscore; for
            // example, category X and mode Y give "x_y".
            _streakReward = _streakRewardConfig[$"{category.ToString().ToLower()}_{_mode.ToString().ToLower()}"] as StreakRewardConfig;

            var modifier = string.Empty;

            // Streaks beyond the longest length are clamped and marked with "+": with lengths
            // ending at 10 and 14 wins, the text reads "10+ / 10" and the bar is full.
            if (consecutiveWins <= _streakReward.StreakLengths.ToList().Last())
            {
                _consecutiveWins = consecutiveWins;
            }
            else
            {
                _consecutiveWins = _streakReward.StreakLengths.ToList().Last();
                modifier = "+";
            }

            bar.Percent = _consecutiveWins / (float)_streakReward.StreakLengths.ToList().Last();
            _streakScore.text =
                $"{_consecutiveWins}{modifier} / {_streakReward.StreakLengths.ToList().Last()}";
            
            // The whole sticker, including its button, is hidden when there is no streak.
            gameObject.SetActive(_consecutiveWins > 0);
        }

        private void ShowModalStreakRewardsScreen(long consecutiveWins)
        {
            var streakReward = new StreakReward();
            
            var streakChangeInfo = new StreakChangeInfoOnStay(streakReward, (int) _consecutiveWins, _streakReward);
            _app.PopupManager.ShowStreakPopup(streakChangeInfo, OnFinishShowStreakPopup);

        }

        private void OnFinishShowStreakPopup()
        {
            Debug.Log("streak popup finished to show");
        }
    }
}
