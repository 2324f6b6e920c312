/*
 * Runs the main menu screen. Init fills the HUD from the player's game, profile and active
 * character, creates the wallet display, subscribes to manager events, and pushes each module's
 * initial update count into the InGameNotificationCentre that the NotifierBadge array listens to.
 * It then starts two endless coroutines: one showing queued popups and one refreshing the gacha
 * and popcorn timers every second. Button callbacks play a sound, mark a module opened where
 * needed and switch screens. A static count of menu entries spaces out the social avatar animation
 * and limits the Facebook reward popup to the first entry. OnDestroy stops the coroutines and
 * removes the subscriptions added in Init.
 */
namespace SOLVEDEX
{
    using Assets.GameAssets.Scripts.Context.Audio.Generic;
    using Assets.GameAssets.Scripts.Context.Audio.Menu;
    using Minovo.Core.Extensions.Unity;
    using MinoVo;
    using MinoVo.Social;
    using MinoVo.UI;
    using SOLVEDEX.Popup;
    using SOLVEDEX.Popup.Commands;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    public class MainScreenController : ScreenControllerBase<MainScreenParams>
    {
        [Header("Buttons")]
        [SerializeField]
        private Button _characterButton;
        [SerializeField]
        private GameObject _btn_charSelect;
        [SerializeField]
        private GameObject _btn_charUpgrade;
        [SerializeField]
        private GameObject debugButton;
        [SerializeField]
        private GameObject devModeButton;
        [SerializeField]
        private GameObject offlineButton;
        [SerializeField]
        private GameObject tutorialButton;
        [SerializeField]
        private Button _achievementsButton;
        [SerializeField]
        private Button _communityButton;
        [SerializeField]
        private HUDPromotionButton _promotionButton;

        [Header("UI Info")]
        [SerializeField]
        private TextMeshProUGUI GachaTimer;
        [SerializeField]
        private TextMeshProUGUI PopCornTimer;
        [SerializeField]
        private TextMeshProUGUI playerName;
        [SerializeField]
        private TextMeshProUGUI playerLevel;
        [SerializeField]
        private TextMeshProUGUI playerQuote;
        [SerializeField]
        private TextMeshProUGUI playerRank;
        [SerializeField]
        private TextMeshProUGUI playerTrophies;
        [SerializeField]
        private Image playShield;
        [SerializeField]
        private Image PopCornTimerLogo;
        [SerializeField]
        private AvatarImage playerImage;
        [SerializeField]
        private CharacterImage _characterImage;
        [SerializeField]
        private TickerController tickerController;

        /// <summary>
        /// Start points for the wallet's currency animation. The gacha and break anchors are used
        /// when arriving from those screens. The plain one is used otherwise, and again when the
        /// play button animation fires its second trigger.
        /// </summary>
        [SerializeField]
        private Transform collectFXAnchorT;
        [SerializeField]
        private Transform collectFXAnchorGachaT;
        [SerializeField]
        private Transform collectFXAnchorBreakT;

        [SerializeField]
        private Animator playButtonAnimator;
        [SerializeField]
        private ParticleSystem playButtonParticles;

        [SerializeField]
        private RankProgressBarController rankProgressBarController;
        [SerializeField]
        private HUDSocialChallengeAvatarsPanel _hudSocialButtonAvatars;

        // DevPanel
        [SerializeField]
        private GameObject devPanel;

        [SerializeField]
        private GameObject devPanelToogle;

        [SerializeField]
        private GameObject _gachaTimerPanel;

        [SerializeField]
        private GameObject _adsTimerPanel;

        /// <summary>
        /// Badges initialised in InitNotifiers; null entries in the array are skipped.
        /// </summary>
        public NotifierBadge[] notifiers;

        public Action settingsCallback;
        private UIWalletController _uiWallet;

        /// <summary>
        /// Social avatars animate only from this session number on.
        /// </summary>
        private const int _sessionsToShowSocialAnimation = 5;
        /// <summary>
        /// Animate on every fifth menu entry: entries 0, 5, 10 and so on.
        /// </summary>
        private const int _socialAnimationsPerMenuEnter = 5;

        private MinoVo.Social.FacebookManager _facebookManager;
        private MinoVo.AccountLinker _accountLinker;

        /// <summary>
        /// Static, so it counts entries across every instance of this screen. Init reads it before
        /// incrementing it at its end.
        /// </summary>
        private static int _mainMenuEnters = 0;

        private double _timeLeftToPopCorn = 0;
        private double _timeLeftToGacha = 0;

        // --------------- Public methods

        protected override void Init()
        {
            AppController.LeaderboardsManager.LoadScores();

            // Badges must subscribe to the centre before the status updates further down are
            // pushed. Otherwise they would miss those updates and stay on the idle animation they
            // start with.
            InitNotifiers();

            rankProgressBarController.Init(AppController);

            var pbGame = AppController.PlayerGameManager.GetPlayerGame();

            _facebookManager = AppController.AccountManager.FacebookManager;
            _accountLinker = AppController.AccountManager.AccountLinker;

            long coinAmount = pbGame.Wallet.GetAmount("regular");
            long gemsAmount = pbGame.Wallet.GetAmount("premium");

            // The wallet display is created under this screen's first child Canvas. Its texts and
            // animation start point are set before _uiWallet.Init runs.
            _uiWallet = UIWalletController.Instantiate(GetComponentInChildren<Canvas>().transform);
            var coinText = _uiWallet.CoinsText;
            var gemsText = _uiWallet.GemsText;

            var prevScreen = AppController.ScreensManager.GetPreviousScreenType();

            // Back from gameplay, the texts show the balance minus the pending difference. For
            // example, 1500 coins with a difference of 200 shows 1300. OnPlayButtonSecondTrigger
            // later calls UpdateWallet from collectFXAnchorT.
            if (prevScreen.IsGameplayScreen())
            {
                long oldCoinsAmount = UIHelper.GetCurrencyDiff("regular");
                coinText.text = (coinAmount - oldCoinsAmount).ToCurrency();

                long oldGemsAmount = UIHelper.GetCurrencyDiff("premium");
                gemsText.text = (gemsAmount - oldGemsAmount).ToCurrency();
            }
            else
            {
                coinText.text = coinAmount.ToCurrency();
                gemsText.text = gemsAmount.ToCurrency();

                // The currency animation starts from the anchor matching the screen just left.
                switch (prevScreen)
                {
                    case ScreenType.GachaScreen:
                        UIWalletController.SetCurrencyAnimationStartFrom(collectFXAnchorGachaT.position);
                        break;

                    case ScreenType.PopcornScreen:
                        UIWalletController.SetCurrencyAnimationStartFrom(collectFXAnchorBreakT.position);
                        break;

                    default:
                        UIWalletController.SetCurrencyAnimationStartFrom(collectFXAnchorT.position);
                        break;
                }
            }

            _uiWallet.Init(AppController);

            // These buttons are shown only when AppDefinesConverter.SolvedexDebug is true.
            bool isDebug = AppDefinesConverter.SolvedexDebug;
            debugButton.SetActive(isDebug);
            devModeButton.SetActive(isDebug);
            offlineButton.SetActive(isDebug);
            tutorialButton.SetActive(isDebug);

            playerQuote.text = AppController.LocalizationManager.getLocalizedText(AppController.AccountManager.JKOProfile.quoteId);

            var currentUnlockedCharacter = AppController.CharactersManager.ActiveCharacter;
            //Assuming the characters are already unlocked

            _characterImage.Setup(currentUnlockedCharacter.Uid, CharacterPrefabType.UISkin);

            //If we have any character that is upgradable we need to show the upgrade character button
            bool showUpgradeButton = AppController.CharactersManager.AvailableCharacters.Any(a => a.IsUpgradable);

            // Exactly one of the two character buttons is visible: upgrade if any available
            // character is upgradable, select otherwise.
            _btn_charSelect.SetActive(!showUpgradeButton);
            _btn_charUpgrade.SetActive(showUpgradeButton);

            _characterButton.ReplaceOnClick(OnCharacterSelectionClick);

            var rankText = AppController.RankManager.GetLocalizedRankText(AppController.AccountManager.JKOProfile.rank);

            // The avatar is set up with the active character's config, looked up by its Uid.
            // UpdateUserAvatar repeats the same lookup.
            PBConfig.CharacterConfig character = AppController.Config.GetFromDictionary<PBConfig.CharacterConfig>(currentUnlockedCharacter.Uid);

            playerImage.Setup(AppController.AccountManager.JKOProfile.avatar, character);
            playerName.text = AppController.AccountManager.LocalUser.FirstName;
            playerRank.text = rankText;
            playerLevel.text = AppController.PlayerGameManager.GetPlayerGame().CurrentLevel.ToString();
            playerTrophies.text = AppController.AccountManager.JKOProfile.trophies.ToString();

            tickerController.Init(AppController);

            StartCoroutine(ShowPopupMessagesInQueue());

            // Called once directly to set the popcorn badge for the current state, then subscribed
            // for later event starts. The static event is removed again in OnDestroy.
            OnPopcornEventStarted();
            PopcornManager.OnEventStarted += OnPopcornEventStarted;

            // Both a loaded social profile and an unlinked account rebuild the avatar.
            _facebookManager.SocialProfileInfoLoaded += UpdateUserAvatar;
            _accountLinker.OnUnlinkSuccess += UpdateUserAvatar;

            AppController.GachaManager.GachaUpdated += UpdateGachaStatus;
            AppController.AchievementsManager.AchievementsStatusUpdated += AchievementsNotifiersUpdateHandler;

            // Sets the promotion button and pushes initial module statuses into the notification
            // centre, after the badges were initialised.
            HasPromotionButtonAction();
            UpdateSocialRewardsStatus();
            UpdateMyProfileStatus();
            UpdateRankingsStatus();
            UpdateLeaderBoardsStatus();
            UpdateCommunityStatus();

            _timeLeftToPopCorn = AppController.PopcornManager.GetTimeLeft();
            _timeLeftToGacha = AppController.GachaManager.bronzeRollTimeLeft;

            // From session 5 on, the avatars animate on menu entries 0, 5, 10 and so on. For
            // example, the sixth entry sees a counter of 5 and qualifies.
            if (AppController.PlayerGameManager.GetPlayerGame().SessionNumber >= _sessionsToShowSocialAnimation
                && _mainMenuEnters % _socialAnimationsPerMenuEnter == 0)
            {
                _hudSocialButtonAvatars.Init(AppController);
            }

            // Verificar si debemos mostrar pop up al entrar en el juego, ya hemos vinculado con Face,
            // y hemos completado el tutorial

            if (AppController.AccountManager.FacebookManager.IsLoggedIn
                && (AppController.PlayerGameManager.GetPlayerGame().SessionNumber > 1)
                && AppController.PlayerGameManager.GetPlayerGame().HasPlayedTutorial
                && !AppController.PlayerGameManager.GetPlayerGame().HasShownSocialColletModal
                && _mainMenuEnters == 0)//Para que no entre todas las veces
            {
                var nextReward = AppController.SocialRewardsManager.GetRewardWithFriedsRequired(0); // Reward CERO amigos, si tiene que mostrar popup

                // The popup shows only while the zero-friend reward is not marked in RewardsSet.
                bool hasToShowPopUp = !AppController.PlayerGameManager.GetPlayerGame().RewardsSet[nextReward.UID];

                if (hasToShowPopUp)
                {
                    var controller = AppController.PopupManager.ShowFacebookConnectedPopup(
                                            "LINK_FACEBOOK_SUCCEED_POPUP_TITLE",
                                            "LINK_FACEBOOK_SUCCEED_POPUP_DESCRIPTION");
                    controller.setHeaderIcon("PopupIconCharacters_P");

                    // The flag is set and saved at once, so the condition above fails on every
                    // later entry.
                    AppController.PlayerGameManager.GetPlayerGame().HasShownSocialColletModal = true;
                    AppController.PlayerGameManager.Save();
                }
            }
            // Incremented after both checks, so they see the number of earlier entries: 0 on the
            // first.
            _mainMenuEnters++;

            // Ponemos el DevPanelToggle al final para que salga por encima del resto de elementos
            if (devPanelToogle != null)
                devPanelToogle.transform.SetAsLastSibling();

            // The timer loop never ends by itself; OnDestroy stops it.
            StartCoroutine(UpdateTimers());
        }

        public void Play()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.ButtonClick);

