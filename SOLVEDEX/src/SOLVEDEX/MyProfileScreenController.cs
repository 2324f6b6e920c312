/*
 * Builds the player's profile screen and runs its quote-pack modal and invite buttons. Init
 * creates the wallet bar and fills the name, quote, country, avatar, win and loss statistics,
 * unlock counts, rank and level progress, and the active character. It also subscribes to
 * account-link events, which OnDestroy removes. Refresh sizes the looping scroll from quotePacks,
 * so each QuotePackCellController can read its pack by index. Those cells build
 * QuoteCellController children, which call back into OnQuoteSelected and OnQuotePackPurchase. A
 * successful purchase RPC updates the local player game before Refresh redraws the cells, and the
 * WhatsApp and SMS invites wait on an asynchronously fetched invite link.
 */
using UnityEngine;

using System.Collections.Generic;
using TMPro;
using System.Linq;
using MinoVo.UI;
using SOLVEDEX.Rpc;
using MinoVo.Core;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using Minovo.Core.Extensions.Unity;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Menu;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX.Rpc.QuotePacks;
using UnityEngine.UI;
using MinoVo.Messaging;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using System;
using MinoVo.Social;
using MinoVo;

namespace SOLVEDEX
{
    /// <summary>
    /// The cell controllers find this screen with GetComponentInParent, then read its public
    /// quotePacks list and AppController property.
    /// </summary>
    public class MyProfileScreenController : ScreenControllerBase<ScreenParamsBase>
    {
        [SerializeField] private GameObject achievementsHolder;
        /// <summary>
        /// The modal holding the quote pack scroll is hidden at Init, shown by Refresh and hidden
        /// again by OnProfileClose.
        /// </summary>
        [SerializeField] private GameObject quotesModal;

        /// <summary>
        /// Init shows one pair of these buttons: the select pair when the active character is not
        /// upgradable, and the upgrade pair when it is.
        /// </summary>
        [SerializeField] private GameObject b_select;
        [SerializeField] private GameObject b_upgrade;
        [SerializeField] private GameObject b_selectHex;
        [SerializeField] private GameObject b_upgradeHex;

        [SerializeField] private TextMeshProUGUI charName;
        [SerializeField] private StarsPanel charStars;
        [SerializeField] private CharacterImage charImage;
        
        [SerializeField] private CountryPicture playerCountry;
        [SerializeField] private AvatarImage playerImage;
        [SerializeField] private TextMeshProUGUI playerName;
        [SerializeField] private TextMeshProUGUI playerQuote;
        [SerializeField] private TextMeshProUGUI userID;

        [SerializeField] private TextMeshProUGUI loses;
        [SerializeField] private TextMeshProUGUI wins;
        [SerializeField] private TextMeshProUGUI winrate;
        
        [SerializeField] private TextMeshProUGUI unlockedCharacters;
        [SerializeField] private TextMeshProUGUI unlockedCharactersAll;
        [SerializeField] private TextMeshProUGUI maxWinstreak;
        [SerializeField] private TextMeshProUGUI unlockedRooms;
        [SerializeField] private TextMeshProUGUI unlockedRoomsAll;
        [SerializeField] private TextMeshProUGUI challengesWon;
        
        [SerializeField] private TextMeshProUGUI currentRank;
        [SerializeField] private RankBadgeController badgeCurrent;
        [SerializeField] private RankBadgeController badgeNext;
        /// <summary>
        /// Shows the trophies gained within the current rank, followed by the span to the next rank
        /// unless the player is at the maximum rank.
        /// </summary>
        [SerializeField] private TextMeshProUGUI current_reuqiredTrophies;
        [SerializeField] private ProgressBar rankBar;
        [SerializeField] private TextMeshProUGUI currentLevelNum;
        [SerializeField] private TextMeshProUGUI currentLevel;
        [SerializeField] private TextMeshProUGUI nextLevel;
        [SerializeField] private TextMeshProUGUI current_reuqiredXP; 
        [SerializeField] private ProgressBar levelBar;
        [SerializeField] private Button _facebookInviteButton;
        [SerializeField] private Button _whatsUpInviteButton;
        [SerializeField] private Button _smsInviteButton;
        [SerializeField] public LoopHorizontalScrollRectSnap quotePacksScroll;

        private string _facebookId;
        private string _whatsappId;
        private string _instagramId;

        UIWalletController _topBar = null;

        /// <summary>
        /// Localization key for the invite text; MakeMessage and MakeEscapedMessage format it with
        /// the invite URL.
        /// </summary>
        private readonly string SOCIAL_INVITE_MESSAGE = "SOCIAL_INVITE_MESSAGE";

