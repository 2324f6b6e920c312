/*
 * Runs the friend-invite tab of the social screen. It shows either a Facebook login prompt or the
 * invite list, and sets one main button to Login, Invite or Collect based on login state, the
 * player's friend count and which social rewards are claimed. Awake wires the share buttons. Init
 * must run before any refresh: it caches the app services and subscribes to account-link events.
 * RefreshFBButton then rebuilds the layout whenever login state or a reward changes. SMS,
 * WhatsApp, WeChat and the share sheet each fetch an invite link and lock their button until the
 * callback returns.
 */
using System.Collections.Generic;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using MinoVo;
using MinoVo.Core;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Messaging;
using MinoVo.Social;
using MinoVo.UI;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc.Social;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SocialInviteFriendsPanel : UiPanelBase
    {
        [Header("Panels"), SerializeField] private SocialScreenRewardPanel _rewardPanel;
        [SerializeField] private FriendsInviteList _inviteList;
        [SerializeField] private UiPanelBase _facebookInvitePanel;
        [SerializeField] private UiPanelBase _whatsUpInvitePanel;
        [SerializeField] private UiPanelBase _smsInvitePanel;
        [SerializeField] private GameObject _rewardInfoPanel;
        [SerializeField] private GameObject _connectPanel;
        [SerializeField] private GameObject _invitePanel;
        [SerializeField] private Transform _loginInfoPanelParent;

        /// <summary>
        /// The Customize methods rebind this button's click between login and invite, and Init sets
        /// its indicator from the Facebook link state.
        /// </summary>
        [Header("Buttons"), SerializeField] private SocialInvitePanelButton _facebookInvitePanelButton;
        [SerializeField] private SocialInvitePanelButton _wechatInvitePanelButon;
        [SerializeField] private SocialInvitePanelButton _whatsUpInvitePanelButton;
        [SerializeField] private SocialInvitePanelButton _smsInvitePanelButton;
        [SerializeField] private Button _otherInviteButton;
        [SerializeField] private Button _rightPartMenuLoginButton;

        [Header("MainButton"), SerializeField] private Button _loginInviteButton;
        [SerializeField] private Image _loginInviteButtonImage;
        [SerializeField] private Animator _loginInviteButtonAnimator;
        [SerializeField] private Color _outLineCollect;
        [SerializeField] private Color _shadowCollect;
        [SerializeField] private Color _outLineFaceBook;
        [SerializeField] private Color _shadowFaceBook;
        [SerializeField] private Sprite _greenButtonSprite;
        [SerializeField] private Sprite _blueButtonSprite;

        [Header("Prefabs"), SerializeField] private SocialLoginPanel _loginInfoPanelPrefab;

        private LocalizedTextPro _loginInviteButtonText;
        private GameObject _loginInfoPanelObject;

        private AppController _appController;
        private FacebookManager _facebookManager;
        private LocalUser _localUser;
        private ILocalizationManager _localizationManager;
        private TimeManager _timeManager;
        private AccountLinker _accountLinker;

        /// <summary>
        /// True only while the Collect button is offered and no claim RPC is pending;
        /// CollectCurrentReward checks it to ignore repeated taps.
        /// </summary>
        private bool _canCollect;

        private readonly string SOCIAL_INVITE_MESSAGE = "SOCIAL_INVITE_MESSAGE";

        /// <summary>
        /// Holds the non-null sub-panels added in Awake; Init initialises them and SwitchToPanel
        /// hides them.
        /// </summary>
        private readonly List<UiPanelBase> _panelsList = new List<UiPanelBase>();

        /// <summary>
        /// Needs both an active Facebook session and a local account linked to Facebook; either one
        /// alone counts as logged out.
        /// </summary>
        private bool _isLoginedToFacebook { get { return _facebookManager.IsLoggedIn && _localUser.IsLinkedWith(AccountType.Facebook); } }

        private void Awake()
        {
            if (_facebookInvitePanel != null) _panelsList.Add(_facebookInvitePanel);
            if (_whatsUpInvitePanel != null) _panelsList.Add(_whatsUpInvitePanel);
            if (_smsInvitePanel != null) _panelsList.Add(_smsInvitePanel);
            // The Customize methods relabel the main button through this child text via SetTextId.
            _loginInviteButtonText = _loginInviteButton.GetComponentInChildren<LocalizedTextPro>();
            // These handlers stay fixed; the Facebook and main buttons are rebound later by the
            // Customize methods instead.
            _wechatInvitePanelButon.Button.ReplaceOnClick(OpenWeChatInvite);
            _whatsUpInvitePanelButton.Button.ReplaceOnClick(OpenWhatsAppInvite);
            _smsInvitePanelButton.Button.ReplaceOnClick(OpenSMSInvite);
            _otherInviteButton.ReplaceOnClick(OpenOtherInviteSheet);
            _rightPartMenuLoginButton.ReplaceOnClick(OnFacebookLoginButton);
        }

        public override void Init(IAppController appController)
        {
            _rewardPanel.Init(appController);

            foreach (var panel in _panelsList)
                panel.Init(appController);

            // appController must be an AppController, since the as cast otherwise yields null and
            // the lines below throw.
            _appController = appController as AppController;
            var localUser = _appController.AccountManager.LocalUser;
            _facebookManager = _appController.AccountManager.FacebookManager;
            _localUser = _appController.AccountManager.LocalUser;
            _localizationManager = _appController.LocalizationManager;
            _timeManager = _appController.TimeManager;
            _accountLinker = _appController.AccountManager.AccountLinker;

            // Paired with the unsubscribes in OnDestroy.
            _accountLinker.OnLinkSuccess += OnLinkSuccessHandler;
            _accountLinker.OnLinkFailed += OnLinkFailHandler;

            _facebookInvitePanelButton.SetEnabled(localUser.IsLinkedWith(AccountType.Facebook));

            // Builds the first layout only after every service above is cached, because the
            // refresh reads all of them.
            RefreshFBButton();
        }

        private IPlayerGame GetPlayerGame()
        {
            return _appController.PlayerGameManager.GetPlayerGame();
        }

        private void RefreshRightMenuPart()
        {
            // When logged in, the invite list is re-initialised on every refresh with
            // OnFacebookInviteButton as its callback.
            _invitePanel.SetActive(_isLoginedToFacebook);
            ActivateLoginPanel(!_isLoginedToFacebook);

            if (_isLoginedToFacebook)
                _inviteList.Init(_appController, OnFacebookInviteButton);
        }

        private void InstantiateLoginPanel()
        {
            var panel = Instantiate(_loginInfoPanelPrefab, _loginInfoPanelParent);
            panel.Init(_appController);
            _loginInfoPanelObject = panel.gameObject;
        }

        /// <summary>
        /// The prefab is instantiated on first use; later calls only toggle that same instance.
        /// </summary>
        private void ActivateLoginPanel(bool activate)
        {
            if (_loginInfoPanelObject == null)
                InstantiateLoginPanel();

            _loginInfoPanelObject.SetActive(activate);
        }

        private void RefreshFBButton()
        {
            RefreshRightMenuPart();

            _rewardInfoPanel.SetActive(_isLoginedToFacebook);
            _connectPanel.SetActive(!_isLoginedToFacebook);
            ActivateLoginPanel(!_isLoginedToFacebook);

            StartCoroutine(_rewardPanel.FillProgressBar());

            var currentReward = GetCurrentReward();

            // A null reward is treated as every reward being claimed, so the button falls back to
            // Invite.
            if (currentReward == null)
            {
                CustomizeInviteMainButton();
                Debug.Log("all rewards are gained!");
                return;
            }

            //bonus is for current friend count
            if (currentReward.RequiredFriends == 0)
            {
                //since user just auth through FB he must collect bonus 
                if (_isLoginedToFacebook && !GetPlayerGame().RewardsSet[currentReward.UID])
                {
                    // A zero-friend reward can be collected as soon as the user is logged in and
                    // has not yet claimed it.
                    CustomizeCollectMainButton(true);
                    return;
                }

                if (!_isLoginedToFacebook && GetPlayerGame().RewardsSet[currentReward.UID])
                    CustomizeLoginMainButton();
            }
            // Example: the user is logged in, the reward needs 3 friends, GetGangFriendsCount
            // returns 3 and RewardsSet holds false for its UID, so Collect is shown. With 2
            // friends this fails, and the Invite button is set below.
            if (_isLoginedToFacebook && !GetPlayerGame().RewardsSet[currentReward.UID]
                && currentReward.RequiredFriends <= GetPlayerGame().GetGangFriendsCount())
            {
                CustomizeCollectMainButton(true);
                return;
            }

            if (_isLoginedToFacebook)
                CustomizeInviteMainButton();
            else
                CustomizeLoginMainButton();
        }

        /// <summary>
        /// In the login state, both the Facebook share button and the main button start a Facebook
        /// login; the sprite and animator are left as they are.
        /// </summary>
        private void CustomizeLoginMainButton()
        {
            _facebookInvitePanelButton.Button.ReplaceOnClick(OnFacebookLoginButton);
            _loginInviteButton.ReplaceOnClick(OnFacebookLoginButton);
            _loginInviteButtonText.SetTextId("LOGIN_FACEBOOK");
        }

        /// <summary>
        /// Shows the reward panel's arrows and points both buttons at the Facebook invite dialog.
        /// </summary>
        private void CustomizeInviteMainButton()
        {
            _rewardPanel.ShowArrows(true);
            _facebookInvitePanelButton.Button.ReplaceOnClick(OnFacebookInviteButton);
            _loginInviteButton.ReplaceOnClick(OnFacebookInviteButton);
            _loginInviteButtonText.SetTextId("INVITE_FRIENDS");
        }

        /// <summary>
        /// With true, this previews the reward at the next index and binds the main button to
        /// CollectCurrentReward. With false, it switches to the blue sprite and reruns
        /// RefreshFBButton, which may call back here with true if the next reward is already
        /// reachable, so chained rewards are offered one at a time.
        /// </summary>
        private void CustomizeCollectMainButton(bool collect)
        {
            _loginInviteButtonAnimator.SetBool("collect", collect);

            _canCollect = collect;

            if (collect)
            {
                _rewardPanel.ShowArrows(false);
                _rewardPanel.ShowReward(GetNextRewardIndex());
                _loginInviteButton.ReplaceOnClick(CollectCurrentReward);
                _loginInviteButtonText.SetTextId("BUTTON_COLLECT");
                _loginInviteButtonImage.sprite = _greenButtonSprite;
            }
            else
            {
                _loginInviteButtonImage.sprite = _blueButtonSprite;
                RefreshFBButton();
            }
        }

        private void CollectCurrentReward()
        {
            if (!_canCollect)
                return;
            // The flag is cleared before sending so taps during the RPC return at the guard. A
            // failed response or an exception sets it back so the user can retry.
            _canCollect = false;

            RpcCommandManager
            .RpcCommands
            .Send<ClaimSocialRewardCommand>()
            .Then((response) =>
            {
                if (response.IsSuccess())
                {
                    var rewardToCollect = GetCurrentReward();
                    // Marks the claimed reward locally, so the refresh triggered by
                    // CustomizeCollectMainButton(false) evaluates the next reward.
                    GetPlayerGame().RewardsSet[rewardToCollect.UID] = true;
                    CustomizeCollectMainButton(false);
                    _rewardPanel.ShowReward(GetNextRewardIndex());
                    _appController.LeaderboardsManager.ForceUpdate();
                }
                else
                {
                    _canCollect = true;
                }
            }, ex => _canCollect = true).AsPromise();
        }

        private SocialReward GetCurrentReward()
        {
            // SocialRewardsManager picks the reward from the current gang friend count.
            return _appController.SocialRewardsManager.GetCurrentRewardInProgress(GetPlayerGame().GetGangFriendsCount());
        }

        private int GetNextRewardIndex()
        {
            return _appController.SocialRewardsManager.GetNextRewardIndex(GetPlayerGame().GetGangFriendsCount());
        }

        /// <summary>
        /// Both buttons stay disabled until a Facebook OnLinkSuccess or OnLinkFailed event
        /// re-enables them.
        /// </summary>
        private void OnFacebookLoginButton()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            _facebookManager.Login();
            _loginInviteButton.interactable = false;
            _facebookInvitePanelButton.Button.interactable = false;
        }

        private void OnFacebookInviteButton()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            string message = _localizationManager.getLocalizedText("INVITE_TEXT");
            string title = _localizationManager.getLocalizedText("GAME_NAME");
            // The current timestamp is passed to the invite request along with the localized
            // message and title.
            double currentTimeStamp = _timeManager.CurrentTimeStamp();
            _facebookManager.InviteFacebookFriendsToGame(message, title, currentTimeStamp);
        }

        /// <summary>
        /// Events for other account types are ignored. A Facebook link rebuilds the layout, turning
        /// Login into Invite or Collect.
        /// </summary>
        private void OnLinkSuccessHandler(AccountType accountType)
        {
            if (accountType != AccountType.Facebook) return;

            RefreshFBButton();
            _loginInviteButton.interactable = true;
            _facebookInvitePanelButton.Button.interactable = true;
        }

        /// <summary>
        /// A failed Facebook link also refreshes and re-enables the buttons so the login can be
        /// retried.
        /// </summary>
        private void OnLinkFailHandler(AccountType accountType)
        {
            if (accountType != AccountType.Facebook) return;

            RefreshFBButton();
            _loginInviteButton.interactable = true;
            _facebookInvitePanelButton.Button.interactable = true;
        }

        /// <summary>
        /// Hides every shown panel in _panelsList, then shows the target if it is hidden; the
        /// target need not be in the list.
        /// </summary>
        private void SwitchToPanel(IShowHide panelToSwitchTo)
        {
            foreach (var panel in _panelsList)
            {
                if (panel.IsShown)
                    panel.Show(false);
            }

            if (!panelToSwitchTo.IsShown)
                panelToSwitchTo.Show(true);
        }

        private void OpenSMSInvite()
        {
            // When SMS is unavailable this returns before any sound or popup, unlike the WhatsApp
            // and WeChat paths.
            if (!SMS.instance.isAvailable)
            {
                Debug.LogWarning("Sms is not available");
                return;
            }
            _smsInvitePanelButton.Button.interactable = false;
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            string timeStampStr = _appController.TimeManager.CurrentTimeStampString();
            // The button stays disabled until GetInviteLink calls back. A null or empty url sends
            // nothing but still re-enables the button.
            _appController.BranchManager.GetInviteLink(timeStampStr, url =>
            {
                _smsInvitePanelButton.Button.interactable = true;
                if (!string.IsNullOrEmpty(url))
                    SMS.instance.sendMessage(MakeMessage(url));
            });
        }

        private void OpenWhatsAppInvite()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            if (!Whatsapp.instance.isAvailable)
            {
                _appController.PopupManager.ShowSingleButtonPopup("NOT_INSTALLED_TITLE", "WHATSAPP_NOT_INSTALLED_DESC", "BUTTON_OK");
                return;
            }

            _whatsUpInvitePanelButton.Button.interactable = false;
            string timeStampStr = _appController.TimeManager.CurrentTimeStampString();
            _appController.BranchManager.GetInviteLink(timeStampStr, url =>
            {
                _whatsUpInvitePanelButton.Button.interactable = true;
                if (!string.IsNullOrEmpty(url))
                {
                    // WhatsApp and WeChat get the URI-escaped text, while SMS gets the plain text.
                    Whatsapp.instance.sendMessage(MakeEscapedMessage(url));
                }
            });
        }

        private void OpenWeChatInvite()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            if (!WeChat.instance.isAvailable)
            {
                _appController.PopupManager.ShowSingleButtonPopup("NOT_INSTALLED_TITLE", "WECHAT_NOT_INSTALLED_DESC", "BUTTON_OK");
                return;
            }

            _wechatInvitePanelButon.Button.interactable = false;
            string timeStampStr = _appController.TimeManager.CurrentTimeStampString();
            _appController.BranchManager.GetInviteLink(timeStampStr, url =>
            {
                _wechatInvitePanelButon.Button.interactable = true;
                if (!string.IsNullOrEmpty(url))
                {
                    WeChat.instance.sendMessage(MakeEscapedMessage(url));
                }
            });
        }

        private void OpenOtherInviteSheet()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            _otherInviteButton.interactable = false;
            string timeStampStr = _appController.TimeManager.CurrentTimeStampString();
            // The invite text is formatted without a link and handed to ShareInviteLink with the
            // timestamp. The callback re-enables the button whatever the success value.
            string placeholderURLMsg = MakeMessage(string.Empty);
            _appController.BranchManager.ShareInviteLink(placeholderURLMsg, timeStampStr, success =>
            {
                _otherInviteButton.interactable = true;
            });
        }

        private string MakeMessage(string url)
        {
            // Fills the localized SOCIAL_INVITE_MESSAGE template with url as its argument.
            var message = _localizationManager.getLocalizedTextWithArgs(SOCIAL_INVITE_MESSAGE, url);
            Debug.Log(message);
            return message;
        }

        private string MakeEscapedMessage(string url)
        {
            var message = _localizationManager.getLocalizedTextWithArgs(SOCIAL_INVITE_MESSAGE, url);
            Debug.Log(message);
            // EscapeDataString percent-encodes reserved characters, for example a space becomes
            // %20 and '/' becomes %2F.
            message = System.Uri.EscapeDataString(message);
            Debug.Log(message);
            return message;
        }

        /// <summary>
        /// Removes the handlers added in Init.
        /// </summary>
        private void OnDestroy()
        {
            _accountLinker.OnLinkSuccess -= OnLinkSuccessHandler;
            _accountLinker.OnLinkFailed -= OnLinkFailHandler;
        }
    }
}
