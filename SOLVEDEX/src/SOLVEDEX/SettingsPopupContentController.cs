/*
 * Popup content for editing user settings. The control type, flexible-jump and volume controls
 * write into private pending fields, and those reach UserSettings only through SaveChanges. Volume
 * changes are played at once through audio messages, and ResetChanges puts the audible volume back
 * to the stored values. The language and notifications pages are swapped in by toggling
 * GameObjects while the popup's window button and title are pointed at OnBackToMain, which
 * restores the main page and restarts the app if the language or dialect changed. Init must run
 * before any handler, because it wires the buttons and subscribes the account-link events that
 * OnDestroy removes.
 */
using Minovo.Core.Extensions.Unity;
using Minovo.Core.Systems.Audiomanager;
using Minovo.Core.Systems.Audiomanager.Commands;
using System;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SettingsPopupContentController : GenericPopupContentController
    {
        /// <summary>
        /// Keys for _settingsSubMenues: Settings is the main page, and each menuItems entry maps
        /// one of these values to the GameObject shown for it.
        /// </summary>
        public enum SettingsSubMenu
        {
            Settings,
            Language,
            Notifications
        }

        [SerializeField] private Dropdown controlsDropdown;
        [SerializeField] private Toggle flexibleJumpToggle;
        [SerializeField] private Slider musicSlider;
        [SerializeField] private Slider sfxSlider;
        [SerializeField] private LocalizedTextPro _socialLoginText;
        [SerializeField] private TextMeshProUGUI idText;
        [SerializeField] private TextMeshProUGUI regionText;
        [SerializeField] private TextMeshProUGUI languageText;
        [SerializeField] private Image languageButtonImage;
        [SerializeField] private Button languageButton;
        [SerializeField] private Button notificationButton;
        [SerializeField] private Button tutorialButton;
        [SerializeField] private Button helpButton;
        [SerializeField] private Button likeUsButton;
        [SerializeField] private Button fbButton;
        [SerializeField] private Button mcButton;
        [SerializeField] private Button moreButton;
        [SerializeField] private LanguagesSettingMenu _langSubMenu;
        [SerializeField] private NotificationsSettingsMenu _notificationsSubMenu;
        /// <summary>
        /// Turned into the lookup dictionary by InitSettingsSubMenues; a duplicate Type makes
        /// Dictionary.Add throw, and a value with no entry makes ShowSettingsSabMenu throw
        /// KeyNotFoundException.
        /// </summary>
        [SerializeField] private SettingsSubMenuItem[] menuItems;

        private UserSettings _settings;
        private ILocalizationManager _localizationManager;
        private GenericPopupController _popUpController;
        private TouchControlsController.ControlType _controlType;
        /// <summary>
        /// Window-button callback of the main page, captured in Init so OnBackToMain can restore it
        /// after a sub-menu has replaced it.
        /// </summary>
        private PopupFactory.OnButtonPressed _onButtonPressedFromMain;
        private Dictionary<SettingsSubMenu, GameObject> _settingsSubMenues;
        /// <summary>
        /// Language and dialect as they were when Init ran; OnBackToMain compares the current ones
        /// against these to decide whether to restart.
        /// </summary>
        private SystemLanguage _previosLang;
        private Dialect _previousDialect;
        private MinoVo.Social.FacebookManager _facebook;
        private const string LOGIN_FACEBOOK = "LOGIN_FACEBOOK";
        private const string LOGOUT_FACEBOOK = "LOGOUT_FACEBOOK";
        /// <summary>
        /// Pending values changed by the controls; they are copied into _settings only in
        /// SaveChanges.
        /// </summary>
        private float _musicVolume;
        private float _sfxVolume;
        private bool _flexibleJump;
        private string _mainSubTitle;

        private const string LANGUAGE = "LANG";
        private const string NOTIFICATIONS = "NOTIFICATIONS";

        /// <summary>
        /// Instantiates the prefab from Resources and returns its controller; Init still has to be
        /// called before the content is used.
        /// </summary>
        public static SettingsPopupContentController Create()
        {
            GameObject gm = Instantiate(Resources.Load<GameObject>("SettingsPopupContent_P"));
            return gm.GetComponent<SettingsPopupContentController>();
        }

        public void Init(AppController appController, GenericPopupController popUpContoller)
        {
            AppController = appController;
            _settings = appController.UserSettings;
            _localizationManager = appController.LocalizationManager;
            _popUpController = popUpContoller;
            _facebook = appController.AccountManager.FacebookManager;
            // Read before any sub-menu overwrites the popup's window button and title, so that the
            // main page can be restored later.
            _onButtonPressedFromMain = _popUpController.GetWindowButtonCallback();
            _mainSubTitle = _popUpController.getTitleId();

            _controlType = _settings.ControlType;
            _musicVolume = _settings.MusicVolume;
            _sfxVolume = _settings.SFXVolume;
            _flexibleJump = _settings.FlexibleJump;
            musicSlider.value = _musicVolume;
            sfxSlider.value = _sfxVolume;
            flexibleJumpToggle.isOn = _flexibleJump;

            // The dropdown lists every ControlType except None, labelled through the localization
            // key CONTROLTYPE_<name>_NAME, and a selection changes only _controlType.
            SetupDropdown(controlsDropdown, (TouchControlsController.ControlType controls) => _localizationManager.getLocalizedText($"CONTROLTYPE_{controls}_NAME"), (TouchControlsController.ControlType controls) => _controlType = controls, _controlType,
                (control, idx) => (control != TouchControlsController.ControlType.None));
            idText.text = MultiDevice.GetUserId();
            regionText.text = _settings.NetRegion.ToString();

            InitSettingsSubMenues();

            languageButton.ReplaceOnClick(OnSelectLanguage);
            notificationButton.ReplaceOnClick(OnSelectNotifications);
            fbButton.ReplaceOnClick(FBButtonActivity);
            likeUsButton.ReplaceOnClick(LikeUs);
            moreButton.ReplaceOnClick(More);
            tutorialButton.ReplaceOnClick(StartTutorial);
            helpButton.ReplaceOnClick(Help);

            // Snapshot taken before the language sub-menu is initialised, so any change made there
            // is detected on the way back.
            _previosLang = AppController.LocalizationManager.getCurrentLanguage();
            _previousDialect = AppController.LocalizationManager.getCurrentDialect();

            _langSubMenu.Init(AppController);
            _notificationsSubMenu.Init(AppController.UserSettings);
            RedesignLanguagesButton();
            RefreshFBButton();
            // A link or unlink success re-enables the Facebook button and refreshes its label,
            // while a failure only re-enables it; all three are detached in OnDestroy.
            AppController.AccountManager.AccountLinker.OnLinkSuccess += OnLinkUnlinckSuccessHandler;
            AppController.AccountManager.AccountLinker.OnUnlinkSuccess += OnLinkUnlinckSuccessHandler;
            AppController.AccountManager.AccountLinker.OnLinkFailed += OnLinkFailed;
        }

        /// <summary>
        /// Passes SystemLanguage.Unknown together with the current dialect to get the display name,
        /// and picks the button icon from the dialect alone.
        /// </summary>
        public void RedesignLanguagesButton()
        {
            languageText.text = AppController.LocalizationManager.getCurrentLanguageName(SystemLanguage.Unknown,
                AppController.LocalizationManager.getCurrentDialect());
            languageButtonImage.sprite = _langSubMenu.GetIcon(AppController.LocalizationManager.getCurrentDialect());
        }

        public void OnFlexibleJumpToggleChange(bool value)
        {
            _flexibleJump = value;
        }

        /// <summary>
        /// Live preview: the volume is applied now through the audio message, while the stored
        /// setting waits for SaveChanges.
        /// </summary>
        public void OnMusicVolumeSliderChange(float value)
        {
            _musicVolume = value;
            AppController.QueueMessage(new AudioManagerMessage(new SetVolumeMusicBySliderValue(value)));
        }

        public void OnSFXVolumeSliderChange(float value)
        {
            _sfxVolume = value;
            AppController.QueueMessage(new AudioManagerMessage(new SetVolumeSfxBySliderValue(value)));
        }

        /// <summary>
        /// Shows the language page and points the window button at OnBackToMain, ignoring the
        /// button index, with the exit shown as a back button.
        /// </summary>
        public void OnSelectLanguage()
        {
            ShowSettingsSabMenu(SettingsSubMenu.Language);
            _popUpController.setupWindowButton(idx => { OnBackToMain(); },
                0);
            _popUpController.setTitle(LANGUAGE);
            _popUpController.RedesignExitToBack(true);
        }

        public void OnSelectNotifications()
        {
            ShowSettingsSabMenu(SettingsSubMenu.Notifications);
            _popUpController.setupWindowButton(idx => { OnBackToMain(); },
                0);
            _popUpController.setTitle(NOTIFICATIONS);
            _popUpController.RedesignExitToBack(true);
        }

        /// <summary>
        /// A changed language or dialect restarts the app; in every case the main page, its
        /// original callback and its title captured in Init are then restored.
        /// </summary>
        public void OnBackToMain()
        {
            if (_previosLang != AppController.LocalizationManager.getCurrentLanguage() ||
                _previousDialect != AppController.LocalizationManager.getCurrentDialect())
            {
                AppController.Restart();
            }

            ShowSettingsSabMenu(SettingsSubMenu.Settings);
            _popUpController.setupWindowButton(_onButtonPressedFromMain,
                0);
            _popUpController.setTitle(_mainSubTitle);
            _popUpController.RedesignExitToBack(false);
        }

        /// <summary>
        /// Commits all four pending values and then persists them; without this call every edit
        /// made in the popup is dropped.
        /// </summary>
        public void SaveChanges()
        {
            _settings.ControlType = _controlType;
            _settings.MusicVolume = _musicVolume;
            _settings.SFXVolume = _sfxVolume;
            _settings.FlexibleJump = _flexibleJump;
            _settings.Save();
        }

        /// <summary>
        /// Only volume is reverted, because it is the only setting that was applied live; the
        /// pending fields and the control positions are left as they are.
        /// </summary>
        public void ResetChanges()
        {
            AppController.QueueMessage(new AudioManagerMessage(new SetVolumeMusicBySliderValue(_settings.MusicVolume)));
            AppController.QueueMessage(new AudioManagerMessage(new SetVolumeSfxBySliderValue(_settings.SFXVolume)));
        }

        /// <summary>
        /// The button stays disabled until a link event re-enables it. When the player is logged
        /// in, a confirmation popup is shown, and its button closes all popups, restarts the app
        /// and then logs out the Facebook account.
        /// </summary>
        private void FBButtonActivity()
        {
            fbButton.interactable = false;
            if (!_facebook.IsLoggedIn)
            {
                _facebook.Login();
            }
            else
            {
                AppController.PopupManager.ShowSingleButtonPopup(LOGOUT_FACEBOOK, "FB_LOGGED_OUT", "BUTTON_OK", _ =>
                {
                    AppController.PopupManager.CloseAllPopups();
                    AppController.Restart();
                    AppController.AccountManager.Logout(MinoVo.Social.AccountType.Facebook);
                });
            }
        }

        /// <summary>
        /// The label shows the login or logout key depending on the current Facebook login state.
        /// </summary>
        private void RefreshFBButton()
        {
            if (!_facebook.IsLoggedIn)
            {
                _socialLoginText.SetTextId( LOGIN_FACEBOOK);
            }
            else
            {
                _socialLoginText.SetTextId(LOGOUT_FACEBOOK);
            }
        }

        private void OnLinkUnlinckSuccessHandler(MinoVo.Social.AccountType obj)
        {
            fbButton.interactable = true;
            RefreshFBButton();
        }

        private void LikeUs()
        {
            Application.OpenURL("https://social.example/game-page");
        }

        private void More()
        {
            AppController.CompanyInfoManager.DisplayCorporateInfo();
        }

        private void Help()
        {
            AppController.CompanyInfoManager.DisplayCustomerSupportPage();
        }

        /// <summary>
        /// Rebuilds the page lookup from menuItems; it must run before ShowSettingsSabMenu can find
        /// any page.
        /// </summary>
        private void InitSettingsSubMenues()
        {
            _settingsSubMenues = new Dictionary<SettingsSubMenu, GameObject>();
            foreach (var item in menuItems)
            {
                _settingsSubMenues.Add(item.Type, item.SabMenu);
            }
        }

        private void StartTutorial()
        {
            AppController.PopupManager.ShowDualButtonPopup("POPUP_TUTORIAL_SETTINGS_TITLE",
                "POPUP_TUTORIAL_SETTINGS_DESC", "POPUP_TUTORIAL_SETTINGS_OK", "POPUP_TUTORIAL_SETTINGS_CANCEL",
                (index) =>
                {
                    // Index 0 is the confirm button: it fires the popup's window button and then
                    // opens the tutorial screen, and any other index does nothing.
                    if (index == 0)
                    {
                        _popUpController.WindowButtonPressed();
                        AppController.ScreensManager.ShowScreen(new TutorialGameScreenParams());
                    }
                });
        }

        /// <summary>
        /// Serializable so that menuItems can be filled in the Inspector.
        /// </summary>
        [Serializable]
        public struct SettingsSubMenuItem
        {
            public SettingsSubMenu Type;
            public GameObject SabMenu;
        }

        /// <summary>
        /// Deactivates every registered page and then activates the requested one, so only that
        /// page remains visible.
        /// </summary>
        private void ShowSettingsSabMenu(SettingsSubMenu type)
        {
            foreach (var item in _settingsSubMenues.Values)
            {
                item.SetActive(false);
            }

            _settingsSubMenues[type].SetActive(true);
        }

        /// <summary>
        /// Takes the values of EnumT in the order Enum.GetValues returns them and optionally
        /// filters them; the filter gets each value and its index in the unfiltered list. The
        /// options are built from enumName, startValue is selected by its position in the filtered
        /// list, and the chosen index is mapped back to a value for setter. For example, if EnumT
        /// has None, X and Y and the filter drops None, option 1 calls setter(Y).
        /// </summary>
        private void SetupDropdown<EnumT>(Dropdown dropdown, Func<EnumT, string> enumName, Action<EnumT> setter,
            EnumT startValue, Func<EnumT, int, bool> whereFunc = null)
        {
            var enumValues = Enum.GetValues(typeof(EnumT)).Cast<EnumT>().ToList();
            if (whereFunc != null)
            {
                enumValues = enumValues.Where(whereFunc).ToList();
            }

            dropdown.options = enumValues.Select(value => new Dropdown.OptionData(enumName.Invoke(value))).ToList();
            dropdown.value = enumValues.IndexOf(startValue);
            dropdown.onValueChanged.AddListener(value => { setter(enumValues[value]); });
        }

        /// <summary>
        /// Detaches the handlers added in Init so the account linker no longer calls into this
        /// destroyed popup.
        /// </summary>
        private void OnDestroy()
        {
            AppController.AccountManager.AccountLinker.OnLinkSuccess -= OnLinkUnlinckSuccessHandler;
            AppController.AccountManager.AccountLinker.OnUnlinkSuccess -= OnLinkUnlinckSuccessHandler;
            AppController.AccountManager.AccountLinker.OnLinkFailed -= OnLinkFailed;
        }

        /// <summary>
        /// Only re-enables the button; the label stays the same because the login state did not
        /// change.
        /// </summary>
        private void OnLinkFailed(MinoVo.Social.AccountType obj)
        {
            fbButton.interactable = true ;
        }
    }
}