        private FacebookManager _facebookManager;
        private LocalUser _localUser;
        private ILocalizationManager _localizationManager;
        private AccountLinker _accountLinker;
        private MinoVo.Core.TimeManager _timeManager;

        /// <summary>
        /// Holds all quote packs of the player game, loaded in Init; the scroll cell index used by
        /// QuotePackCellController is an index into this list.
        /// </summary>
        public List<PBConfig.QuotePackConfig> quotePacks;

        /// <summary>
        /// Re-exposes base.AppController publicly so the cell controllers can reach the managers
        /// through the screen.
        /// </summary>
        public AppController AppController { get { return base.AppController; } }

        /// <summary>
        /// Wires the three invite buttons to their handlers when the component awakes.
        /// </summary>
        private void Awake()
        {
            _whatsUpInviteButton.ReplaceOnClick(OpenWhatsAppInvite);
            _smsInviteButton.ReplaceOnClick(OpenSMSInvite);
            _facebookInviteButton.ReplaceOnClick(FBButtonActivity);
        }

        protected override void Init()
        {
            // The wallet bar is created under the first Canvas that GetComponentInChildren finds
            // on this object or its children.
            _topBar = UIWalletController.Instantiate(GetComponentInChildren<Canvas>().transform);

            _topBar.Init(AppController);

            // Refresh and every pack cell index into this list, so it must be filled before the
            // modal can be opened.
            quotePacks = AppController.PlayerGameManager.GetPlayerGame().GetAllQuotePacks();
            quotesModal.SetActive(false);

            var profile = AppController.AccountManager.JKOProfile;

            var skinConfig = AppController.Config.GetFromDictionary<PBConfig.CharacterConfig>(profile.skin);
            playerImage.Setup(profile.avatar, skinConfig);
            playerCountry.RefreshForCountry(AppController.AccountManager.JKOProfile.country);
            playerName.text = AppController.AccountManager.LocalUser.FirstName;
            // The quote label changes only when the profile's quote id differs from the empty
            // string; otherwise it keeps its existing text.
            if (AppController.AccountManager.JKOProfile.quoteId != string.Empty)
            {
                playerQuote.text = AppController.LocalizationManager.getLocalizedText(AppController.AccountManager.JKOProfile.quoteId);
            }
            userID.text = MultiDevice.GetUserId();

            _facebookId = AppController.AccountManager.JKOProfile.facebookId;
            _whatsappId = AppController.AccountManager.JKOProfile.whatsappId;
            _instagramId = AppController.AccountManager.JKOProfile.instagramId;

            wins.text = AppController.AccountManager.JKOProfile.WinsTotal.ToString();
            loses.text = AppController.AccountManager.JKOProfile.LosesTotal.ToString();

            // totalPlays is a float, so the division is floating point and the cast truncates: 7
            // wins and 3 losses give 70, 2 of 3 gives 66, and zero games give 0 instead of a
            // division by zero.
            float totalPlays = AppController.AccountManager.JKOProfile.WinsTotal + AppController.AccountManager.JKOProfile.LosesTotal;
            float calculatedWinRate = totalPlays != 0 ? AppController.AccountManager.JKOProfile.WinsTotal / totalPlays : default(float);
            winrate.text = ((int)(calculatedWinRate * 100)).ToString();

            InitUnlocked();

            // The streak shown is the highest of the five mode counters; for example, counters 2,
            // 5, 0, 1 and 3 show 5.
            var winStreakCount = new[]{  AppController.PlayerGameManager.GetPlayerGame().PlayerValues.OneVsOneDeathMatchConsecutiveWins,
                                        AppController.PlayerGameManager.GetPlayerGame().PlayerValues.FourPlayersDeathMatchConsecutiveWins,
                                        AppController.PlayerGameManager.GetPlayerGame().PlayerValues.OneVsOneHotPotatoConsecutiveWins,
                                        AppController.PlayerGameManager.GetPlayerGame().PlayerValues.FourPlayersHotPotatoConsecutiveWins,
                                        AppController.PlayerGameManager.GetPlayerGame().PlayerValues.CTFConsecutiveWins}.Max();

            maxWinstreak.text = winStreakCount.ToString();


            unlockedRooms.text = AppController.PlayerGameManager.GetPlayerGame().GetOwnedThemesCount().ToString();
            unlockedRoomsAll.text = AppController.VisualThemeManager.ThemesInShopCount().ToString();
            challengesWon.text = AppController.LocalizationManager.getLocalizedText("COMING_SOON");

            _facebookManager = AppController.AccountManager.FacebookManager;
            _localizationManager = AppController.LocalizationManager;
            _timeManager = AppController.TimeManager;
            _accountLinker = AppController.AccountManager.AccountLinker;

            _accountLinker.OnLinkSuccess += OnLinkSuccessHandler;
            _accountLinker.OnLinkFailed += OnLinkFailHandler;



            // The next badge shows infinity at the maximum rank and the following rank otherwise.
            int maxRank = AppController.RankManager.GetMaxRankTitle().RankValue;
            int currentRank = AppController.AccountManager.JKOProfile.rank;
            int currentTrophies = AppController.AccountManager.JKOProfile.trophies;

            badgeCurrent.RefreshForRank(currentRank);
            if (currentRank == maxRank)
            {
                badgeNext.SetInfinity();
            }
            else
            {
                badgeNext.RefreshForRank(currentRank + 1);
            }

            var cur = AppController.RankManager.GetRankTitleConfigByRank(currentRank).TrophyCount;
            // At the maximum rank max is -1, so diffPos below becomes 0, the bar is full and only
            // currPos is printed.
            var max = currentRank == maxRank ? -1 : AppController.RankManager.GetRankTitleConfigByRank(currentRank + 1).TrophyCount;

            // Progress runs from the current rank's trophy threshold to the next one. With
            // thresholds 100 and 250 and 160 trophies, currPos is 60, diffPos is 150, the bar is
            // 0.4 and the text reads 60 / 150. Math.Max keeps both values at zero or above.
            var currPos = Math.Max(0, currentTrophies - cur);
            var diffPos = Math.Max(0, max - cur);

            rankBar.Percent = diffPos > 0 ? Mathf.Clamp01(1f * currPos / diffPos) : 1f;
            current_reuqiredTrophies.text = diffPos > 0 ? currPos.ToString() + " / " + diffPos.ToString() : currPos.ToString();

            this.currentRank.text = AppController.RankManager.GetLocalizedRankText(currentRank);

            // Level is truncated to an int for both level labels, and the next level label is that
            // value plus one.
            currentLevel.text = currentLevelNum.text = ((int)AppController.PlayerGameManager.GetPlayerGame().Level).ToString();
            nextLevel.text = ((int)AppController.PlayerGameManager.GetPlayerGame().Level + 1).ToString();
            current_reuqiredXP.text = AppController.PlayerGameManager.CurrentXP.ToString() + " / " + AppController.PlayerGameManager.NextLevelXP.ToString();
            // The XP fraction is clamped to 0..1; for example, 300 of 500 XP gives 0.6.
            levelBar.Percent = Mathf.Clamp01((float)AppController.PlayerGameManager.CurrentXP / (float)AppController.PlayerGameManager.NextLevelXP);

            Character character = AppController.CharactersManager.ActiveCharacter;
            charStars.Setup(character);

            charImage.Setup(character.Uid, CharacterPrefabType.UISkin, false);
            charName.text = character.LocalizedFullName;

            b_select.SetActive(!character.IsUpgradable);
            b_selectHex.SetActive(!character.IsUpgradable);
            b_upgrade.SetActive(character.IsUpgradable);
            b_upgradeHex.SetActive(character.IsUpgradable);
        }

