/*
 * Shows the bronze, silver and gold medal totals and animates recent changes. UIHelper accumulates
 * each medal currency's difference between wallet updates; UpdatePanel displays the old total,
 * counts up to the new one and pops a signed counter, then resets that difference so it is shown
 * once. Init must run once before any update: it fills the index-aligned text lists, wires the
 * button to a localized floating hint and subscribes to WalletManager.OnWalletChanged, which
 * OnDestroy unsubscribes. UIHelper.Init must have run beforehand so the difference dictionaries
 * exist.
 */
using Minovo.Core.Extensions.Unity;
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class MedalsPanel : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI _bronzeMedalText;
        [SerializeField] private TextMeshProUGUI _silverMedalText;
        [SerializeField] private TextMeshProUGUI _goldMedalText;

        [SerializeField] private TextMeshProUGUI _bronzeMedalCounterText;
        [SerializeField] private TextMeshProUGUI _silverMedalCounterText;
        [SerializeField] private TextMeshProUGUI _goldMedalCounterText;

        /// <summary>
        /// Filled by Init in bronze, silver, gold order. UpdatePanel reads them by the index of its
        /// currency list, so both orders must stay aligned.
        /// </summary>
        private readonly List<TextMeshProUGUI> _medalTextsList = new List<TextMeshProUGUI>();
        private readonly List<TextMeshProUGUI> _medalCounterTextsList = new List<TextMeshProUGUI>();

        private AppController _appController;

        public static MedalsPanel Instantiate(Transform parent)
        {
            var go = Instantiate(Resources.Load<GameObject>("MedalsPanel"), parent, false);
            MedalsPanel panel = go.GetComponent<MedalsPanel>();

            return panel;
        }

        public void Init(AppController appController)
        {
            _appController = appController;

            _medalTextsList.Add(_bronzeMedalText);
            _medalTextsList.Add(_silverMedalText);
            _medalTextsList.Add(_goldMedalText);

            _medalCounterTextsList.Add(_bronzeMedalCounterText);
            _medalCounterTextsList.Add(_silverMedalCounterText);
            _medalCounterTextsList.Add(_goldMedalCounterText);

            Button displayButton = GetComponent<Button>();
            displayButton.ReplaceOnClick(OnButtonPressed);

            UpdatePanel();

            // The event is static, so this subscription outlives the panel unless OnDestroy
            // removes it.
            WalletManager.OnWalletChanged += OnWalletChangedHandler;
        }

        private void OnDestroy()
        {
            WalletManager.OnWalletChanged -= OnWalletChangedHandler;
        }

        private void OnWalletChangedHandler()
        {
            UpdatePanel();
        }

        private void OnButtonPressed()
        {
            string desc = _appController.LocalizationManager.getLocalizedText("SKILLS_DESCR");
            _appController.PopupManager.SpawnFloatingText(desc, Color.white, null, 0.5f);
        }

        /// <summary>
        /// Uses the wallet total together with UIHelper's accumulated difference. For example, with
        /// 50 gold and a difference of +5, the text first shows 45, the counter shows "+5", and
        /// after a one-second delay the text counts from 45 to 50 over one second.
        /// </summary>
        public void UpdatePanel()
        {
            IPlayerGame playerGame = _appController.PlayerGameManager.GetPlayerGame();
            IWalletManager wallet = playerGame.Wallet;

            List<string> updatableCurrencyTypes = new List<string>()
            {
                "bronze_medals",
                "silver_medals",
                "gold_medals"
            };

            int i = 0;
            foreach (string currencyType in updatableCurrencyTypes)
            {
                long newTotalAmount = wallet.GetAmount(currencyType);
                long diffAmount = UIHelper.GetCurrencyDiff(currencyType);
                var medalText = _medalTextsList[i];
                var medalCounterText = _medalCounterTextsList[i];

                medalText.text = (newTotalAmount - diffAmount).ToCurrency();

                if(diffAmount != 0)
                {                    
                    // Losses get a light red counter and gains a white one.
                    medalCounterText.color = diffAmount < 0 ? new Color(0.9f, 0.6f, 0.6f) : Color.white;

                    DOTween.To(() => newTotalAmount - diffAmount, x => medalText.text = x.ToCurrency(), newTotalAmount, 1f)
                            .SetDelay(1f);
                    medalCounterText.text = $"{(diffAmount > 0 ? "+" : string.Empty)}{diffAmount}".ToCurrency();

                    // Completes any move still running on the counter, so a fast second update
                    // starts from the end position rather than mid-tween.
                    medalCounterText.transform.DOComplete(true);
                    // The counter drops to local y 0 over one second, then after two seconds rises
                    // again by its own height.
                    medalCounterText.transform.DOLocalMoveY(0f, 1f)
                                        .SetEase(Ease.InOutElastic)
                                        .OnComplete(() => 
                                        {
                                            medalCounterText.transform.DOLocalMoveY(medalCounterText.GetComponent<RectTransform>().sizeDelta.y, 1f)
                                                                        .SetEase(Ease.InOutElastic)
                                                                        .SetDelay(2f);
                                        });
                }

                // Clearing the total, earned and spent differences here means the next update
                // shows only changes made after this one.
                UIHelper.ResetCurrencyDiff(currencyType);
                ++i;
            }
        }
    }
}
