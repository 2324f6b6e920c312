/*
 * Drives a three-tab leaderboard screen for friends, world and country. The tab index picks a
 * category record built in Init, and Refresh pulls that category's scores from the leaderboards
 * manager. Refresh also sets the tab badges, the action button and, for friends, the Facebook
 * login gate. It then starts a coroutine that waits for loading to end and hands the data to
 * FillData. FillData copies the scores into ScoreInfos, finds or builds the local player's record,
 * reports rank changes, and feeds the top items, the looping scroll list and a pinned local-player
 * cell. Row and item views read ScoreInfos, LocalPlayerIndex, RankManager and Config back from
 * this controller.
 */
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Assets.GameAssets.Scripts.Context.Audio;
using SOLVEDEX;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using MinoVo;
using MinoVo.Social;
using Minovo.Core.Extensions.Unity;
using PBConfig;
using Spine.Unity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class LeaderboardScreenController : ScreenControllerBase<LeaderboardScreenParams>
{
    [SerializeField] private Button collapseButton = default;
    [SerializeField] private Button expandButton = default;
    [SerializeField] private Button worldButton = default;
    [SerializeField] private Button countryButton = default;
    [SerializeField] private Button friendsButton = default;
    [SerializeField] private Image worldTabImage = default;
    [SerializeField] private Image countryTabImage = default;
    [SerializeField] private Image friendsTabImage = default;
    [SerializeField] private Transform worldTabBadge = default;
    [SerializeField] private Transform countryTabBadge = default;
    [SerializeField] private Transform friendsTabBadge = default;
    [SerializeField] private Color highLightedTextColor = default;
    [SerializeField] private Color normalTextColor = default;
    [SerializeField] private LocalizedTextPro countryCategoryText = default;
    [SerializeField] private LocalizedTextPro friendsCategoryText = default;
    [SerializeField] private LocalizedTextPro worldCategoryText = default;
    [SerializeField] private LocalizedTextPro goButtonName = default;
    [SerializeField] private GameObject btnPlay = default;
    [SerializeField] private Transform _loginInfoPanelParent = default;
    [SerializeField] private Button rankButton = default;
    [SerializeField] private LeaderboardSeveralItemsController topThree = default;
    [SerializeField] private LoopScrollRect frontScrollRect = default;
    [SerializeField] private GameObject lineGo = default;
    [SerializeField] private GameObject _leaderboard = default;
    [SerializeField] private GameObject _inviteFriendsPanel = default;
    [SerializeField] private GameObject _playerCellHolder = default;
    [SerializeField] private GameObject _playerScoreCellPrefab = default;
    [SerializeField] private LeaderboardScrollItemController _localPlayerCell = default;
    [SerializeField] private GameObject _viewport = default;

    /// <summary>
    /// Per-tab settings: the filter Refresh queries, the text id put on the action button and the
    /// action GoButtonPressed runs.
    /// </summary>
    private class CategoryInfo
    {
        public string name;
        public LeaderboardsManager.Filter filter;
        public string buttonName;
        public Action buttonPressed;
    }

    [Header("Prefabs")]
    [SerializeField] private SocialLoginPanel _loginInfoPanelPrefab = default;
    /// <summary>
    /// Created by ActivateLoginPanel on its first call, whether that call shows or hides the panel.
    /// </summary>
    private GameObject _loginInfoPanelObject;

    /// <summary>
    /// Rows of the category currently shown; item views read them by index through this property.
    /// </summary>
    public List<LeaderboardsManager.Score> ScoreInfos { get; private set; }
    public UserSettings Settings { get; private set; }
    public RankManager RankManager { get; private set; }
    /// <summary>
    /// Index of the local player's row in ScoreInfos, or -1 when IndexOf finds none; item views
    /// highlight the cell whose index equals it.
    /// </summary>
    public int LocalPlayerIndex { get; private set; }
    public object ExitCallback { get; private set; }
    public IConfig Config { get; private set; }

    private AccountManager<JKOProfile> _accountManager;
    private IDictionary _characterConfigs;
    private FacebookManager _facebookManager;
    private AccountLinker _accountLinker;
    private LocalUser _localUser;
    private readonly List<CategoryInfo> _categories = new List<CategoryInfo>();
    /// <summary>
    /// Index into _categories, whose order Init fixes as 0 friends, 1 world, 2 country; tab
    /// handlers, badges and Refresh all rely on that order. Starting at 1 opens the world tab
    /// first.
    /// </summary>
    private int _currentCategoryIndex = 1;
    /// <summary>
    /// Kept so Refresh can stop a pending fill before starting another, which stops a slow load for
    /// an old tab from overwriting the new one.
    /// </summary>
    private Coroutine _fillCoroutine;

    /// <summary>
    /// A Facebook session alone does not count; the local account must also be linked to Facebook.
    /// </summary>
    private bool _isLoginedToFacebook => _facebookManager.IsLoggedIn && _localUser.IsLinkedWith(AccountType.Facebook);

    /// <summary>
    /// Pulls shared managers from AppController, wires the tab and rank buttons, subscribes to
    /// account linking (undone in OnDestroy), builds the categories and shows the default tab.
    /// </summary>
    protected override void Init()
    {
        ScoreInfos = new List<LeaderboardsManager.Score>();

        worldButton.ReplaceOnClick(WorldButtonClicked);
        countryButton.ReplaceOnClick(CountryButtonClicked);
        friendsButton.ReplaceOnClick(FriendsButtonClicked);

        rankButton.ReplaceOnClick(() =>
        {
            AppController.ScreensManager.ShowScreen(new RankingsScreenParams());
        });
        Config = AppController.Config;
        RankManager = AppController.RankManager;
        _accountManager = AppController.AccountManager;
        Settings = AppController.UserSettings;
        _characterConfigs = AppController.Config.Get<CharacterConfig>();
        _facebookManager = AppController.AccountManager.FacebookManager;
        _accountLinker = AppController.AccountManager.AccountLinker;
        _localUser = AppController.AccountManager.LocalUser;
        // A successful Facebook link refreshes the screen so the friends tab can leave its login
        // state.
        _accountLinker.OnLinkSuccess += OnLinkSuccessHandler;

        _inviteFriendsPanel.SetActive(false);

        // The order of these Add calls defines the category indices used everywhere else;
        // inserting one shifts what _currentCategoryIndex and the badge checks mean.
        _categories.Add(new CategoryInfo
        {
            name = "FRIENDS",
            filter = LeaderboardsManager.Filter.Friends,
            buttonName = "LEADERBOARDS_INVITE_FRIENDS",
            buttonPressed = () => { AppController.ScreensManager.ShowScreen(new SocialScreenParams()); },
        });

        _categories.Add(new CategoryInfo
        {
            name = "WORLD",
            filter = LeaderboardsManager.Filter.General,
            buttonName = "LEADERBOARDS_PLAY_NOW",
            buttonPressed = () => { AppController.ScreensManager.ShowScreen(new ArenaSelectionScreenParams()); },
        });

        _categories.Add(new CategoryInfo
        {
            name = "COUNTRY",
            filter = LeaderboardsManager.Filter.Country,
            buttonName = "LEADERBOARDS_PLAY_NOW",
            buttonPressed = () => { AppController.ScreensManager.ShowScreen(new ArenaSelectionScreenParams()); },
        });

        // The as-cast yields null when the scroll rect is not this subclass, and the Init call is
        // then skipped.
        LeaderboardScreenControllerScroll myScrollRect = frontScrollRect as LeaderboardScreenControllerScroll;
        if (myScrollRect != null)
        {
            myScrollRect.Init(AppController);
        }

        Refresh();
    }

    /// <summary>
    /// Acts only when the manager flags an update for this filter. A smaller position is better:
    /// last 15 and new 12 gives positionWasUpgraded true and the key
    /// LEADERBOARDS_{filter}_INCREASED_POPUP_DESC, with the filter's enum name filled in.
    /// </summary>
    private void CheckScoreChange(LeaderboardsManager.Filter filter, int newScore)
    {
        var lastPos = AppController.LeaderboardsManager.GetLastUserCategoryPosition(filter);
        if (AppController.LeaderboardsManager.GetUserScoreUpdateForCategory(filter))
        {
            // we save position instead of score here
            var positionWasUpgraded = lastPos > newScore;
            var position = newScore;
            var titleKey = positionWasUpgraded ? "LEADERBOARDS_INCREASED_POPUP_TITLE" : "LEADERBOARDS_DECREASED_POPUP_TITLE";
            var textKey = positionWasUpgraded
                ? $"LEADERBOARDS_{filter}_INCREASED_POPUP_DESC"
                : $"LEADERBOARDS_{filter}_DECREASED_POPUP_DESC";

            // The message shows once across refreshes, guarded by HasShownRankFleetingText, and
            // never for a single-row list; the new position is stored either way.
            if (ScoreInfos.Count > 1 && !AppController.LeaderboardsManager.HasShownRankFleetingText)
            {
                SpawnMessage(AppController.LocalizationManager.getLocalizedTextWithArgs(textKey, position));
                AppController.LeaderboardsManager.HasShownRankFleetingText = true;
            }

            AppController.LeaderboardsManager.SetNewUserCategoryPosition(filter, position);
        }
    }

    private void OnInviteFacebookFriend()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
        Refresh();
    }

    /// <summary>
    /// Plays a sound and queues a floating text through AppController rather than showing it
    /// directly.
    /// </summary>
    private void SpawnMessage(string message)
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
        AppController.QueueMessage(new PopupMessage(new FloatingText(message, 4f)));
    }

    private void InstantiateLoginPanel()
    {
        var loginPanel = Instantiate(_loginInfoPanelPrefab, _loginInfoPanelParent);
        loginPanel.Init(AppController);
        _loginInfoPanelObject = loginPanel.gameObject;
    }

    /// <summary>
    /// Creates the panel on first use, even when asked to hide it, so later calls only toggle it.
    /// </summary>
    private void ActivateLoginPanel(bool activate)
    {
        if (_loginInfoPanelObject == null)
        {
            InstantiateLoginPanel();
        }

        _loginInfoPanelObject.SetActive(activate);
    }

    /// <summary>
    /// Does the synchronous setup for the open tab; the list itself is filled by FillRoutine once
    /// the data stops loading.
    /// </summary>
    private void Refresh()
    {
        var category = _categories[_currentCategoryIndex];
        var filteredScores = AppController.LeaderboardsManager.GetData(category.filter);

        // Stopping the previous fill first keeps data from an earlier tab from landing after this
        // one.
        if (_fillCoroutine != null)
        {
            StopCoroutine(_fillCoroutine);
            _fillCoroutine = null;
        }

        worldTabBadge.gameObject.SetActive(false);
        countryTabBadge.gameObject.SetActive(false);
        friendsTabBadge.gameObject.SetActive(false);
        // Badges show only while the rank message is still unshown, and only for categories with a
        // pending update that are not open. On the world tab (index 1), a pending country update
        // lights the country badge, but a pending world update does not.
        if (!AppController.LeaderboardsManager.HasShownRankFleetingText)
        {
            worldTabBadge.gameObject.SetActive(AppController.LeaderboardsManager.GetUserScoreUpdateForCategory(LeaderboardsManager.Filter.General) && _currentCategoryIndex != 1);
            countryTabBadge.gameObject.SetActive(AppController.LeaderboardsManager.GetUserScoreUpdateForCategory(LeaderboardsManager.Filter.Country) && _currentCategoryIndex != 2);
            friendsTabBadge.gameObject.SetActive(AppController.LeaderboardsManager.GetUserScoreUpdateForCategory(LeaderboardsManager.Filter.Friends) && _currentCategoryIndex != 0);
        }

        // Every category here sets a button name, so the button shows on each tab; a null name
        // would hide it.
        btnPlay.SetActive(category.buttonName != null);
        if (btnPlay.activeSelf)
        {
            goButtonName.SetTextId(category.buttonName);
        }

        // Without a Facebook login, the login panel replaces the list and Refresh returns before
        // any fill starts. With a login, the invite panel also appears when fewer than two friend
        // rows exist.
        if (category.filter == LeaderboardsManager.Filter.Friends)
        {
            // This is a special screen
            ActivateLoginPanel(!_isLoginedToFacebook);
            _leaderboard.SetActive(_isLoginedToFacebook);
            _inviteFriendsPanel.SetActive(_isLoginedToFacebook && filteredScores.scores.Count < 2);
            topThree.gameObject.SetActive(_isLoginedToFacebook);
            if (!_isLoginedToFacebook)
            {
                return;
            }
        }
        else
        {
            // Other tabs never show the login panel, though ActivateLoginPanel still builds it
            // hidden on its first call.
            _leaderboard.SetActive(true);
            topThree.gameObject.SetActive(true);
            _inviteFriendsPanel.SetActive(false);
            ActivateLoginPanel(false);
        }

        _fillCoroutine = StartCoroutine(FillRoutine(filteredScores));
    }

    private void OnLinkSuccessHandler(AccountType accountType)
    {
        if (accountType != AccountType.Facebook)
        {
            return;
        }

        Refresh();
    }

    /// <summary>
    /// Polls every 0.1 seconds with no timeout, so a load that never ends leaves the list unfilled
    /// until the next Refresh stops this routine.
    /// </summary>
    private IEnumerator FillRoutine(LeaderboardsManager.FilteredScoresData data)
    {
        while (data.loading)
        {
            yield return new WaitForSeconds(0.1f);
        }

        FillData(data);
    }

    /// <summary>
    /// Matches on MultiDevice.GetUserId; with no match, FirstOrDefault returns the default value,
    /// and FillData reads a null uid as not found.
    /// </summary>
    private LeaderboardsManager.Score FindLocalPlayerInScores(List<LeaderboardsManager.Score> scores)
    {
        return scores.FirstOrDefault(match => match.uid == MultiDevice.GetUserId());
    }

    /// <summary>
    /// Copies the rows into ScoreInfos, then shows or hides each part of the list by row count and
    /// by where the local player stands.
    /// </summary>
    private void FillData(LeaderboardsManager.FilteredScoresData filteredData)
    {
        ScoreInfos.Clear();
        ScoreInfos.AddRange(filteredData.scores);

        // if we dont have local player data create it from local player info
        var localPlayer = FindLocalPlayerInScores(ScoreInfos);

        var localPlayerIsPresent = localPlayer.uid != null;
        if (!localPlayerIsPresent)
        {
            var profile = _accountManager.JKOProfile;

            localPlayer.uid = MultiDevice.GetUserId();
            localPlayer.name = _accountManager.LocalUser.FirstName;
            localPlayer.skin = profile.skin;
            localPlayer.avatar = profile.avatar;
            localPlayer.quote = profile.quoteId;
            localPlayer.country = PlatformUtil.GetCurrentCountryCode();
            localPlayer.rank = profile.rank;
            localPlayer.trophies = profile.trophies;
            // The position comes from filteredData.userPosition, since there is no row to read it
            // from.
            localPlayer.position = filteredData.userPosition;
            Debug.LogWarningFormat("Local player {0} was not found in leaderboard data, adding from profile data, position {1} filter {2}", _accountManager.LocalUser.FirstName, localPlayer.position, _categories[_currentCategoryIndex].filter);
        }

        // Gives -1 when no row equals localPlayer, as with the record built from the profile,
        // which is not added to ScoreInfos.
        LocalPlayerIndex = ScoreInfos.IndexOf(localPlayer);

        LeaderboardsManager.Filter filter = _categories[_currentCategoryIndex].filter;
        var lastPosition = AppController.LeaderboardsManager.GetLastUserCategoryPosition(filter);
        if (localPlayer.position != lastPosition)
        {
            Debug.LogWarningFormat("Local player score updated for {0}: was {1} and now {2}",
                _categories[_currentCategoryIndex].filter, lastPosition, localPlayer.position);
        }
        // Passes the position, not trophies, as CheckScoreChange's score argument.
        CheckScoreChange(filter, localPlayer.position);

        // One row does not count as a leaderboard: the list needs at least two rows, while the top
        // items show from one row up.
        bool hasLeaders = ScoreInfos.Count > 1;
        _leaderboard.SetActive(hasLeaders);
        topThree.gameObject.SetActive(ScoreInfos.Count > 0);

        // The pinned cell appears when the player has no row or sits past index 10; index 11 pins
        // it, index 10 does not.
        bool showLocalPlayerPanel = !localPlayerIsPresent || LocalPlayerIndex > 10;
        _playerCellHolder.SetActive(showLocalPlayerPanel);

        // With no rows, the list and top items were already hidden above, so returning only skips
        // cell setup and resizing.
        if (ScoreInfos.Count == 0)
        {
            Debug.LogError("No score records loaded from server");
            return;
        }

        // Passing -1 makes the top items show the first group of rows, because ScrollCellIndex
        // increments the index before use.
        topThree.Init(this);
        topThree.ScrollCellIndex(-1);

        int totalCount = ScoreInfos.Count;
        // A single row zeroes the scroll count, leaving that row only among the top items.
        if (!hasLeaders)
        {
            totalCount = 0;
        }
        frontScrollRect.totalCount = totalCount;
        frontScrollRect.RefillCells(0);

        bool toShowScroll = totalCount > 0;
        lineGo.SetActive(toShowScroll);
        _leaderboard.SetActive(toShowScroll);

        if (!toShowScroll)
        {
            Debug.LogWarningFormat("Only {0} players presented in leaderboard data, with names:", ScoreInfos.Count);
            foreach (string name in ScoreInfos.Select(info => info.name))
            {
                Debug.LogWarning(name);

            }
        }

        // Lifting the bottom edge of the scroll rect and viewport by 40 units leaves room for the
        // pinned cell; 0 takes the space back when the cell is hidden.
        RectTransform myRect = frontScrollRect.transform as RectTransform;
        RectTransform viewportRect = _viewport.transform as RectTransform;
        if (showLocalPlayerPanel)
        {
            myRect.offsetMin = new Vector2(myRect.offsetMin.x, 40);
            viewportRect.offsetMin = new Vector2(viewportRect.offsetMin.x, 40);
            // The pinned cell receives LocalPlayerIndex as its own index, so its highlight check
            // matches and it is always highlighted.
            _localPlayerCell.Init(LocalPlayerIndex, localPlayer);
        }
        else
        {
            myRect.offsetMin = new Vector2(myRect.offsetMin.x, 0);
            viewportRect.offsetMin = new Vector2(viewportRect.offsetMin.x, 0);
        }
    }

    /// <summary>
    /// Each tab handler resets all tabs through ClearBtnColor, highlights its own, and must set the
    /// index matching its place in _categories.
    /// </summary>
    public void FriendsButtonClicked()
    {
        InAppContext.SendPlayMessage(InAppContext.SoundType.Select);
        ClearBtnColor();
        friendsCategoryText.Text.color = highLightedTextColor;
        friendsTabImage.color = Color.white;
        _currentCategoryIndex = 0;
        Refresh();
    }

    public void WorldButtonClicked()
    {
        InAppContext.SendPlayMessage(InAppContext.SoundType.Select);
        ClearBtnColor();
        worldCategoryText.Text.color = highLightedTextColor;
        worldTabImage.color = Color.white;
        _currentCategoryIndex = 1;
        Refresh();
    }

    public void CountryButtonClicked()
    {
        InAppContext.SendPlayMessage(InAppContext.SoundType.Select);
        ClearBtnColor();
        countryCategoryText.Text.color = highLightedTextColor;
        countryTabImage.color = Color.white;
        _currentCategoryIndex = 2;
        Refresh();
    }

    /// <summary>
    /// Item views compare row uids with this LocalUser.Uid, while FillData matches on
    /// MultiDevice.GetUserId.
    /// </summary>
    public string GetCurrentUserUID()
    {
        return AppController.AccountManager.LocalUser.Uid;
    }

    /// <summary>
    /// Item views use this config for the local player's row only when that row has no skin.
    /// </summary>
    public CharacterConfig GetCurrentUserCharacter()
    {
        Character activeCharacter = AppController.CharactersManager.ActiveCharacter;
        return AppController.Config.GetFromDictionary<CharacterConfig>(activeCharacter.Uid) as CharacterConfig;
    }

    private void ClearBtnColor()
    {
        worldTabImage.color = Color.clear;
        countryTabImage.color = Color.clear;
        friendsTabImage.color = Color.clear;
        countryCategoryText.Text.color = normalTextColor;
        worldCategoryText.Text.color = normalTextColor;
        friendsCategoryText.Text.color = normalTextColor;
    }

    /// <summary>
    /// Without this, the linker would keep the handler and call Refresh on a destroyed screen.
    /// </summary>
    private void OnDestroy()
    {
        _accountLinker.OnLinkSuccess -= OnLinkSuccessHandler;
    }

    /// <summary>
    /// Friends opens the social screen; world and country open arena selection.
    /// </summary>
    public void GoButtonPressed()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
        _categories[_currentCategoryIndex].buttonPressed?.Invoke();
    }

    public void InviteFriendsButtonPressed()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
        AppController.ScreensManager.ShowScreen(new SocialScreenParams());
    }

    /// <summary>
    /// Only plays the click sound.
    /// </summary>
    public void OnExpandCollapseButtonClick()
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
    }
}

/// <summary>
/// Plays a swipe sound when a drag starts, before the base drag handling; Init takes the
/// AppController and does nothing with it.
/// </summary>
public class LeaderboardScreenControllerScroll : LoopVerticalScrollRect
{
    public new void Init(AppController controller)
    {
    }

    public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
    {
        GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
        base.OnBeginDrag(eventData);
    }
}