        /// <summary>
        /// Shows owned characters plus one, capped at the number of character configs: 4 owned of
        /// 10 shows 5 / 10, while 10 owned still shows 10 / 10.
        /// </summary>
        private void InitUnlocked()
        {
            var char_players = AppController.PlayerGameManager.GetPlayerGame().GetOwnedCharactersCount();
            var char_bees = char_players + 1;
            var char_total = AppController.Config.Get<PBConfig.CharacterConfig>().Values.Count;

            if(char_bees > char_total)
            {
                char_bees = char_total;
            }
            unlockedCharacters.text = char_bees.ToString();
            unlockedCharactersAll.text = char_total.ToString();
        }

        public void OnNicknameEdit()
        {
            AppController.PopupManager.ShowProfilePopup();
        }

        /// <summary>
        /// Plays the select sound and opens the quote modal through Refresh.
        /// </summary>
        public void OnProfileEdit()
        {
            MainMenuContext.SendPlayMessage(MainMenuContext.SoundType.Select);
            Refresh();
        }

        /// <summary>
        /// Clears the old cells and sets totalCount to the pack count before preloading, so every
        /// created cell gets an index inside quotePacks. The scroll is then given a horizontal
        /// velocity of 155. Purchases and quote selections call this again, so the cells redraw
        /// their price, owned and picked states.
        /// </summary>
        private void Refresh()
        {
            quotesModal.SetActive(true);
            quotePacksScroll.ClearCells();
            quotePacksScroll.totalCount = quotePacks.Count;
            quotePacksScroll.PreloadCells();
            quotePacksScroll.velocity = new Vector2(155.0f, 0);
        }

