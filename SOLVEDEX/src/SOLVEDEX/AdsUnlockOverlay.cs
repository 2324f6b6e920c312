/*
 * Displays a character's ad-watching progress and a countdown until the next ad can be watched.
 * Init must run first, because Setup reads the time manager that Init stores. Setup fills the bar
 * and both counters and toggles the ready or not-ready group. If the next ad is not yet available,
 * it starts the timer, whose callback switches to ready and raises OnReady.
 */
using System;
using UnityEngine;
using TMPro;


namespace SOLVEDEX
{
    public class AdsUnlockOverlay : MonoBehaviour
    {
        [SerializeField] private ProgressBar _bar;
        [SerializeField] private TextMeshProUGUI _progressText;
        [SerializeField] private GameObject _readyGroup;
        [SerializeField] private GameObject _notReadyGroup;
        [SerializeField] private TimerWidget _timer;
        [SerializeField] private TextMeshProUGUI _progressText2;

        /// <summary>
        /// Starts with an empty handler, so OnReady can be invoked without a null check.
        /// </summary>
        public event Action OnReady = () => { }; 

        private Character _character;
        private MinoVo.Core.TimeManager _timeManager;

        public void Init(AppController appController)
        { 
            this._timeManager = appController.TimeManager;
        }

        public void Setup(Character character)
        {
            // In this case _character and the widgets are left unchanged, and the overlay is only
            // hidden.
            if (character.HasWatchedAllAds())
            {
                gameObject.SetActive(false);
                return;
            }

            this._character = character;

            var watched = this._character.AdsAlreadyWatched;
            var toUnlock = this._character.AdsWatchToUnlock;

            // The float cast avoids integer division, so 2 watched of 5 gives 0.4 rather than 0.
            this._bar.Percent = (float) watched / toUnlock;

            this._progressText.text = $"{watched}/{toUnlock}";
            this._progressText2.text = $"{watched}/{toUnlock}";

            // For example, a next-ad time of 100 and a current time of 40 give 60, so the
            // not-ready group shows and the timer starts for 60.
            var timeLeft = this._character.NextTimeAdAvailable - this._timeManager.CurrentTimeStamp();

            SetReady(timeLeft <= 0);

            if (timeLeft > 0)
            {
                this._timer.TryToStart(timeLeft, () =>
                {
                    SetReady(true);
                    OnReady();
                });
            }
        }

        private void SetReady(bool ready)
        {
            this._readyGroup.SetActive(ready);
            this._notReadyGroup.SetActive(!ready);
        }
    }
}
