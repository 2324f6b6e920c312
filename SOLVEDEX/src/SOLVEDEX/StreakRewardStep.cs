/*
 * Renders one reward milestone of a win streak: a pending or completed background with a check
 * mark, a gift sprite chosen by the milestone's position in the configured streak lengths, and a
 * coin-or-gem icon with reward text. Awake finds the child objects by name, so Init must run after
 * Awake. Init derives every piece of state from the streak info and its reward config and hands it
 * to the three setters.
 */
using System.Collections.Generic;
using System.Linq;
using MinoVo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class StreakRewardStep : MonoBehaviour
    {
        [SerializeField]
        private Sprite _pendingSprite;
        [SerializeField]
        private Sprite _completedSprite;
        [SerializeField]
        private Sprite[] _giftSprites;
        private Image _stepImage;
        private Image _giftImage;
        private GameObject _checkMark;
        private CoinOrGem _coinOrGem;
        private TextMeshProUGUI _rewardText;
        void Awake()
        {
            _stepImage = GetComponent<Image>();
            var t = transform;
            _giftImage = t.Find("GiftImage").GetComponent<Image>();
            _checkMark = t.Find("CheckMark").gameObject;
            _coinOrGem = t.Find("CoinOrGem").GetComponent<CoinOrGem>();
            _rewardText = t.Find("RewardText").GetComponent<TextMeshProUGUI>();
            _checkMark.SetActive(false);
        }

        /// <summary>
        /// numberOfStep is a streak length, not an index; its position in StreakLengths selects
        /// both the reward config and the gift sprite.
        /// </summary>
        public void Init(int numberOfStep, BaseStreakChangeInfo streakChangeInfo)
        {
            var consecutiveWins = streakChangeInfo.ConsecutiveWins;

            var streakChangeInfoOnWin = streakChangeInfo as StreakChangeInfoOnWin;
            var streakReward = streakChangeInfoOnWin?.StreakReward;
            
            // The reward counts as just earned only when the info comes from a win and the streak
            // equals this milestone exactly.
            var isGotReward = streakChangeInfoOnWin != null && consecutiveWins == numberOfStep;
            var streakLengths = streakChangeInfo.StreakRewardConfig.StreakLengths.ToList();
            var index = streakLengths.IndexOf(numberOfStep);
            var rewardConfig = streakChangeInfo.StreakRewardConfig.StreakRewards[index];
            
            // Example: with 5 consecutive wins, milestone 3 is complete, milestone 5 is complete
            // only after a win, and milestone 7 stays pending.
            SetComplete(consecutiveWins > numberOfStep || isGotReward);
            SetGift(numberOfStep, streakLengths);
            SetReward(rewardConfig, streakReward, isGotReward, streakLengths.Last() == numberOfStep);
        }

        private void SetComplete(bool value)
        {
            _stepImage.sprite = value ? _completedSprite : _pendingSprite;
            _checkMark.SetActive(value);
        }

        private void SetGift(int number, List<int> streakLengths)
        {
            var index = streakLengths.IndexOf(number);
            if (index != -1)
            {
                _giftImage.sprite = _giftSprites[index];
            }
            else
            {
                Debug.LogError("StreakRewardStep error: streak step index was not found in streak lengths config");
            }
        }

        private void SetReward(PBConfig.RewardConfig rewardConfig, StreakReward streakReward, bool gotReward, bool lastReward)
        {
            var minCurrencyReward = rewardConfig.MinCurrencyReward;
            var maxCurrencyReward = rewardConfig.MaxCurrencyReward;

            // The currency type is decided by the minimum reward: a positive "regular" amount
            // picks regular, otherwise premium.
            var regular = minCurrencyReward.ContainsKey("regular") ? minCurrencyReward["regular"] : 0;
            var isRegular = regular > 0;
            _coinOrGem.Init(isRegular);
            var currencyName = isRegular ? "regular" : "premium";
            
            if (gotReward)
            {
                // An earned reward shows the amount actually granted rather than the configured
                // range.
                _rewardText.text = streakReward.CurrencyReward[currencyName].ToString() ;
                return;
            }

            if (lastReward)
            {
                // The final milestone hides its range behind question marks until it is earned.
                _rewardText.text = "   ??";
                return;
            }

            var min = minCurrencyReward[currencyName];
            var max = maxCurrencyReward[currencyName];
            
            var minString = Util.NumberToShortNotationFormat(min);
            var maxString = Util.NumberToShortNotationFormat(max);
            _rewardText.text = $"{minString}-{maxString}";
        }
    }
}
