/*
 * Drives a step-based reward screen where each watched rewarded video advances a progress bar and
 * grants the next step's coins ("regular") or gems ("premium"). Init reads PopcornManager to lay
 * out the steps, totals the rewards already earned and sizes the bar, then registers as an ads
 * listener and preloads a placement. A finished video is reported through an RPC; on success
 * OnVideoEnded animates the bar to the new step and flies the currency into the totals, and
 * completing the event leads to a collect popup. The play button is turned off while an ad loads
 * or plays and back on through the ad callbacks.
 */
using MinoVo.Core.Ads;
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class PopcornScreenController : ScreenControllerBase<ScreenParamsBase>,
        IAdsListener
    {
        [SerializeField]
        private TextMeshProUGUI coinsRewardText;

        [SerializeField]
        private Image coinsRewardImage;

        [SerializeField]
        private Image coinsRewardImageShine;

        [SerializeField]
        private TextMeshProUGUI gemsRewardText;

        [SerializeField]
        private Image gemsRewardImage;

        [SerializeField]
        private Image gemsRewardImageShine;

        /// <summary>
        /// Indexed by step number, so it needs at least totalSteps entries, and at least two for
        /// the step spacing measured in Init.
        /// </summary>
        [SerializeField]
        private List<RewardStep> rewardSteps;

        [SerializeField]
        private RectTransform progressBar;

        [SerializeField]
        private RectTransform progressBarFiller;

        [SerializeField]
        private Button playButton;

        [SerializeField]
        private LoopHorizontalScrollRect tickerScrollRect;

        [SerializeField]
        private float tickerScrollSpeed;

        private PopcornManager popcornManager;
        private PopupManager popupManager;
        private AppController _appController;
        private float stepsDistance;
        /// <summary>
        /// Running totals of rewards already granted; the text fields show these plus any amount
        /// still flying in.
        /// </summary>
        private int accumulatedCoins = 0;
        private int accumulatedGems = 0;
        private IAdsPlacement _adsPlacement;

        /// <summary>
        /// Per-step UI; Hidden steps show the Unknown object until they are completed.
        /// </summary>
        [Serializable]
        private struct RewardStep
        {
            public RectTransform StepRect;
            public GameObject Unknown;
            public GameObject CoinsPrize;
            public GameObject GemsPrize;
            public TextMeshProUGUI CoinsText;
            public Image CoinsImage;
            public TextMeshProUGUI GemsText;
            public Image GemsImage;
            public bool Hidden;
        }

        protected override void Init()
        {
            _appController = AppController;
            popcornManager = AppController.PopcornManager;
            popupManager = AppController.PopupManager;

            UpdateSteps();

            // Adds up the rewards of completed steps; currencies other than "regular" and
            // "premium" are ignored.
            for (int i = 0; i < popcornManager.numStepsCompleted; i++)
            {
                PBGame.PBPopcornPrize rewards = popcornManager.GetStepReward(i);

                switch (rewards.Currency)
                {
                    case "regular":
                        accumulatedCoins += rewards.Amount;
                        break;

                    case "premium":
                        accumulatedGems += rewards.Amount;
                        break;
                }
            }

            // A zero total is shown as "?" instead of a number.
            coinsRewardText.text = accumulatedCoins > 0 ? accumulatedCoins.ToCurrency() : "?";
            gemsRewardText.text = accumulatedGems > 0 ? accumulatedGems.ToCurrency() : "?";

            // The spacing is taken from the first two steps only, so the steps are expected to be
            // evenly spaced.
            stepsDistance = (rewardSteps[1].StepRect.localPosition.x - rewardSteps[0].StepRect.localPosition.x);
            // The filler ends halfway past the last completed step: with 3 steps done and a
            // spacing of 100 the width is 2*100 + 50 = 250, and with none done it is 1.
            progressBarFiller.sizeDelta = new Vector2(popcornManager.numStepsCompleted > 0 ? ((popcornManager.numStepsCompleted - 1) * stepsDistance) + (stepsDistance / 2) : 1, progressBarFiller.sizeDelta.y);
            tickerScrollRect.totalCount = -1;
            _appController.AdsManager.AddListener(this);

            SetupVideoAds();
        }

        private void SetupVideoAds()
        {
            _adsPlacement = _appController.AdsManager.CreatePlacement("popcorn", string.Empty);
            _adsPlacement.SetAnalyticsInfo("popcorn", 1, popcornManager.numStepsCompleted);
            _adsPlacement.Preload();
        }

        /// <summary>
        /// The velocity is set again every frame, so the ticker keeps scrolling at a steady speed.
        /// </summary>
        void Update()
        {
            tickerScrollRect.velocity = new Vector2(tickerScrollSpeed, 0);
        }

        private void UpdateSteps()
        {
            // All three prize objects are hidden first, so each step ends with at most one of them
            // visible.
            for (int i = 0; i < popcornManager.totalSteps; i++)
            {
                PBGame.PBPopcornPrize rewards = popcornManager.GetStepReward(i);
                RewardStep step = rewardSteps[i];

                step.Unknown.SetActive(false);
                step.CoinsPrize.SetActive(false);
                step.GemsPrize.SetActive(false);

                // Step i counts as completed once numStepsCompleted is above i, so a hidden step
                // is revealed only after it has been earned.
                if (step.Hidden && popcornManager.numStepsCompleted <= i)
                {
                    step.Unknown.SetActive(true);
                }
                else if (rewards.Currency.Equals("regular"))
                {
                    step.CoinsPrize.SetActive(true);
                    step.CoinsText.text = rewards.Amount.ToCurrency();
                }
                else if (rewards.Currency.Equals("premium"))
                {
                    step.GemsPrize.SetActive(true);
                    step.GemsText.text = rewards.Amount.ToCurrency();
                }
            }
        }

        private void OnVideoEnded()
        {
            playButton.interactable = true;

            // Nothing is animated until at least one step has been completed.
            if (popcornManager.numStepsCompleted == 0) {
                return;
            }

            // Step indexes are zero-based, so the newest completed step is numStepsCompleted - 1.
            int destStep = Mathf.Max(0, popcornManager.numStepsCompleted - 1);
            PBGame.PBPopcornPrize step = popcornManager.GetStepReward(destStep);
            RewardStep rewardStep = rewardSteps[destStep];

            // The last step fills the whole bar; otherwise the target is halfway past the step,
            // e.g. step 2 with a spacing of 100 gives 250.
            Vector2 finalSize = new Vector2(destStep >= (popcornManager.totalSteps - 1) ? progressBar.sizeDelta.x : (destStep * stepsDistance) + (stepsDistance / 2), progressBarFiller.sizeDelta.y);

            SetAudioMute(false);
            UpdateSteps();
            bool punch = false;
            // OutBack overshoots before it settles, so the punch below fires the first time the
            // width reaches the target, and the punch flag stops it from repeating on later
            // frames.
            DOTween.To(
                () => progressBarFiller.sizeDelta,
                x => progressBarFiller.sizeDelta = x,
                finalSize,
                1f
                ).SetEase(destStep >= (popcornManager.totalSteps - 1) ? Ease.Linear : Ease.OutBack)
                .OnUpdate(delegate
                {
                    if (punch) return;

                    if (progressBarFiller.sizeDelta.x >= finalSize.x)
                    {
                        punch = true;
                        rewardStep.StepRect.DOPunchScale(Vector3.one * 0.2f, 0.3f, 5, 1);
                    }
                })
                .OnComplete(delegate {
                    {
                        // The completion check starts before the currency animation, so the popup
                        // wait runs alongside it.
                        playButton.interactable = true;
                        StartCoroutine(CheckForCompletion());

                        switch (step.Currency)
                        {
                            case "regular":
                                Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.CollectReward);

                                // Between 1 and 10 icons fly from the step to the total; the text
                                // shows accumulatedCoins plus the amount counted so far, and the
                                // total is only raised once the animation completes.
                                ItemCollectAnimation.CreateForCurrency(
                                    "regular",
                                    step.Amount,
                                    rewardStep.CoinsImage.transform.position,
                                    coinsRewardImage.transform,
                                    Mathf.Clamp(step.Amount, 1, 10),
                                    coinsRewardImage.transform
                                )
                                .OnUpdate(delegate (long amount)
                                {
                                    coinsRewardText.text = (accumulatedCoins + amount).ToCurrency();
                                })
                                .OnResourceReachedTarget(delegate
                                {
                                    coinsRewardImageShine.DOKill();
                                    // Speed-based fades: the shine rises to full at a speed of 25
                                    // and then falls back at a speed of 5; DOKill first stops an
                                    // earlier shine tween.
                                    coinsRewardImageShine.DOFade(1f, 25f).SetSpeedBased().SetEase(Ease.InOutQuad).OnComplete(() => {
                                        coinsRewardImageShine.DOFade(0f, 5f).SetEase(Ease.InOutQuad).SetSpeedBased();
                                    });
                                })
                                .OnComplete(delegate
                                 {
                                     accumulatedCoins += step.Amount;
                                 });
                                break;

                            case "premium":
                                Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.CollectReward);

                                // Same flow as the coin case, applied to the gem icon, text and
                                // total.
                                ItemCollectAnimation.CreateForCurrency(
                                    "premium",
                                    step.Amount,
                                    rewardStep.GemsImage.transform.position,
                                    gemsRewardImage.transform,
                                    Mathf.Clamp(step.Amount, 1, 10),
                                    gemsRewardImage.transform
                                )
                                .OnUpdate(delegate (long amount)
                                {
                                    gemsRewardText.text = (accumulatedGems + amount).ToCurrency();
                                })
                                .OnResourceReachedTarget(delegate
                                {
                                    gemsRewardImageShine.DOKill();
                                    gemsRewardImageShine.DOFade(1f, 25f).SetSpeedBased().SetEase(Ease.InOutQuad).OnComplete(() => { 
                                        gemsRewardImageShine.DOFade(0f, 5f).SetEase(Ease.InOutQuad).SetSpeedBased(); 
                                    });
                                })
                                .OnComplete(delegate
                                 {
                                     accumulatedGems += step.Amount;
                                 });
                                break;
                        }
                    }
                });
        }

        private void SetAudioMute(bool mute)
        {
            // Muting sends zero for music and sound effects; unmuting restores the user's saved
            // volumes.
            AppController.TriggerMessage(new Minovo.Core.Systems.Audiomanager.AudioManagerMessage(
                new Minovo.Core.Systems.Audiomanager.Commands.SetVolumeMusicBySliderValue(mute ? 0 : _appController.UserSettings.MusicVolume)
            ));

            AppController.TriggerMessage(new Minovo.Core.Systems.Audiomanager.AudioManagerMessage(
                new Minovo.Core.Systems.Audiomanager.Commands.SetVolumeSfxBySliderValue(mute ? 0 : _appController.UserSettings.SFXVolume)
            ));
        }

        private IEnumerator CheckForCompletion()
        {
            // When the event is not complete the coroutine ends at once; otherwise the collect
            // popup appears after 0.7 seconds and returns through OnBackButton.
            if (popcornManager.isEventComplete)
            {
                yield return new WaitForSeconds(0.7f);
                popupManager.ShowPopcornCollectRewardPopup(OnBackButton);
            }
        }

        public void OnPlayButtonClicked()
        {
            // The select sound plays even when the click is then ignored.
            Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);

            if (!popcornManager.isAvailable || popcornManager.isEventComplete) {
                return;
            }

            // The button stays disabled until one of the ad callbacks turns it back on.
            playButton.interactable = false;
            _adsPlacement.ShowAsync();
        }

        protected override void OnBackButton()
        {
            // A finished event collects the prize and leaves at once; otherwise an exit popup asks
            // first, and the listener is removed only if the exit is confirmed.
            if (popcornManager.isEventComplete)
            {
                popcornManager.CollectPrize();
                _appController.AdsManager.RemoveListener(this);
                base.OnBackButton();
            }
            else
            {
                popupManager.ShowPopcornExitPopup(() => { _appController.AdsManager.RemoveListener(this); base.OnBackButton(); });
            }
        }

        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {

        }

        public void OnStarted(IAdsPlacement placement)
        {
            SetAudioMute(true);
            playButton.interactable = false;
        }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result)
        {
            // A successful ad is confirmed with the server first; only when that command succeeds
            // does the screen advance, and a failed command just restores the audio.
            if (result.Success) {
                Minovo.Core.Systems.RpcCommandManager.RpcCommands.Send<Rpc.Popcorn.WatchPopcornVideoCommand>().Then(delegate (Rpc.Popcorn.WatchPopcornVideoCommand command) {
                    if (command.IsSuccess()) {
                        if (popcornManager.isEventComplete)
                        {
                            var adsInfo = placement.GetAnalyticsInfo();

                            var parameters = new Dictionary<string, object>
                            {
                                { "video_rank", adsInfo.VideoRank },
                                { "placement", adsInfo.Placement },
                                { "video_step", "get_reward" }
                            };

                            // Sums rewards over all steps by currency, e.g. steps regular 100,
                            // premium 5, regular 200 give regular 300 and premium 5, and one
                            // video_ads event is logged per currency with reward_type and
                            // reward_amount overwritten in the shared parameters.
                            Dictionary<string, int> rewardTypeDict = new Dictionary<string, int>();

                            for (int i = 0; i < popcornManager.totalSteps; i++)
                            {
                                PBGame.PBPopcornPrize rewards = popcornManager.GetStepReward(i);

                                int rewardAmount = 0;
                                rewardTypeDict.TryGetValue(rewards.Currency, out rewardAmount);

                                rewardTypeDict[rewards.Currency] = rewardAmount + rewards.Amount;
                            }

                            foreach (var entry in rewardTypeDict)
                            {
                                parameters["reward_type"] = entry.Key;
                                parameters["reward_amount"] = entry.Value;

                                MinoVo.Core.Analytics.LogEvent("video_ads", parameters);
                            }
                        }
                        OnVideoEnded();
                        SetupVideoAds();
                    } else {
                        SetAudioMute(false);
                    }
                });
            }
            // A new placement is created as soon as the ad has shown, without waiting for the
            // server reply.
            SetupVideoAds();
        }

        public void OnDismissed(IAdsPlacement placement)
        {
            // A dismissed ad grants nothing; it only restores audio, re-enables the button and
            // creates a new placement.
            SetAudioMute(false);
            playButton.interactable = true;
            SetupVideoAds();
        }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {

        }

        public void OnPreLoading(IAdsPlacement placement)
        {
            // The button stays off while an ad is loading.
            playButton.interactable = false;
        }

        public void OnPreLoadingFinished(IAdsPlacement placement)
        {
            // When loading finishes without a ready ad, the button is re-enabled and a new
            // placement is created and preloaded.
            if (!placement.IsReady())
            {
                playButton.interactable = true;
                SetupVideoAds();
            }
        }
    }
}