        public void OnProfileClose()
        {
            quotesModal.SetActive(false);
        }

        /// <summary>
        /// Owned and free packs are rejected locally with a floating message and no server call.
        /// Otherwise PurchaseQuotesPackCommand is sent with the pack uid. A success response
        /// records the pack and refreshes, a failure response shows the not-enough-money popup for
        /// the pack price, and any other response changes nothing.
        /// </summary>
        public void OnQuotePackPurchase(PBConfig.QuotePackConfig cfg)
        {
            if (IsPackOwned(cfg.Uid))
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                SpawnFloatingTextLocalized("MY_PROFILE_SCREEN_PACK_ALREADY_OWNED", transform.GetChild(0));
                return;
            }

            if(cfg.PurchasePrice.IsFree())
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                SpawnFloatingTextLocalized("MY_PROFILE_SCREEN_PACK_IS_FREE", transform.GetChild(0));
                return;
            }

            RpcCommandManager.RpcCommands.Send<PurchaseQuotesPackCommand>(
                cfg.Uid).Then(response =>
            {
                if (response.IsSuccess())
                {
                    CharacterContext.SendPlayMessage(CharacterContext.SoundType.Buy);
                    // Adding the pack locally lets IsPackOwned and the redrawn cells treat it as
                    // owned without reloading the player game.
                    AppController.PlayerGameManager.GetPlayerGame().AddQuotePack(cfg.Uid);
                    SpawnFloatingTextLocalized("MY_PROFILE_SCREEN_PACK_PURCHASED", transform.GetChild(0));
                    Refresh();
                }
                else if (response.IsFailure())
                {
                    AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(cfg.PurchasePrice)));
                }
            }).Done();
        }

        /// <summary>
        /// A quote can be chosen only from an owned or free pack, the same rule the pack cell uses
        /// for the flag it passes to each quote cell.
        /// </summary>
        public void OnQuoteSelected(PBConfig.QuotePackConfig cfg, int idx)
        {
            if (IsPackOwned(cfg.Uid) || cfg.PurchasePrice.IsFree())
                StartCoroutine(PackSelectionProcess(cfg, idx));
            else
                SpawnFloatingTextLocalized("MY_PROFILE_SCREEN_PLEASE_BUY_THE_PACK", transform.GetChild(0));
        }

        /// <summary>
        /// Sets the profile quote id and label, asks the profile manager to update the profile,
        /// then refreshes so the picked marker moves. It never yields before yield break, so all of
        /// this completes inside the StartCoroutine call.
        /// </summary>
        System.Collections.IEnumerator PackSelectionProcess(PBConfig.QuotePackConfig cfg, int idx)
        {
            SpawnFloatingTextLocalized("MY_PROFILE_SCREEN_WINNING_PHRASE_SELECTED", transform.GetChild(0));
            AppController.AccountManager.JKOProfile.quoteId = cfg.Quotes[idx];
            playerQuote.text = AppController.LocalizationManager.getLocalizedText(cfg.Quotes[idx]);
            AppController.AccountManager.ProfileManager.UpdateLocalUserProfileIfNeeded();
            Refresh();
            yield break;
        }

        private bool IsPackOwned(string id)
        {
            return AppController.PlayerGameManager.GetPlayerGame().IsQuotePackGotByPlayer(id);
        }

        public void OnShowAllAchievements()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
        }

        public void GoToChampions()
        {
            AppController.ScreensManager.ShowScreen(new CharacterSelectionScreenParams());
        }

        public void GoToUpgrade()
        {
            AppController.ScreensManager.ShowScreen(new CharacterManagementScreenParams());
        }
    	
        /// <summary>
        /// Starts a Facebook login while the player is not logged in, and sends the friend invite
        /// once logged in.
        /// </summary>
        private void FBButtonActivity()
        {
            if (!_facebookManager.IsLoggedIn)
            {
                OnFacebookLoginButton();
            }
            else
            {
                OnFacebookInviteButton();
            }
        }

        /// <summary>
        /// The invite button stays disabled after Login until OnLinkSuccessHandler or
        /// OnLinkFailHandler receives a Facebook link result.
        /// </summary>
        private void OnFacebookLoginButton()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            _facebookManager.Login();
            _facebookInviteButton.interactable = false;
        }

        /// <summary>
        /// The invite carries the localized invite text, the localized game name and the current
        /// timestamp from the time manager.
        /// </summary>
        private void OnFacebookInviteButton()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            var inviteText = _localizationManager.getLocalizedText("INVITE_TEXT");
            var gameName = _localizationManager.getLocalizedText("GAME_NAME");
            var currentTimeStamp = _timeManager.CurrentTimeStamp();

            _facebookManager.InviteFacebookFriendsToGame(inviteText, gameName, currentTimeStamp);
        }

        /// <summary>
        /// An unavailable WhatsApp only shows a popup. Otherwise the button is disabled while the
        /// invite link is fetched with the current timestamp string. The callback re-enables the
        /// button and sends the escaped message only when the URL is non-empty.
        /// </summary>
        private void OpenWhatsAppInvite()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            if (!Whatsapp.instance.isAvailable)
            {
                AppController.PopupManager.ShowSingleButtonPopup(
                    "NOT_INSTALLED_TITLE",
                    "WHATSAPP_NOT_INSTALLED_DESC",
                    "BUTTON_OK"
                );
                return;
            }

            _whatsUpInviteButton.interactable = false;

            var timestamp = AppController.TimeManager.CurrentTimeStampString();

            AppController.BranchManager.GetInviteLink(timestamp, (url) =>
            {
                _whatsUpInviteButton.interactable = true;
                if (!string.IsNullOrEmpty(url))
                    Whatsapp.instance.sendMessage(MakeEscapedMessage(url));
            });
        }

        /// <summary>
        /// Follows the WhatsApp flow, except that an unavailable SMS only logs a warning and the
        /// message is sent unescaped.
        /// </summary>
        private void OpenSMSInvite()
        {
            if (!SMS.instance.isAvailable)
            {
                Debug.LogWarning("Sms is not available");
                return;
            }

            _smsInviteButton.interactable = false;

            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            var timestamp = AppController.TimeManager.CurrentTimeStampString();

            AppController.BranchManager.GetInviteLink(timestamp,
                (url) =>
                {
                    _smsInviteButton.interactable = true;
                    if(!string.IsNullOrEmpty(url))
                        SMS.instance.sendMessage(MakeMessage(url));
                });
        }

        /// <summary>
        /// Formats the localized invite message with the URL as its argument, then logs it.
        /// </summary>
        private string MakeMessage(string url)
        {
            var message = _localizationManager.getLocalizedTextWithArgs(SOCIAL_INVITE_MESSAGE, url);
            Debug.Log(message);
            return message;

        }

        /// <summary>
        /// Formats like MakeMessage, then percent-encodes the whole text with Uri.EscapeDataString,
        /// so spaces become %20 and a slash becomes %2F; both forms are logged.
        /// </summary>
        private string MakeEscapedMessage(string url)
        {
            var message = _localizationManager.getLocalizedTextWithArgs(SOCIAL_INVITE_MESSAGE, url);
            Debug.Log(message);
            message = Uri.EscapeDataString(message);
            Debug.Log(message);
            return message;
        }

        /// <summary>
        /// Ignores link results for other account types; for Facebook, success and failure alike
        /// re-enable the invite button that OnFacebookLoginButton disabled.
        /// </summary>
        private void OnLinkSuccessHandler(AccountType accountType)
        {
            if (accountType != AccountType.Facebook)
                return;

            _facebookInviteButton.interactable = true;
        }

        private void OnLinkFailHandler(AccountType accountType)
        {
            if (accountType != AccountType.Facebook)
                return;

            _facebookInviteButton.interactable = true;
        }

        /// <summary>
        /// Removes the handlers added in Init, so the account linker stops calling into this
        /// destroyed screen.
        /// </summary>
        private void OnDestroy()
        {
            _accountLinker.OnLinkSuccess -= OnLinkSuccessHandler;
            _accountLinker.OnLinkFailed -= OnLinkFailHandler;
        }

        /// <summary>
        /// Queues a popup that shows the localized text for the key in white at the given
        /// transform; callers pass the screen's first child.
        /// </summary>
        private void SpawnFloatingTextLocalized(string text, Transform t)
        {
            AppController.QueueMessage(new PopupMessage(new FloatingTextLocalized(text, Color.white, t)));
        }
    }
}
