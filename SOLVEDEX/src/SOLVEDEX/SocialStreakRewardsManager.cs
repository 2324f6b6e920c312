/*
 * Tracks win streaks per room category and game mode, rolls a reward when a configured streak
 * length is reached, and holds the last change for a popup. ProcessGameEnd updates the stored
 * consecutive wins. CalculateStreakResultIfNeeded turns that change into a win or loss info
 * object, and any currency from a win reward is credited at once. The info waits in
 * _lastStreakChangeInfo until TryShowStreakChangeInfo shows it and clears it. The info classes
 * also choose the localization key for the popup text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Result of one reward roll: an amount for each currency key, plus the power-up entries copied
    /// from config.
    /// </summary>
    public class StreakReward
    {
        public Dictionary<string, long> CurrencyReward = new Dictionary<string, long>();
        public List<string> PowerUpsReward = new List<string>();
    }

    public abstract class BaseStreakChangeInfo
    {
        public int ConsecutiveWins { get; private set; }
        public StreakRewardConfig StreakRewardConfig { get; private set; }

        public abstract bool NotifyAboutChange { get; }

        public BaseStreakChangeInfo(int consecutiveWins, StreakRewardConfig streakRewardConfig)
        {
            ConsecutiveWins = consecutiveWins;
            StreakRewardConfig = streakRewardConfig;
        }

        public abstract string GetLocalizedTextId();
    }

    public class StreakChangeInfoOnWin : BaseStreakChangeInfo
    {
        public StreakReward StreakReward { get; private set; }
        /// <summary>
        /// A win only asks for a popup when it reached a rewarded streak length.
        /// </summary>
        public override bool NotifyAboutChange { get { return StreakReward != null; } }

        public StreakChangeInfoOnWin(StreakReward streakReward, int consecutiveWins, StreakRewardConfig streakRewardConfig): base(consecutiveWins, streakRewardConfig)
        {
            StreakReward = streakReward;
        }

        public override string GetLocalizedTextId()
        {
            string localizedKeyBase = "STREAK_";
            // Uses the NEXT_REWARD variant when one more win would land on a configured length.
            // With lengths 3 and 5 and 2 wins the key is STREAK_NEXT_REWARD_TEXT; otherwise it is
            // STREAK_TEXT.
            if (StreakRewardConfig.StreakLengths.ToList().Contains(ConsecutiveWins+1))
            {
                localizedKeyBase += "NEXT_REWARD_";
            }
            localizedKeyBase += "TEXT";
            return localizedKeyBase;
        }
    }

    public class StreakChangeInfoOnLose : BaseStreakChangeInfo
    {
        public Dictionary<string, long> SaveStreakPrice { get; private set; }
        public override bool NotifyAboutChange { get { return true; } }

        public StreakChangeInfoOnLose(Dictionary<string, long> saveStreakPrice, int consecutiveWins, StreakRewardConfig streakRewardConfig) : base(consecutiveWins, streakRewardConfig)
        {
            SaveStreakPrice = saveStreakPrice;
        }

        public override string GetLocalizedTextId()
        {
            string localizedKeyBase = "STREAK_LOST_";
            // Here ConsecutiveWins is the streak before the loss, as passed by
            // CalculateStreakResultIfNeeded, so this checks whether the lost streak was one win
            // short of a reward.
            if (StreakRewardConfig.StreakLengths.ToList().Contains(ConsecutiveWins + 1))
            {
                localizedKeyBase += "NEXT_REWARD_";
            }
            localizedKeyBase += "TEXT";
            return localizedKeyBase;
        }
    }

    public class StreakChangeInfoOnStay : BaseStreakChangeInfo
    {
        public StreakReward StreakReward { get; private set; }
        public override bool NotifyAboutChange { get { return StreakReward != null; } }

        public StreakChangeInfoOnStay(StreakReward streakReward, int consecutiveWins, StreakRewardConfig streakRewardConfig) : base(consecutiveWins, streakRewardConfig)
        {
            StreakReward = streakReward;
        }

        public override string GetLocalizedTextId()
        {
            string localizedKeyBase = "STREAK_";
            // Unlike the win and loss variants, this checks the current count itself rather than
            // the next one.
            if (StreakRewardConfig.StreakLengths.ToList().Contains(ConsecutiveWins))
            {
                localizedKeyBase += "NEXT_REWARD_";
            }
            localizedKeyBase += "TEXT";
            return localizedKeyBase;
        }
    }

    public class StreakRewardsManager
    {
        private readonly AppController _appController;
        private readonly System.Collections.IDictionary _streakRewardConfig;
        private BaseStreakChangeInfo _lastStreakChangeInfo;

        public StreakRewardsManager(AppController appController, IConfig config)
        {
            _appController = appController;
            _streakRewardConfig = config.Get<StreakRewardConfig>();
        }

        /// <summary>
        /// Both read the pending info; ConsecutiveWins reports 0 when nothing is pending, including
        /// after the popup has consumed it.
        /// </summary>
        public bool NotifyAboutChange { get { return _lastStreakChangeInfo != null && _lastStreakChangeInfo.NotifyAboutChange; } }
        public int ConsecutiveWins { get { return _lastStreakChangeInfo == null ? 0 : _lastStreakChangeInfo.ConsecutiveWins; } }

        public void TryShowStreakChangeInfo(Action onSkip)
        {
            if (NotifyAboutChange)
            {
                _appController.PopupManager.ShowStreakPopup(_lastStreakChangeInfo, onSkip);
                // Cleared so the same change is shown only once; onSkip is handed to the popup
                // instead of being invoked here.
                _lastStreakChangeInfo = null;
            }
            else
            {
                onSkip?.Invoke();
            }
        }

        public void ProcessGameEnd(GameState baseGameState, bool hasWon)
        {
            GameCategory gameCategory = _appController.LevelManager.GetSelectedRoomCategory();
            var gameMode = baseGameState.gameMode.GetGameMode();
            // Key into the streak config: category and mode joined by an underscore and
            // lower-cased. The config must hold an entry under that key, or the lookups below get
            // null.
            string modeKey = (gameCategory.ToString() + "_" + gameMode).ToLower();
            IPlayerGame playerGame = _appController.PlayerGameManager.GetPlayerGame();
            int consecutiveWins = (int)playerGame.GetConsecutiveWins(gameCategory, gameMode);
            // -1 marks a category and mode pair that has no stored count, which is treated as an
            // error before anything is changed.
            if (consecutiveWins == -1)
            {
                throw new InvalidOperationException(string.Format("Consecutive wins value for {0} {1} was not found in PBGame", gameCategory, gameMode));
            }
            int prevConsecutiveWins = consecutiveWins;

            if (hasWon)
            {
                consecutiveWins++;

                var streakConfig = _streakRewardConfig[modeKey] as PBConfig.StreakRewardConfig;
                var streakLengths = streakConfig.StreakLengths.ToList();
                // The last StreakLengths entry acts as the cap. With lengths 3, 5 and 7, a win at
                // 7 would make 8, so the streak wraps back to 1.
                var maxLength = streakLengths.Last();
                if (consecutiveWins > maxLength)
                {
                    consecutiveWins = 1;
                }
            }
            else
            {
                consecutiveWins = 0;
            }

            playerGame.SetConsecutiveWins(gameCategory, gameMode, consecutiveWins);

            // Must run after the new count is stored and before the credit below, which reads the
            // info this call sets.
            CalculateStreakResultIfNeeded(modeKey, consecutiveWins, prevConsecutiveWins);

            var streakChangeInfoOnWin = _lastStreakChangeInfo as StreakChangeInfoOnWin;
            if (streakChangeInfoOnWin != null && streakChangeInfoOnWin.StreakReward != null)
            {
                // Only currency is credited here; power-ups in the reward are not applied by this
                // method.
                foreach (var reward in streakChangeInfoOnWin.StreakReward.CurrencyReward)
                {
                    _appController.PlayerGameManager.GetPlayerGame().Wallet.IncEarnedAmount(reward.Key, reward.Value);
                }
            }
        }

        private void CalculateStreakResultIfNeeded(string modeKey, int consecutiveWins, int prevConsecutiveWins)
        {
            var streakRewardConfig = _streakRewardConfig[modeKey] as StreakRewardConfig;
            List<int> streakLengths = streakRewardConfig.StreakLengths.ToList();
            // Every nonzero count yields a win info, but it carries a reward only when the count
            // equals a streak length. StreakRewards is read at the same index, so the two arrays
            // must line up.
            if (consecutiveWins != 0)
            {
                StreakReward streakReward = null;
                int rewardIndex;
                if ((rewardIndex = streakLengths.IndexOf(consecutiveWins)) != -1)
                {
                    var possibleReward = streakRewardConfig.StreakRewards[rewardIndex];
                    streakReward = GetRandomReward(possibleReward);
                }
                _lastStreakChangeInfo = new StreakChangeInfoOnWin(streakReward, consecutiveWins, streakRewardConfig);
            }
            else if (consecutiveWins == 0 && prevConsecutiveWins > 0)
            {
                // The save price is indexed by the lost streak minus one and clamped to the last
                // price. With three prices, losing a 2-win streak uses index 1 and losing a 5-win
                // streak uses index 2.
                int savePriceIndex = (prevConsecutiveWins - 1);
                if (savePriceIndex >= streakRewardConfig.SavePrices.Length)
                {
                    savePriceIndex = streakRewardConfig.SavePrices.Length - 1;
                }

                var savePrice = streakRewardConfig.SavePrices[savePriceIndex];
                _lastStreakChangeInfo = new StreakChangeInfoOnLose(savePrice.Price, prevConsecutiveWins, streakRewardConfig);
            }
        }

        private StreakReward GetRandomReward(RewardConfig possibleRewards, double multiplier = 1)
        {
            var streakReward = new StreakReward();
            
            // MaxCurrencyReward must hold every key of MinCurrencyReward. The float range includes
            // both ends and the product is truncated: min 100, max 200 and a roll of 157.8 give
            // 157.
            foreach (var currency in possibleRewards.MinCurrencyReward.Keys)
            {
                var minReward = possibleRewards.MinCurrencyReward[currency];
                var maxReward = possibleRewards.MaxCurrencyReward[currency];
                var currencyRandomReward = UnityEngine.Random.Range((float)minReward, (float)maxReward);
                streakReward.CurrencyReward.Add(currency, (long) (currencyRandomReward*multiplier));
            }

            // Power-ups are granted only for a full reward, never when multiplier is below 1.
            if (multiplier >= 1 && possibleRewards.PowerUpsReward != null)
            {
                streakReward.PowerUpsReward.AddRange(possibleRewards.PowerUpsReward);
            }
            
            return streakReward;
        }
    }
}
