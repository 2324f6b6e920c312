/*
 * Tracks, per currency, how much the wallet total, earned and spent amounts changed since the last
 * reset. Init snapshots every currency, zeroes the differences and subscribes OnWalletChanged,
 * which adds each new change to the running difference. Screens read the values through the Get
 * methods and clear them with the Reset methods.
 */
using System.Collections.Generic;
using MinoVo;
using UnityEngine;
using DG.Tweening;

namespace SOLVEDEX
{
    public class UIHelper
    {   
        static IDictionary<string, long> lastCurrenciesAmount;
        static IDictionary<string, long> diffCurrenciesAmount;
        static IDictionary<string, long> lastCurrenciesEarnedAmount;
        static IDictionary<string, long> diffCurrenciesEarnedAmount;
        static IDictionary<string, long> lastCurrenciesSpentAmount;
        static IDictionary<string, long> diffCurrenciesSpentAmount;

        static IWalletManager wallet;
        static IProfileManager profileManager;

        /// <summary>
        /// Must run before any Get or Reset call, since the dictionaries are created here. Calling
        /// it again re-snapshots the wallet and zeroes every difference.
        /// </summary>
        public static void Init(AppController appController)
        {
            lastCurrenciesAmount = new Dictionary<string, long>();
            diffCurrenciesAmount = new Dictionary<string, long>();
            lastCurrenciesEarnedAmount = new Dictionary<string, long>();
            diffCurrenciesEarnedAmount = new Dictionary<string, long>();
            lastCurrenciesSpentAmount = new Dictionary<string, long>();
            diffCurrenciesSpentAmount = new Dictionary<string, long>();

            wallet = appController.PlayerGameManager.GetPlayerGame().Wallet;
            profileManager = appController.AccountManager.ProfileManager;

            foreach (var currency in WalletManager.GetAllCurrencyKeys)
            {
                lastCurrenciesAmount[currency] = wallet.GetAmount(currency);
                diffCurrenciesAmount[currency] = 0;
                lastCurrenciesEarnedAmount[currency] = wallet.GetAmountEarned(currency);
                diffCurrenciesEarnedAmount[currency] = 0;
                lastCurrenciesSpentAmount[currency] = wallet.GetAmountSpent(currency);
                diffCurrenciesSpentAmount[currency] = 0;
            }

            // Removing before adding keeps a single subscription even when Init runs more than
            // once.
            WalletManager.OnWalletChanged -= OnWalletChanged;
            WalletManager.OnWalletChanged += OnWalletChanged;
        }
        /// <summary>
        /// The indexer throws KeyNotFoundException for a currency that was not among the keys at
        /// Init.
        /// </summary>
        public static long GetCurrencyDiff(string currencyType)
        {
            return diffCurrenciesAmount[currencyType];
        }

        public static long GetCurrencyEarnedDiff(string currencyType)
        {
            return diffCurrenciesEarnedAmount[currencyType];
        }

        public static long GetCurrencySpentDiff(string currencyType)
        {
            return diffCurrenciesSpentAmount[currencyType];
        }

        /// <summary>
        /// Clears all three differences for the currency, not only the total.
        /// </summary>
        public static void ResetCurrencyDiff(string currencyType)
        {
            diffCurrenciesAmount[currencyType] = 0;
            ResetCurrencyEarnedDiff(currencyType);
            ResetCurrencySpentDiff(currencyType);
        }

        public static void ResetCurrencyEarnedDiff(string currencyType)
        {
            diffCurrenciesEarnedAmount[currencyType] = 0;
        }

        public static void ResetCurrencySpentDiff(string currencyType)
        {
            diffCurrenciesSpentAmount[currencyType] = 0;
        }

        /// <summary>
        /// Differences accumulate until reset. For example, a total going from 100 to 130 and then
        /// to 120 leaves a difference of +20.
        /// </summary>
        private static void OnWalletChanged()
        {
            foreach (var currency in WalletManager.GetAllCurrencyKeys)
            {
                var tmpCur = wallet.GetAmount(currency);
                diffCurrenciesAmount[currency] += tmpCur - lastCurrenciesAmount[currency];
                lastCurrenciesAmount[currency] = tmpCur;

                var tmpEarned = wallet.GetAmountEarned(currency);
                diffCurrenciesEarnedAmount[currency] += tmpEarned - lastCurrenciesEarnedAmount[currency];
                lastCurrenciesEarnedAmount[currency] = tmpEarned;

                var tmpSpent = wallet.GetAmountSpent(currency);
                diffCurrenciesSpentAmount[currency] += tmpSpent - lastCurrenciesSpentAmount[currency];
                lastCurrenciesSpentAmount[currency] = tmpSpent;
            }
        }
    }
}