            AppController.ScreensManager.ShowScreen(new ArenaSelectionScreenParams());
        }

        /// <summary>
        /// The account type is ignored. The avatar is rebuilt from the current profile avatar and
        /// the active character's config.
        /// </summary>
        private void UpdateUserAvatar(AccountType accountType)
        {
            var character = AppController.CharactersManager.ActiveCharacter;
            PBConfig.CharacterConfig characterConfig = AppController.Config.GetFromDictionary<PBConfig.CharacterConfig>(character.Uid);
            playerImage.Setup(AppController.AccountManager.JKOProfile.avatar, characterConfig);
        }

        private void UpdateLeaderBoardsStatus()
        {
            // Skipped once HasShownRankFleetingText is set, leaving the leaderboards badge as it
            // was.
            if (!AppController.LeaderboardsManager.HasShownRankFleetingText)
            {
                AppController.InGameNotificationCentre.SetUpdatesCount(InGameNotificationCentre.Notifier.LeaderBoards,
                AppController.LeaderboardsManager.GetUserScoreUpdates());
            }
        }

        private void UpdateRankingsStatus()
        {
            AppController.InGameNotificationCentre.SetUpdatesCount(InGameNotificationCentre.Notifier.Rankings,
                AppController.RankManager.GetRankUpdates());
        }

        private void UpdateCommunityStatus()
        {
        }

        // --------------- Event triggers (play button animation)

        public void OnPlayButtonFirstTrigger()
        {
            playButtonParticles.gameObject.SetActive(true);
        }

        /// <summary>
        /// Resets the start point to the default anchor before updating, overriding the gacha or
        /// popcorn anchor chosen in Init.
        /// </summary>
        public void OnPlayButtonSecondTrigger()
        {
            UIWalletController.SetCurrencyAnimationStartFrom(collectFXAnchorT.position);
            _uiWallet.UpdateWallet();
        }

        public void OnShopClicked()
        {
            SelectSound();
            AppController.ScreensManager.ShowScreen(new ShopScreenParams());
        }

        // --------------- Button event callbacks
        public void OnProfileButtonClick()
        {
            SelectSound();
            // Marking the module opened before leaving means an unchanged update count later shows
            // the passive badge instead of the active one.
            AppController.InGameNotificationCentre.OpenMenu(InGameNotificationCentre.Notifier.MyProfile);
            AppController.ScreensManager.ShowScreen(new MyProfileScreenParams());
        }

        public void SocialClick()
        {
            SelectSound();
            // GetInGameNotification returns the same AppController.InGameNotificationCentre used
            // by the other handlers.
            GetInGameNotification().OpenMenu(InGameNotificationCentre.Notifier.Social);
            AppController.ScreensManager.ShowScreen(new SocialScreenParams());
        }

        public void OnAchievementsButtonClick()
        {
            AppController.ScreensManager.ShowScreen(new AchievementsScreenParams());
            SelectSound();
        }

        public void OnComunityButtonClick()
        {
            // Only marks Community opened and plays the locked-content sound; no screen is shown.
            AppController.InGameNotificationCentre.OpenMenu(InGameNotificationCentre.Notifier.Community);
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        }

        public void OnCharacterSelectionClick()
        {
            MainMenuContext.SendPlayMessage(MainMenuContext.SoundType.Select);
            AppController.ScreensManager.ShowScreen(new CharacterSelectionScreenParams());
        }

        public void OnCharacterUpgradeClick()
        {
            // Opens the same screen as OnCharacterSelectionClick, but with the generic context's
            // select sound.
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            AppController.ScreensManager.ShowScreen(new CharacterSelectionScreenParams());
        }

        public void OnNewsFeedButtonClick()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
            SpawnComingSoonText();
        }

        public void OnPromotionButtonClick()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
            AppController.PromotionButtonManager.ExecuteAction();
        }

        public void SetCommunityStatus(bool isAvailable)
        {
            _communityButton.interactable = isAvailable;
        }

        public void LeaderboardsClick()
        {
            SelectSound();
            AppController.InGameNotificationCentre.OpenMenu(InGameNotificationCentre.Notifier.LeaderBoards);
            AppController.ScreensManager.ShowScreen(new LeaderboardScreenParams());
        }

        public void RouletteBtnClick()
        {
            SelectSound();
            AppController.InGameNotificationCentre.OpenMenu(InGameNotificationCentre.Notifier.Gacha);
            AppController.ScreensManager.ShowScreen(new GachaScreenParams());
        }

        public void RankingsClick()
        {
            SelectSound();
            AppController.ScreensManager.ShowScreen(new RankingsScreenParams());
        }

        public void OnBreakClicked()
        {
            SelectSound();
            // The same isAvailable flag drives the popcorn badge in OnPopcornEventStarted and the
            // timer colour in UpdateTimers.
            if (AppController.PopcornManager.isAvailable)
            {
                AppController.ScreensManager.ShowScreen(new PopcornScreenParams());
            }
            else
            {
                AppController.PopupManager.ShowPopcornNotAvailablePopup();
            }
        }

        public void OnSettingsButtonClick()
        {
            // The callback refreshes the displayed name, which the settings may have changed. When
            // it runs is decided by the popup manager.
            AppController.PopupManager.ShowSettingsPopup(() =>
            {
                playerName.text = AppController.AccountManager.LocalUser.FirstName;
            });
        }

        public void PlayTutorialClick()
        {
            AppController.ScreensManager.ShowScreen(new TutorialGameScreenParams());
        }

        public void OnDebugClicked()
        {
            AppController.ScreensManager.ShowScreen(new DebugScreenParams());
        }

        public void DevModePlayClick()
        {
            AppController.ScreensManager.ShowScreen(new DevModeScreenParams());
        }

        public void UpdateSocialRewardsStatus()
        {
            // Uses the bool overload: having rewards counts as one update, none as zero, which
            // sets the Social badge idle.
            AppController.InGameNotificationCentre.SetUpdatesCount(InGameNotificationCentre.Notifier.Social,
                AppController.SocialRewardsManager.HasRewardsToCollect());
        }

        public void UpdateMyProfileStatus()
        {
            // Sets no badge itself. Achievement counts reach the centre through
            // AchievementsStatusUpdated, forwarded by AchievementsNotifiersUpdateHandler.
            AppController.AchievementsManager.EvaluateObjectives();
        }

        public void UpdateGachaStatus(bool updated)
        {
            // Handler for GachaUpdated: true sends a count of 1, false a count of 0.
            AppController.InGameNotificationCentre.SetUpdatesCount(InGameNotificationCentre.Notifier.Gacha,
                updated);
        }

        public InGameNotificationCentre GetInGameNotification()
        {
            return AppController.InGameNotificationCentre;
        }

        public void ToggleDevPanel(bool active)
        {
            // Does nothing unless SolvedexDebug is true.
            if (AppDefinesConverter.SolvedexDebug)
            {
                devPanel.SetActive(active);
            }
        }

        // --------------- Coming Soon popup

        public void SpawnComingSoonText()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);

            // Queued on AppController as a floating text carrying the localized COMING_SOON
            // string.
            AppController.QueueMessage(new PopupMessage(new FloatingText(
                AppController.LocalizationManager.getLocalizedText("COMING_SOON"))));
        }

        // ------------------------------------------------------
        // --------------- Private methods ----------------------

        private IEnumerator UpdateTimers()
        {
            // Guards against overlapping CheckStartEvent calls. It is set before a check starts
            // and cleared in that check's Done callback, so at most one check is pending even
            // though the loop runs every second.
            bool checkPopcorn = false;
            while (true)
            {
                float gachaRollsTimer = AppController.GachaManager.bronzeRollTimeLeft;

                // The gacha timer shows only while time is left and no free bronze roll is
                // available. Approximately treats tiny float remainders as zero.
                var shouldShowGachaTimer = !Mathf.Approximately(gachaRollsTimer, 0) &&
                                           !AppController.GachaManager.CanRollForFree(GachaType.BRONZE);

                var shouldShowPopCornTimer = AppController.PopcornManager.GetTimeLeft() > 0;

                _gachaTimerPanel.SetActive(shouldShowGachaTimer);
                _adsTimerPanel.SetActive(shouldShowPopCornTimer);

                if (!shouldShowPopCornTimer && AppController.PopcornManager.CanStartPopcornEvent() && !checkPopcorn)
                {
                    checkPopcorn = true;
                    AppController.PopcornManager.CheckStartEvent().Done(_ => checkPopcorn = false);
                }

                GachaTimer.text = MinoVo.Util.SecondsToHMS(gachaRollsTimer);
                PopCornTimer.text = MinoVo.Util.SecondsToHMS(AppController.PopcornManager.GetTimeLeft());
                // While popcorn is available, the timer text and logo become fully transparent,
                // hiding them; otherwise both are white.
                PopCornTimer.color = PopCornTimerLogo.color = AppController.PopcornManager.isAvailable
                    ? Color.clear
                    : Color.white;

                // Refreshes once per second of scaled game time, as WaitForSeconds follows
                // Time.timeScale.
                yield return new WaitForSeconds(1);
            }
        }

        private void HasPromotionButtonAction()
        {
            var hasPromotion = AppController.PromotionButtonManager.HasPendingPromotion();
            _promotionButton.gameObject.SetActive(hasPromotion);
        }

        /// <summary>
        /// Enabling the animator here means the play button animation, and any events it fires,
        /// start only once the curtain is hidden.
        /// </summary>
        public override void OnCurtainHidden()
        {
            AppController.PopupManager.ShowPromotionPopup(PromotionManager.Tags.MainMenu.ToString());
            playButtonAnimator.enabled = true;
            rankProgressBarController.PlayCollectTrophiesAnimation();
            MainMenuContext.SendPlayMessage(MainMenuContext.SoundType.StarsComeOut);
        }

        /// <summary>
        /// Shows the popups in queue defined in the AppController.
        /// </summary>
        /// <returns>The popups in queue.</returns>
        private System.Collections.IEnumerator ShowPopupMessagesInQueue()
        {
            // Each pass shows pending popups, then waits on WaitForMainScreenPopup before checking
            // again. The loop ends only when coroutines are stopped.
            while (true)
            {
                AppController.PopupManager.ShowPopupMessages();
                yield return new PopupManager.WaitForMainScreenPopup(AppController.PopupManager);
            }
        }

        private void OnPopcornEventStarted()
        {
            // The badge reflects popcorn availability as a count of 1 or 0. It is called from Init
            // and on every PopcornManager.OnEventStarted.
            AppController.InGameNotificationCentre.SetUpdatesCount(InGameNotificationCentre.Notifier.PopCorn,
                AppController.PopcornManager.isAvailable);
        }

        private void SelectSound()
        {
            MainMenuContext.SendPlayMessage(MainMenuContext.SoundType.Select);
        }

        /// <summary>
        /// Removes every subscription made in Init. The static PopcornManager event in particular
        /// would otherwise keep calling this destroyed controller.
        /// </summary>
        private void OnDestroy()
        {
            StopAllCoroutines();

            _facebookManager.SocialProfileInfoLoaded -= UpdateUserAvatar;
            _accountLinker.OnUnlinkSuccess -= UpdateUserAvatar;

            AppController.GachaManager.GachaUpdated -= UpdateGachaStatus;
            AppController.AchievementsManager.AchievementsStatusUpdated -= AchievementsNotifiersUpdateHandler;

            PopcornManager.OnEventStarted -= OnPopcornEventStarted;
        }

        // ------------------------
        // ------ Notifications

        private void InitNotifiers()
        {
            foreach (var notifier in notifiers)
            {
                if (notifier != null)
                    notifier.Init(AppController);
            }
        }

        /// <summary>
        /// Forwards the notifier and count from AchievementsStatusUpdated unchanged to the centre.
        /// </summary>
        private void AchievementsNotifiersUpdateHandler(InGameNotificationCentre.Notifier notifier, int count)
        {
            AppController.InGameNotificationCentre.SetUpdatesCount(notifier, count);
        }

        private void OnGUI()
        {
            // Unity also reports the Android back button as KeyCode.Escape, so back is handled
            // here too.
            var e = Event.current;
            if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
            {
                // The game quits only if the exit popup invokes the callback, and the profile and
                // game are saved before quitting.
                AppController.PopupManager.ShowExitGamePopup(() =>
                {
                    AppController.AccountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
                    AppController.PlayerGameManager.Save();
                    Application.Quit();
                });

                // Use marks the event consumed, so later GUI code in this frame ignores it.
                e.Use();
            }
        }
    }
}
