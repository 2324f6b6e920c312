/*
 * Acts as the application's root MonoBehaviour: it builds the managers, wires them to each other,
 * and drives the app through startup, login, pause, resume and restart. Awake creates the services
 * that need no server data and sets up the static GameMessenger through InitSystems. Start creates
 * UserSettings and shows the loading screen. OnLoadingFinished then builds every system that
 * depends on the login's Config and player, and subscribes them to the messenger. Update advances
 * the time and timeline managers, OnApplicationPause saves state and schedules notifications, and
 * Restart tears the object down and reloads scene 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using MinoVo;
using MinoVo.Core;
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core.Ads;
using MinoVo.Social;
using MinoVo.Analytics;
using MinoVo.Ads;
using MinoVo.Gacha;
using SOLVEDEX;
using SOLVEDEX.AI;
using SOLVEDEX.Rankings;
using SOLVEDEX.Rankings.Commands;
using SOLVEDEX.Timeline;
using SOLVEDEX.PhotonExtensions;
using SOLVEDEX.PlayerGame;
using SOLVEDEX.PlayerGame.Commands;
using SOLVEDEX.Popup;
using SOLVEDEX.Ads;
using SOLVEDEX.CharacterSystem;
using SOLVEDEX.Wallet;
using Minovo.Core.Systems.Ticksystem;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;
using Minovo.Core.Systems.Gamemessenger;
using Minovo.Core.Utility;
using SOLVEDEX.Permissions;
using PBConfig;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Assets.GameAssets.Scripts.Context.Audio;

namespace SOLVEDEX
{
    /// <summary>
    /// The main high-level knower and handler of almost everything.
    /// </summary>
    public class AppController : MonoBehaviour, IAppController, ICoroutineExecutor
    {
        private AppSettings _appSettings;

        public AppSettings AppSettings
        {
            get
            {
                // Loaded lazily from Resources under "appSettings" on first access and cached, so
                // later reads skip the load unless the asset came back null.
                if (_appSettings == null)
                {
                    _appSettings = Resources.Load<AppSettings>("appSettings");
                }
                return _appSettings;
            }
        }

        private Coroutine _coroutine;

        /// <summary>
        /// Invoked once through SafeInvoke near the end of OnLoadingFinished; Awake adds
        /// AchievementsManager.OnLoadComplete to it, so handlers must be added before loading
        /// finishes or they never fire.
        /// </summary>
        public System.Action OnAppLoadedAndInited;

        // ICoroutineExecutor
        public ICoroutineExecutor DefaultCoroutineExecutor
        {
            get { return this; }
        }

        /// <returns>A reference to the current <see cref="UserSettings"/>.</returns>
        public UserSettings UserSettings { get; private set; }
        public LoadBalancingClientFactory PhotonClientFactory { get; private set; }
        public LeaderboardsManager LeaderboardsManager { get; private set; }

        [SerializeField] private PopupManager _popupManager;

        /// <summary>
        /// Limit on the time spent in the background, compared against the difference of two
        /// Util.UnixUTCTimestamp readings: 5 * 60 = 300. A resume at or past it forces Restart.
        /// </summary>
        private const double MAX_SLEPT_TIME = 5 * 60;
        public ILocalizationManager LocalizationManager { get; private set; }
        public ScreensManager ScreensManager { get; private set; }
        public AccountManager<JKOProfile> AccountManager { get; private set; }
        public INotificationManager _notificationManager;
        public PlayerComEventsManager PlayerComEventsManager { get; private set; }
        public SocialContactsManager SocialContactsManager { get; private set; }
        private AssetDownloadManager _assetDownloadManager;
        public PlayerGameManager PlayerGameManager { get; private set; }
        public NetGameManager NetGameManager { get; private set; }
        public IConfig Config { get; private set; }
        public LevelManager LevelManager { get; private set; }
        public AiManager AIManager { get; private set; }
        public GachaManager GachaManager { get; private set; }
        public GachaPrizeManager GachaPrizeManager { get; private set; }
        public RankManager RankManager { get; private set; }
        public IRPCService RpcService { get; private set; }
        public ArenaManager ArenaManager { get; private set; }
        public ArenaRoomManager ArenaRoomManager { get; private set; }
        public VisualThemeManager VisualThemeManager { get; private set; }
        public IapManager IAPManager { get; private set; }
        public NameGen NameGen { get; private set; }
        public SocialRewardsManager SocialRewardsManager { get; private set; }
        public TimeManager TimeManager { get; private set; }
        public TimelineProcessManager TimelineProcessManager { get; private set; }
        public BranchManager BranchManager { get; private set; }
        public PopcornManager PopcornManager { get; private set; }
        public InGameNotificationCentre InGameNotificationCentre { get; private set; }
        public CharactersManager CharactersManager { get; private set; }
        public PromotionManager PromotionManager { get; private set; }
        public PromotionButtonManager PromotionButtonManager { get; private set; }
        public LuaManager LuaManager { get; private set; }

        public AchievementsManager AchievementsManager { get; private set; }
        public IAsyncCommandManger AsyncCommandManager { get; private set; }
        private GameUpdateElevator _tryUpdateOnce;

        public AsyncCommandGenerator AsyncCommandGenerator { get; private set; }
        public ICommandFactory CommandFactory { get; private set; }

        public ProfanityProvider ProfanityProvider { get; private set; }

        /// <summary>
        /// Returned straight from the serialized field, so it is valid from Awake onward as long as
        /// it is assigned in the scene.
        /// </summary>
        public PopupManager PopupManager
        {
            get
            {
                return _popupManager;
            }
        }
        private BestRegionSelector _bestRegionSelector;
        private SpeechBubbleController _speechBubble;

        public SpeechBubbleController SpeechBubble
        {
            get
            {
                // Created on first access and cached, so the controller is built only when
                // something first asks for it.
                if (_speechBubble == null)
                {
                    _speechBubble = SpeechBubbleController.Create(this);
                }
                return _speechBubble;
            }
        }

        public ShopManager ShopManager { get; private set; }
        public AndroidPermissionsManager AndroidPermissionsManager { get; private set; }
        private bool _tokenSent;

        public IAdsManager AdsManager { get; private set; }

        public Mit_McServices.CompanyInfo.CompanyInfoManager CompanyInfoManager { get; private set; }
        public NorronorNewsFeed NorronorNewsFeed { get; private set; }
        public NorronorGameRate NorronorGameRate { get; private set; }

        [LuaName("IsLinkedWithFacebook")]
        public bool IsLinkedWithFacebook()
        {
            // Depends on AccountManager, which Awake creates and Start initializes; calling this
            // earlier would find no local user.
            return AccountManager.LocalUser.IsLinkedWith(AccountType.Facebook);
        }

        [LuaName("ShowPopupProfile")]
        public void ShortCutToProfilePopup()
        {
            // The check keeps a second profile screen from being shown while the profile screen is
            // already current.
            if (!ScreensManager.GetCurrentScreenType().Equals(ScreenType.MyProfileScreen))
            {
                ScreensManager.ShowScreen(new MyProfileScreenParams());
            }
        }

        [LuaName("ShowPopupInApp")]
        public void ShortCutToAnAppPopup()
        {
            PopupManager.ShowIAPPopup(CurrencyTypes.Premium, null);
        }

        [LuaName("ShowPopupSettings")]
        public void ShortCutToSettingsPopup()
        {
            PopupManager.ShowSettingsPopup();
        }

        /// <summary>
        /// Reports only this GameObject's own active flag, not whether its parents are active.
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return gameObject.activeSelf;
            }
        }

        #region Unity Methods

        void Awake()
        {
            // Disable unneeded dissipations
            QualitySettings.vSyncCount = 0;
            Application.targetFrameRate = 60;

            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            Screen.orientation = ScreenOrientation.LandscapeLeft;

            // must e called from the main thread before any others
            UnityThreadHelper.EnsureHelper();
            _tryUpdateOnce = new GameUpdateElevator(this);

            ProfanityProvider = new ProfanityProvider(this);
            PromotionManager = new PromotionManager(this);

            PromotionButtonManager = new PromotionButtonManager(this);
            AchievementsManager = new AchievementsManager(this);
            // Ties achievements to the end of OnLoadingFinished, which is when player data exists.
            OnAppLoadedAndInited += AchievementsManager.OnLoadComplete;

            ScreensManager = GetComponent<ScreensManager>();
            ScreensManager.Init(this);

            PlatformUtil.Initialize();

            // The static server URL is set before the RPCService component is added and before
            // PlayerComEventsManager and NotificationManager receive it.
            RPCService.SetServerURL(GameSettings.RPCServerURL);

            RpcService = gameObject.AddComponent<RPCService>();

            AccountManager = new AccountManager<JKOProfile>();

            PlayerComEventsManager = new PlayerComEventsManager(RpcService);
            // Each PlayerComEventType gets its own handler, and every handler gets this controller
            // so it can reach screens and popups.
            PlayerComEventsManager.AddEventHandler(PlayerComEventType.FriendshipAccepted, new FriendshipAcceptedEventHandler(this));
            PlayerComEventsManager.AddEventHandler(PlayerComEventType.MatchInvitation, new MatchInvitationEventHandler(this));
            PlayerComEventsManager.AddEventHandler(PlayerComEventType.Gift, new GiftEventHandler(this));

            NetGameManager = new NetGameManager();

            TimeManager = new TimeManager();

            RankManager = new RankManager();

            LocalizationManager = new LocalizationManager();

            _notificationManager = new NotificationManager(RpcService);
            _popupManager.Init(this);

            // Only on a real Android device; in the editor and on other platforms
            // AndroidPermissionsManager stays null, so callers must check for null.
            if (!AppDefinesConverter.UnityEditor && AppDefinesConverter.UnityAndroid)
            {
                AndroidPermissionsManager = new AndroidPermissionsManager(this.PopupManager);
            }

            _assetDownloadManager = GetComponent<AssetDownloadManager>();
            // Shares the scene's download manager with the global RemoteAssetLoader, which must
            // happen before anything requests remote assets.
            RemoteAssetLoader.Instance.SetAssetDownloadManager(_assetDownloadManager);
            LeaderboardsManager = new LeaderboardsManager(this);
            PlayerGameManager = gameObject.AddComponent<PlayerGameManager>();
            PopcornManager = new PopcornManager();

            if (AppDefinesConverter.UnityIos)
            {
                // Together with Update, this makes the iOS device token get sent once: Update
                // polls until a token arrives and then sets this flag.
                _tokenSent = false;
            }
            Analytics.AddService(gameObject.AddComponent<NorronorAnalyticsWrapper>());
            Analytics.Initialize(this);
            AdjustWrapper.StartAdjust();
            // Each of the three services reuses its existing Instance if one is present, and
            // otherwise is added as a component of this new GameObject.
            GameObject go = new GameObject("MinicliSDK");
            NorronorNewsFeed = NorronorNewsFeed.Instance ?? go.AddComponent<NorronorNewsFeed>();
            NorronorGameRate = NorronorGameRate.Instance ?? go.AddComponent<NorronorGameRate>();
            CompanyInfoManager = Mit_McServices.CompanyInfo.CompanyInfoManager.Instance ?? go.AddComponent<Mit_McServices.CompanyInfo.CompanyInfoManager>();

            AdsManager = new AdsManager();
            // Real ad wrapper only on iOS or Android devices; the editor and other platforms get
            // FakeAdsService, so ad flows can run without a network.
            if ((AppDefinesConverter.UnityIos || AppDefinesConverter.UnityAndroid) && !AppDefinesConverter.UnityEditor)
            {
                var adsService = new NorronorAdsWrapper();
                AdsManager.AddService(adsService);
            }
            else
            {
                var adsService = new SOLVEDEX.Ads.FakeAdsService();
                AdsManager.AddService(adsService);
            }

            // Must run after TimeManager, RankManager, PlayerGameManager, PopcornManager and
            // _popupManager exist, because InitSystems subscribes each of them to the messenger.
            InitSystems();

            // The debug reporter is created only in SolvedexDebug builds.
            if (AppDefinesConverter.SolvedexDebug)
            {
                InitDebug();
            }
            LevelProcessContext.SetController(this);

            AdsManager.AddListener(new DefaultAdsListener(this));
        }

        void Start()
        {
            // UserSettings comes into being only here, so code that runs in Awake must not read
            // it; ScheduleNotifications checks it for null for that reason.
            UserSettings = new UserSettings();

            AccountManager.Init(this);

            // Volume changes are queued rather than triggered, so the audio manager applies them
            // when the messenger next ticks.
            QueueMessage(new AudioManagerMessage(new SetVolumeMusicBySliderValue(UserSettings.MusicVolume)));
            QueueMessage(new AudioManagerMessage(new SetVolumeSfxBySliderValue(UserSettings.SFXVolume)));

            _popupManager.GetComponent<PopupEventsHandler>().PreLoadingSubscribe(this);

            // Triggered immediately, unlike the queued volume messages, so all sounds stop before
            // the loading screen appears.
            StopAudioAll();

            LoadingScreenParams shareContext = new LoadingScreenParams();

            ScreensManager.ShowScreen(shareContext);
        }
        #endregion



        /// <summary>
        /// Builds the logged-in state in dependency order: the Config and player come first, then
        /// the managers that read them, then Lua (before any predicate is evaluated), then
        /// networking, commands and message subscriptions. OnAppLoadedAndInited fires near the end.
        /// </summary>
        public void OnLoadingFinished(LoginInfo loginInfo)
        {
            PlayerGameImpl player;

            player = new PlayerGameImpl(this, loginInfo);
            player.InstallDate = loginInfo.InstallDate;

            // Assigned before any manager below is built, since almost all of them read Config.
            this.Config = loginInfo.Config;
            if (AppDefinesConverter.ConfigCheck)
            {
                (this.Config as Config).CheckForIntegrity();
            }
            TimeManager.InstallDate = loginInfo.InstallDate;
            TimeManager.LastServerTimeStamp = loginInfo.ServerTime;

            player.OnLogin();
            PlayerGameManager.Init(RpcService, player, this);

            InGameNotificationCentre = new InGameNotificationCentre(this);

            TimelineProcessManager = new TimelineProcessManager(this);
            LuaManager = new LuaManager(this);
            // Binding must come before the ads predicate and PopcornManager.Init, both of which
            // use LuaManager.
            LuaManager.BindGlobal();

            // A seed below 1 counts as unset and is replaced with a random one, which is then
            // stored on the player so later sessions use the same roulette sequence.
            if (player.Gacha.RouletteRandomSeed < 1)
            {
                player.Gacha.RouletteRandomSeed = new System.Random().Next();
            }
            MersenneRandom rand = new MersenneRandom(player.Gacha.RouletteRandomSeed);

            // GachaManager and GachaPrizeManager share one MersenneRandom, so draws made by either
            // one move both along the same sequence.
            GachaManager = new GachaManager(this, TimeManager, Config, player, rand);
            GachaPrizeManager = new GachaPrizeManager(this.TimeManager, this.Config, player, rand);
            ArenaManager = new ArenaManager(this.Config, player, this.TimeManager);
            ArenaRoomManager = new ArenaRoomManager(this.Config);
            VisualThemeManager = new VisualThemeManager(this.Config);

            IAPManager = new IapManager(Config, player, RpcService);

            LevelManager = new LevelManager(this);
            AIManager = new AiManager(Config.Get<BotsConfig>());
            NameGen = new NameGen();

            SocialRewardsManager = new SocialRewardsManager(this, this.Config);
            _popupManager.GetComponent<PopupEventsHandler>().PostLoadingSubscribe(this);

            ((LocalizationManager)LocalizationManager).Init(this, this.Config);

            ShopManager = new ShopManager(this, this.Config);

            _notificationManager.RequestNotificationsAuthorization("TokenCallback");

            // this methods depends on the Remote config

            AdsConfig item = Config.GetFromDictionary<AdsConfig>("default");
            // Ads can only be switched on here, never off. The check groups as (config present AND
            // TotalIAPPrice <= 0 AND predicate empty or true) OR FirstEventStarted. For example, a
            // player with purchases of 4.99 stays without ads until a popcorn first event starts,
            // which enables ads regardless of purchases.
            if (!player.AdsEnabled)
            {
                if (item != null && player.TotalIAPPrice <= 0 && (string.IsNullOrEmpty(item.Predicate) || LuaManager.CachedEvaluateExpression(item.Predicate)) || player.Popcorn.FirstEventStarted)
                {
                    player.AdsEnabled = true;
                }
            }

            PopcornManager.Init(Config, player, TimeManager, LuaManager, _notificationManager, LocalizationManager);
            BadgeHelper.LoadBadges(Config.GetFromDictionary<RankSystemConfig>("default"));

            QuoteHelper.LoadQuotes(LocalizationManager);

            var objectsConfig = Config.Get<ObjectsConfig>() as IDictionary;

            // The cast to IDictionary yields null when the objects config is not a dictionary, in
            // which case its values are not initialized.
            if (objectsConfig != null)
            {
                var configInitializer = new ConfigInitializer();
                configInitializer.InitObjectsConfigValues(objectsConfig);
            }
            _assetDownloadManager.StartDowloadProcess();

            PhotonClientFactory = new LoadBalancingClientFactory();
            bool idSucceed = PhotonClientFactory.IdentifyDefaultClientType();

            // Region choice: outside China, a BestRegionSelector measures regions and reports back
            // through OnBestRegionSelected. The China client type gets the cn region set directly.
            // If the client type can't be identified, NetRegion is left untouched.
            if (idSucceed)
            {
                if (PhotonClientFactory.DefaultClientType != SOLVEDEX.PhotonExtensions.ClientType.China)
                {
                    _bestRegionSelector = gameObject.AddComponent<BestRegionSelector>();
                    _bestRegionSelector.Init(PhotonClientFactory);
                    _bestRegionSelector.OnBestRegionSelected += OnBestRegionSelected;
                }
                else
                {
                    UserSettings.NetRegion = NetRegionHelper.GetNetRegion(CloudRegionCode.cn.ToString());
                }
            }

            var profile = loginInfo.Profile;

            UnityEngine.Debug.Log("NetLogic ConfigHash: " + NetLogic.GetConfigHash(Config));
            RankManager.Init(this, "default");

            SocialContactsManager = new SocialContactsManager(this);

            CommandFactory = new CommandFactory();

            // Both command components are looked up on this GameObject rather than created, so the
            // scene must already contain them.
            AsyncCommandManager = GetComponent<AsyncCommandManager>();
            AsyncCommandManager.Init(this);

            AsyncCommandGenerator = GetComponent<AsyncCommandGenerator>();
            AsyncCommandGenerator.Init(this);

            BranchManager = new BranchManager(this);
            CharactersManager = new CharactersManager(this);

            NetGameManager.Init(this);

            PlayerComEventsManager.GetAllEvents();

            //Section for OneSignal notifications
            OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", null)
                     .HandleNotificationOpened(HandleNotificationOpened)
                     .EndInit();

            // The lambda does nothing, so the IDs OneSignal reports are not used.
            OneSignal.IdsAvailable((userId, userToken) =>
            {
            });
            OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

            UIHelper.Init(this);

            // Runs the update check as a coroutine; see TryUpdateOnce.
            StartCoroutine(TryUpdateOnce());

            AccountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
            OnAppLoadedAndInited.SafeInvoke();

            // The player, its wallet, the timeline, the characters and both gacha managers are
            // subscribed only now, because they do not exist before login.
            Subscribe<PlayerGameMessage>(player);

            Subscribe<WalletMessage>(player.Wallet);
            Subscribe<TimelineMessage>(TimelineProcessManager);
            Subscribe<CharacterManagerMessage>(this.CharactersManager);

            Subscribe<GachaMessage>(this.GachaManager);
            Subscribe<GachaPrizeMessage>(this.GachaPrizeManager);

            AdsManager.Initialize(this);
            MinoVo.Core.Analytics.SetUserId(MultiDevice.GetUserId());

            this.GachaManager.Init();


            MinoVo.Core.Analytics.LogClientInit(MultiDevice.GetUserId(), 1, _notificationManager.GetNotificationToken(), profile.facebookId, profile.facebookId, profile.googleId, profile.googleId);
        }

        /// <summary>
        /// Returning players (SessionNumber above 1) go to the main screen. The first session goes
        /// to the tutorial. For returning players, a profile skin missing from config is replaced
        /// by the default character before the screen is shown.
        /// </summary>
        public void Play()
        {
            if (PlayerGameManager.GetPlayerGame().SessionNumber > 1)
            {
                var item = this.Config.GetFromDictionary<CharacterConfig>(AccountManager.JKOProfile.skin);

                // For any reason, the skin with the given Key was not found and the jack skin is loaded as a "backup" skin
                if (item == null)
                {
                    Debug.LogErrorFormat("Skin {0} was not found in config, jack skin is set", AccountManager.JKOProfile.skin);
                    AccountManager.JKOProfile.skin = CharacterKeyConstants.DefaultCharacterUid;
                }

                MainScreenParams shareContext = new MainScreenParams();
                this.ScreensManager.ShowScreen(shareContext);
            }
            else
            {
                TutorialGameScreenParams shareContext = new TutorialGameScreenParams();
                this.ScreensManager.ShowScreen(shareContext);
            }
        }

        private static void HandleNotificationOpened(OSNotificationOpenedResult result)
        {
        }

        /// <summary>
        /// When Photon sets the best region, then assign it to the UserSettings and destroy the <see cref="BestRegionSelector"/>.
        /// </summary>
        /// <param name="region"></param>
        private void OnBestRegionSelected(CloudRegionCode region)
        {
            UserSettings.NetRegion = NetRegionHelper.GetNetRegion(region.ToString());
            if (_bestRegionSelector != null)
            {
                Destroy(_bestRegionSelector);
            }
        }

        private IEnumerator TryUpdateOnce()
        {
            // Ends at once if there is no elevator or Evaluate says no update is needed. Otherwise
            // it waits one second and then shows the dialog; the callback clears the field, so
            // later runs end at the first check.
            if (_tryUpdateOnce == null || !_tryUpdateOnce.Evaluate())
            {
                yield break;
            }

            yield return new WaitForSeconds(1);

            // show popup dialog
            _tryUpdateOnce.ShowUpdateDialog(() =>
            {
                _tryUpdateOnce = null;
            });
        }

        /// <summary>
        /// For each listed day, it first removes any pending notification with the same key and
        /// then schedules a new one, so rescheduling on every pause never stacks duplicates. For d
        /// = 3, the key is "DAILY_D3" and the delay is 3 * 24 * 60 * 60 = 259200 seconds.
        /// </summary>
        private void ScheduleDailyNotifications()
        {
            int[] days = { 1, 3, 7, 14, 21, 30, 45, 60, 75, 90 };

            foreach (int d in days)
            {
                string t = LocalizationManager.getLocalizedText(string.Format("NOTIFICATION_DAILY_TITLE_D{0}", d));
                string m = LocalizationManager.getLocalizedText(string.Format("NOTIFICATION_DAILY_MESSAGE_D{0}", d));
                string k = string.Format("DAILY_D{0}", d);
                _notificationManager.RemovePendingNotification(k);
                _notificationManager.ScheduleNotification(k, t, m, d * 24 * 60 * 60);
            }
        }

        private void ScheduleWeeklyNotifications()
        {
            DateTime date = DateTime.Now;
            // Days until Saturday, with 0 (today is Saturday) pushed to 7 so it always lands on a
            // future Saturday. Wednesday gives 6 - 3 = 3, Sunday gives 6.
            int countDown = (int)DayOfWeek.Saturday - (int)date.DayOfWeek;
            if (countDown <= 0)
            {
                countDown += 7;
            }

            // The target is 10:00:00 local time on that Saturday, and the delay is measured from
            // the current time. For example, Wednesday at 15:30 gives 2 days and 18.5 hours, which
            // is 239400 seconds.
            DateTime now = new DateTime(date.Year, date.Month, date.Day, 10, 00, 00);
            DateTime future = now.AddDays(countDown);
            TimeSpan diff = future - date;

            string t = LocalizationManager.getLocalizedText("NOTIFICATION_WEEKLY_TITLE");
            string m = LocalizationManager.getLocalizedText("NOTIFICATION_WEEKLY_MESSAGE");
            string k = "WEEKLY_SATURDAY";
            _notificationManager.RemovePendingNotification(k);
            _notificationManager.ScheduleNotification(k, t, m, (int)diff.TotalSeconds);
        }

        public void Restart()
        {
            // Coroutines are stopped first so nothing runs against the managers while they shut
            // down. The GameObject is then destroyed and scene 0 reloaded, which builds a fresh
            // controller whose Awake replaces the static messenger.
            StopAllCoroutines();

			PlayerGameManager.RestartApp();

            Analytics.Restart();

            Destroy(gameObject);
            UnityEngine.SceneManagement.SceneManager.LoadScene(0);
        }

        #region Unity Methods

        void Update()
        {
            // Polls every frame on iOS until the native token appears, then sends it once.
            // BitConverter gives "1A-2B" for bytes 0x1A, 0x2B, and removing the dashes turns that
            // into "1A2B".
            if (AppDefinesConverter.UnityIos && !_tokenSent)
            {
                byte[] token = MinoVo.Core.Resolvers.IOSResolver.GetDeviceToken();
                if (token != null)
                {
                    String stringToken = BitConverter.ToString(token).Replace("-", string.Empty);
                    _tokenSent = true;
                    _notificationManager.SetNotificationToken(stringToken);
                }
            }
            if (TimeManager != null)
            {
                // Uses unscaled delta time, so changes to Time.timeScale do not skew the app
                // clock.
                TimeManager.Update(Time.unscaledDeltaTime);
            }

            // The timeline manager is null until OnLoadingFinished, so it doesn't tick during
            // loading.
            if (TimelineProcessManager != null)
            {
                TimelineProcessManager.Update();
            }

        }
        #endregion

        /// <summary>
        /// Called only when the app goes into the background. Each category is gated by its own
        /// user setting, and nothing is scheduled if Start has not yet created UserSettings.
        /// GachaManager is null before login, so gacha notifications are skipped until then.
        /// </summary>
        private void ScheduleNotifications()
        {
            if (UserSettings != null)
            {
                if (UserSettings.OtherNotifications)
                {
                    ScheduleDailyNotifications();
                }
                if (UserSettings.RankChangeNotifications)
                {
                    ScheduleWeeklyNotifications();
                }
                if (GachaManager != null && UserSettings.GachaNotifications)
                {
                    GachaManager.ScheduleGachaFreeRollNotifications();
                }
                if (PopcornManager != null && UserSettings.PopcornNotifications)
                {
                    PopcornManager.SchedulePopcornNotifications();
                }
            }
        }

        /// <summary>
        /// Set when the field is initialized, so a resume with no recorded pause measures from when
        /// this controller was created.
        /// </summary>
        private double _pauseStartTime = Util.UnixUTCTimestamp();
        private void OnApplicationPause(bool pause)
        {
            // Going to the background records the time, saves player state without the flag that
            // Save takes, stops async commands, and schedules local notifications.
            if (pause)
            {
                _pauseStartTime = Util.UnixUTCTimestamp();

                if (this.PlayerGameManager != null)
                {
                    this.PlayerGameManager.SendAppToBackground();
                    this.PlayerGameManager.Save(false);
                }

                if (AsyncCommandManager != null)
                {
                    AsyncCommandManager.Stop();
                }

                ScheduleNotifications();
            }
            else
            {
                double timestamp = Util.UnixUTCTimestamp();
                var sleptTime = timestamp - _pauseStartTime;
                // A negative gap means the clock went backwards, and a gap of 300 or more is too
                // long; either case restarts the app instead of resuming.
                bool isNotAbleToSleep = sleptTime < 0;
                bool isTooSlept = sleptTime >= MAX_SLEPT_TIME;

                if (isNotAbleToSleep || isTooSlept)
                {
                    Restart();
                    return;
                }

                if (this.PlayerGameManager != null)
                {
                    // Async commands resume only in the callback, after the player game has
                    // finished resuming. If PlayerGameManager is null, they stay stopped.
                    this.PlayerGameManager.ResumeAppFromBackground(() =>
                    {
                        if (AsyncCommandManager != null)
                        {
                            AsyncCommandManager.Resume();
                        }
                    });
                }
            }
        }

        void InitSystems()
        {
            // The messenger is registered as a tickable on the main tick system. It is static, so
            // the static TriggerMessage, QueueMessage and Subscribe helpers work once this has
            // run.
            _tickSystemMain = new UpdateTickSystem();
            _messenger = AddTickable<GameMessenger>(new GameMessenger(), _tickSystemMain);

            // RPC commands get the messenger right after it is created, so they can use it before
            // any subscriber is added.
            RpcCommands.Initialize(this, _messenger, RpcService, TimeManager);

            Subscribe<AudioManagerMessage>(AudioManager.Create());
            Subscribe<TimeManagerMessage>(TimeManager);
            Subscribe<PopupMessage>(_popupManager);
            Subscribe<PlayerGameManagerMessage>(PlayerGameManager);
            Subscribe<ScreensManagerMessage>(ScreensManager);
            Subscribe<RankManagerMessage>(RankManager);
            Subscribe<MinoVo.Core.Popcorn.PopcornMessage>(PopcornManager);
        }

        /// <summary>
        /// Adds the tickable to the system and returns it cast to T; if it is not a T, the result
        /// is null even though it was still added.
        /// </summary>
        static T AddTickable<T>(ITickable tickable, ITickSystem tickSystem) where T : class, ITickable
        {
            tickSystem.Add(tickable);
            return tickable as T;
        }

        /// <summary>
        /// Delivered right away, unlike QueueMessage. Both need InitSystems to have run, because
        /// _messenger is null until then.
        /// </summary>
        public static void TriggerMessage(IGameMessage message)
        {
            _messenger.TriggerMessage(message);
        }

        public static void QueueMessage(IGameMessage message)
        {
            _messenger.QueueMessage(message);
        }

        /// <summary>
        /// The returned IDisposable comes from the messenger; none of the Subscribe calls in this
        /// class keep it.
        /// </summary>
        public static IDisposable Subscribe(IGameMessageListener listener, Type messageType)
        {
            return _messenger.Subscribe(listener, messageType);
        }

        public static IDisposable Subscribe<T>(IGameMessageListener listener) where T : IGameMessage
        {
            return _messenger.Subscribe<T>(listener);
        }

        /// <summary>
        /// With removeMusic false, the RemoveAllSounds command gets false; passing true hands it
        /// the flag so it can also drop music.
        /// </summary>
        public static void StopAudioAll(bool removeMusic = false)
        {
            TriggerMessage(new AudioManagerMessage(new RemoveAllSounds(removeMusic)));
        }

        /// <summary>
        /// Static, so it is shared across controllers and survives Restart until the next Awake
        /// overwrites it.
        /// </summary>
        private static GameMessenger _messenger;
        private ITickSystem _tickSystemMain;

        #region debug

        private const string ReporterPrefabPath = "Debug/Reporter/Reporter";

        /// <summary>
        /// Static and kept with DontDestroyOnLoad, so it survives Restart's scene reload, and the
        /// null check stops a second reporter from being created.
        /// </summary>
        private static GameObject _reporter;

        private static void InitDebug()
        {
            InitReporter();
        }

        private static void InitReporter()
        {
            if (_reporter != null)
            {
                return;
            }

            _reporter = Instantiate(ResourceLoader.LoadGameObject(ReporterPrefabPath));
            // Removes Unity's "(Clone)" suffix so the instance keeps the prefab's name.
            _reporter.name = _reporter.name.Replace("(Clone)", string.Empty);

            DontDestroyOnLoad(_reporter);
        }

        #endregion

        /// <summary>
        /// The explicit ICoroutineExecutor members forward to this MonoBehaviour's own coroutine
        /// methods, so coroutines started through DefaultCoroutineExecutor stop when this object is
        /// destroyed or when StopAllCoroutines runs.
        /// </summary>
        Coroutine ICoroutineExecutor.StartCoroutine(IEnumerator body)
        {
            return StartCoroutine(body);
        }

        void ICoroutineExecutor.StopCoroutine(Coroutine coroutine)
        {
            StopCoroutine(coroutine);
        }
    }
}
