/*
 * Debug panel for testing ads: it fetches a placement for the id typed in the input field, shows
 * it on request, and reports ads manager events as text in the Status label. FetchAd registers the
 * panel as an ads listener and creates the placement that ShowAd later shows, so a fetch must come
 * first. OnDestroy unregisters the panel.
 */
using MinoVo.Core.Ads;
using FyberPlugin;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
    public class DebugAdsPanelController : DebugPanelController, IAdsListener
    {

        public Text Status;
        public InputField adId;
        public InputField currency;
        private IAdsPlacement _placement;
        public override void OnInit()
        {
            base.OnInit();
            SetStatus("No Ad");
        }

        private void SetStatus(string status) {
            Status.text =  status;
        }

        public void ShowTestSuite() {
            IntegrationAnalyzer.ShowTestSuite();
        }

        public void FetchAd() {
            // Removing before adding keeps the panel registered only once, however many times a
            // fetch is started.
            appController.AdsManager.RemoveListener(this);
            appController.AdsManager.AddListener(this);

            // Each fetch replaces the previous placement; the second argument is passed as an
            // empty string.
            _placement = appController.AdsManager.CreatePlacement(adId.text, string.Empty);
            _placement.Preload();
            SetStatus("Fetch Ad");
        }

        public void ShowAd() {
            _placement.Show();
            SetStatus("Showing Ad");
        }

        private void OnFetchSucceded() {
            SetStatus("Ad Ready");
        }

        private void OnFetchFailed() {
            SetStatus("Ad Fetch Failed");
        }

        private void OnVideoEnded() {
            SetStatus("Ad Ended");
        }

        private void OnDestroy() {
            appController.AdsManager.RemoveListener(this);
        }

        /// <summary>
        /// The listener callbacks below only overwrite the status line, so it shows the latest
        /// event alone.
        /// </summary>
        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {
            SetStatus($"OnLoaded Success: {result.Success} desc: {result.Description}");
        }

        public void OnStarted(IAdsPlacement placement)
        {
            SetStatus("OnStarted");
        }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result)
        {
            SetStatus($"OnShown Success: {result.Success} desc: {result.Description}");
        }

        public void OnDismissed(IAdsPlacement placement)
        {
            SetStatus("OnDismissed");
        }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {
            SetStatus($"OnRewarded Currency: {currency} amount: {amount}");
        }

        public void OnPreLoading(IAdsPlacement placement)
        {
            
        }

        public void OnPreLoadingFinished(IAdsPlacement placement)
        {
        }
    }
}
