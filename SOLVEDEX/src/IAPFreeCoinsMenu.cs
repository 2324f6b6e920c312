/*
 * Drives the free-currency tab of the store. Each button sends the player to another screen or
 * popup, opens an external page, or shows a floating "coming soon" or "completed" text. Init must
 * run first: it caches managers from the AppController, wires the button clicks and subscribes to
 * account-link events, and OnDestroy removes that subscription. RefreshCheckMarks works out
 * whether the login, like and invite offers are done from the Facebook login state, a PlayerPrefs
 * flag and the social rewards set, then shows check marks and fades the matching
 * CustomizableButton. Clicking a finished offer only shows the "COMPLETED" text.
 */
using System;
using SOLVEDEX;
using Minovo.Core.Extensions.Unity;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using MinoVo;
using MinoVo.Social;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public class IAPFreeCoinsMenu : MonoBehaviour
{
    [SerializeField] private Button _watchAnAdButton;
    [SerializeField] private Button _logInButton;
    [SerializeField] private Button _tapJoyOfferGemsWallButton;
    [SerializeField] private Button _tapJoyOfferCoinsWallButton;
    [SerializeField] private Button _invite;
    [SerializeField] private Button _like;
    [SerializeField] private Image _loginCheckMark;
    [SerializeField] private Image _likeCheckMark;
    [SerializeField] private Image _inviteCheckMark;
    [SerializeField] private CustomizableButton _loginButtonImages;
    [SerializeField] private CustomizableButton _likeButtonImages;
    [SerializeField] private CustomizableButton _inviteButtonImages;

    private AppController _appController;
    private ILocalizationManager _localizationManager;
    private FacebookManager _facebookManager;
    private MinoVo.Core.TimeManager _timeManager;
    private LocalUser _localUser;
    private AccountLinker _accountLinker;
    
    /// <summary>
    /// True only when the Facebook session is active and the local user is also linked to Facebook;
    /// either one alone counts as not logged in.
    /// </summary>
    private bool _isLoginedToFacebook => _facebookManager.IsLoggedIn && _localUser.IsLinkedWith(AccountType.Facebook);
    private bool _liked;
    private bool _invited;
    
    /// <summary>
    /// PlayerPrefs key whose int value 1 marks the like offer as done; a missing key reads as 0, so
    /// it counts as not liked.
    /// </summary>
    private readonly string PRESSED_LIKE_KEY = "userPressedLike";
    
    /// <summary>
    /// Must run before Show or any click, since every handler reads the managers cached here.
    /// </summary>
    public void Init(AppController appController)
    {
        _appController = appController;
        _localizationManager = _appController.LocalizationManager;
        _facebookManager = _appController.AccountManager.FacebookManager;
        _timeManager = _appController.TimeManager;
        _localUser = _appController.AccountManager.LocalUser;
        _accountLinker = _appController.AccountManager.AccountLinker;
        
        _watchAnAdButton.ReplaceOnClick(GoToBreakTime);
        _logInButton.ReplaceOnClick(LoginFacebook);
        _tapJoyOfferGemsWallButton.ReplaceOnClick(SpawnComingSoon);
        _tapJoyOfferCoinsWallButton.ReplaceOnClick(SpawnComingSoon);
        _invite.ReplaceOnClick(OnFacebookInviteButton);
        _like.ReplaceOnClick(OnLikeButton);
        
        _likeButtonImages.Fade(!_like.interactable);
        RefreshLoginButton(AccountType.Facebook);
        RefreshCheckMarks();

        // Removing the handler before adding it means a repeated Init still leaves only one
        // subscription.
        _accountLinker.OnLinkSuccess -= RefreshLoginButton;
        _accountLinker.OnLinkSuccess += RefreshLoginButton;
    }

    public void Show(bool show)
    {
        if (gameObject.activeSelf != show)
        {
            gameObject.SetActive(show);
        }

        if (show)
        {
            RefreshCheckMarks();
        }
    }

    private IPlayerGame GetPlayerGame()
    {
        return _appController.PlayerGameManager.GetPlayerGame();
    }
    
    /// <summary>
    /// Runs at Init and after each successful account link; links of other account types are
    /// ignored.
    /// </summary>
    private void RefreshLoginButton(AccountType accountType)
    {
        if (accountType != AccountType.Facebook)
        {
            return;
        }
        
        // Looks up the reward configured with 0 required friends and fades the login button when
        // the player already holds it; if no such reward exists, the button stays unfaded.
        var reward = _appController.SocialRewardsManager.GetRewardWithFriedsRequired(0);
        bool _isLoginedReward = false;
        
        if (reward != null)
        {
            _isLoginedReward = GetPlayerGame().RewardsSet[reward.UID];
        }
        
        _loginButtonImages.Fade(_isLoginedReward);
    }
    
    /// <summary>
    /// Called at Init, on each Show(true) and after the login, invite and like clicks, so the marks
    /// follow stored state rather than button history.
    /// </summary>
    private void RefreshCheckMarks()
    {
        _liked = PlayerPrefs.GetInt(PRESSED_LIKE_KEY) == 1;
        var reward = _appController.SocialRewardsManager.GetRewardWithFriedsRequired(6);
        
        if (reward != null)
        {
            // Invited counts as done when the reward is already granted or the gang friend count
            // reaches RequiredFriends; for example, 6 required with 7 friends gives true. If no
            // reward with 6 required friends exists, _invited keeps its previous value.
            _invited = GetPlayerGame().RewardsSet[reward.UID] || reward.RequiredFriends <= GetPlayerGame().GetGangFriendsCount();
        }
        
        _loginCheckMark.gameObject.SetActive(_isLoginedToFacebook);
        _likeCheckMark.gameObject.SetActive(_liked);
        _inviteCheckMark.gameObject.SetActive(_invited);
        
        // Overrides the fade RefreshLoginButton set, this time using the live login state instead
        // of the reward flag.
        _loginButtonImages.Fade(_isLoginedToFacebook);
        _likeButtonImages.Fade(_liked);
        _inviteButtonImages.Fade(_invited);
    }
    
    private void GoToBreakTime()
    {
        // Closing every popup first keeps the break-time screen or the not-available popup from
        // opening underneath the store.
        _appController.PopupManager.CloseAllPopups();
        
        if (_appController.PopcornManager.isAvailable)
        {
            _appController.ScreensManager.ShowScreen(new PopcornScreenParams());
        }
        else
        {
            _appController.PopupManager.ShowPopcornNotAvailablePopup();
        }
    }
    
    private void LoginFacebook()
    {
        if (_isLoginedToFacebook)
        {
            SpawnCompleted();
            
            return;
        }
        
        // The refresh below runs straight after the social screen is shown, so it reflects the
        // state before any login happens; a later link is picked up through OnLinkSuccess or the
        // next Show(true).
        _appController.PopupManager.CloseAllPopups();
        _appController.ScreensManager.ShowScreen(new SocialScreenParams());
        RefreshCheckMarks();
    }

    private void OnFacebookInviteButton()
    {
        if (_invited)
        {
            SpawnCompleted();
            
            return;
        }
        
        _appController.PopupManager.CloseAllPopups();
        _appController.ScreensManager.ShowScreen(new SocialScreenParams());
        RefreshCheckMarks();
    }
    
    private void OnLikeButton()
    {
        if (_liked)
        {
            SpawnCompleted();
            
            return;
        }
        
        // The flag is stored before the page opens, so the offer counts as done as soon as the
        // button is pressed, whatever the player does on the page.
        PlayerPrefs.SetInt(PRESSED_LIKE_KEY, 1);
        Application.OpenURL("https://www.social-page.example/game-page");
        
        // Forces the check mark fully opaque white; the refresh below then switches it on.
        _likeCheckMark.color=Color.white;
        
        RefreshCheckMarks();
    }
    
    /// <summary>
    /// Plays the locked-content sound and queues a floating localized "COMING_SOON" text; used by
    /// both offer-wall buttons.
    /// </summary>
    private void SpawnComingSoon()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        string comingSoonLocalized = _appController.LocalizationManager.getLocalizedText("COMING_SOON");
        AppController.QueueMessage(new SOLVEDEX.Popup.PopupMessage(new SOLVEDEX.Popup.Commands.FloatingText(comingSoonLocalized)));
    }
    
    private void SpawnCompleted()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        string comingSoonLocalized = _appController.LocalizationManager.getLocalizedText("COMPLETED");
        AppController.QueueMessage(new SOLVEDEX.Popup.PopupMessage(new SOLVEDEX.Popup.Commands.FloatingText(comingSoonLocalized)));
    }
    
    private void OnDestroy()
    {
        // Unsubscribes so the linker stops calling back into a destroyed menu.
        _accountLinker.OnLinkSuccess -= RefreshLoginButton;
    }

    [Serializable]
    public class CustomizableButton
    {
        [SerializeField] private Image _fbIcon;
        [SerializeField] private Image _currencyIcon;
        [SerializeField] private Image _bg;
        [SerializeField] private TextMeshProUGUI _reward;
        [SerializeField] private LocalizedTextPro _header;
        
        /// <summary>
        /// Half-transparent white. Fade tints all five graphics with it, or sets them back to
        /// opaque white, so any other colour set on them is replaced.
        /// </summary>
        private Color _fadeOut = new Color(1.0f, 1.0f, 1.0f, 0.5f);
        
        public void Fade(bool fade)
        {
            _fbIcon.color = fade ? _fadeOut : Color.white;
            _currencyIcon.color = fade ? _fadeOut : Color.white;
            _bg.color = fade ? _fadeOut : Color.white;
            _reward.color = fade ? _fadeOut : Color.white;
            _header.Text.color = fade ? _fadeOut : Color.white;
        }
    }
}
