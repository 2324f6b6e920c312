/*
 * Builds a currency reward from a social reward config entry and pays it into the player's wallet
 * when it is received. The constructor picks the currency from the config's Reward map, preferring
 * "regular" over "premium", and parses that entry's string as the amount. RecieveReward then
 * credits that currency and raises the reward event.
 */
using PBConfig;
using UnityEngine;

namespace SOLVEDEX
{
    public class SocialCurrencyReward: SocialReward
    {
        public CurrencyTypes CurrentCurrency { get; private set; }
        public long RewardValue { get; private set; }
        private string _currentCurrency;

        public SocialCurrencyReward(SocialRewardConfig config)
            : base(config)
        {
            string currencyValue;
            if (config.Reward.TryGetValue("regular", out currencyValue))
            {
                CurrentCurrency = CurrencyTypes.Regular;
                _currentCurrency = "regular";
            }
            else if (config.Reward.TryGetValue("premium", out currencyValue))
            {
                CurrentCurrency = CurrencyTypes.Premium;
                _currentCurrency = "premium";
            }
            else
            {
                Debug.LogErrorFormat("reward currency was not found for social reward {0}", config.Uid);
            }

            // When neither currency key exists, currencyValue is null, so this parse fails too;
            // RewardValue then stays 0 and _currentCurrency stays null.
            long value;
            if (long.TryParse(currencyValue, out value))
            {
                RewardValue = value;
            }
            else
            {
                Debug.LogErrorFormat("reward value is not correct format, social reward {0}", config.Uid);
            }
        }

        public override void ProcessReward(AppController appController)
        {
        }

        public override void RecieveReward(AppController appController)
        {
            appController.PlayerGameManager.GetPlayerGame().Wallet.IncEarnedAmount(_currentCurrency, RewardValue);
            RaiseEvent();
        }
    }
}
