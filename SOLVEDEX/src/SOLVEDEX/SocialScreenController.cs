/*
 * Drives the social screen as a row of tab buttons, each paired with a panel through a TogglePanel
 * entry. Init binds the back button and wires each tab either to a coming-soon toast or to
 * SwitchToPanel. It then initialises every non-null panel with the AppController. Switching hides
 * the other shown panels and restyles the tab labels and backgrounds. The back button and, on
 * Android, the Escape key both return to the main screen.
 */
using System;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using MinoVo;
using Minovo.Core.Extensions.Unity;
using MinoVo.UI;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SocialScreenController : ScreenControllerBase<ScreenParamsBase>
    {
        /// <summary>
        /// An Inspector-filled tab entry. A ComingSoon tab never opens its panel, though that panel
        /// is still initialised.
        /// </summary>
        [Serializable]
        public struct TogglePanel
        {
            public UiPanelBase Panel;
            public Button PanelButton;
            public LocalizedTextPro ButtonLabel;
            public Image ButtonBackGround;
            public bool ComingSoon;
        }

        [Header("Panels"), SerializeField] private TogglePanel[] _togglePanels;

        [Header("Buttons"), SerializeField] private Button _backButton;

        [Header("Colours"), SerializeField] private Color _textEnabledColour;
        [SerializeField] private Color _textDisabledColour;

        private UIWalletController _topBarController;

        protected override void Init()
        {
            _backButton.ReplaceOnClick(OnBackButtonPressed);

            foreach (TogglePanel togglePan in _togglePanels)
            {
                // Entries missing a panel or a button get no click handler.
                if (togglePan.Panel != null && togglePan.PanelButton != null)
                {
                    if (togglePan.ComingSoon)
                    {
                        togglePan.PanelButton.ReplaceOnClick(SpawnComingSoon);
                    }
                    else
                    {
                        togglePan.PanelButton.ReplaceOnClick(() => { SwitchToPanel(togglePan); });
                    }
                }
            }

            // Initialises every non-null panel, including ComingSoon ones and ones without a
            // button.
            foreach (var panel in _togglePanels.Where(panel => panel.Panel != null))
                panel.Panel.Init(AppController);
        }

        private void SwitchToPanel(TogglePanel panel)
        {
            // Other shown panels are hidden first. The target is skipped so it is not hidden and
            // then shown again.
            foreach (var toggledPanel in _togglePanels)
                if (toggledPanel.Panel != null && toggledPanel.Panel.IsShown && toggledPanel.Panel != panel.Panel)
                    ShowHidePanel(toggledPanel, false);

            if (!panel.Panel.IsShown)
                ShowHidePanel(panel, true);

            // The select sound plays even when the target was already shown.
            InAppContext.SendPlayMessage(InAppContext.SoundType.Select, false);
        }

        private void ShowHidePanel(TogglePanel panel, bool show)
        {
            // The active tab gets the enabled text colour and a white background; an inactive tab
            // gets the disabled colour and a transparent background.
            panel.ButtonLabel.Text.color = show ? _textEnabledColour : _textDisabledColour;
            panel.ButtonBackGround.color = show ? Color.white : Color.clear;
            panel.Panel.Show(show);

        }

        private void OnBackButtonPressed()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.RegularContentTap);
            AppController.ScreensManager.ShowScreen(new MainScreenParams());
        }

        private void SpawnComingSoon()
        {
            GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
            var message = AppController.LocalizationManager.getLocalizedText("COMING_SOON");
            SOLVEDEX.AppController.QueueMessage(new PopupMessage(new FloatingText(message)));
        }

        /// <summary>
        /// OnGUI can fire several times per frame, so only an Escape KeyDown on Android builds
        /// counts as a back press.
        /// </summary>
        private void OnGUI()
        {
            if (AppDefinesConverter.UnityAndroid)
            {
                Event e = Event.current;
                if (e.isKey && e.type == EventType.KeyDown && e.keyCode == KeyCode.Escape)
                {
                    OnBackButtonPressed();
                    e.Use(); // use it up, so we won't receive it in the game loop, and we won't get two handlers to the same key press (exception: locked mouse cursor)
                }
            }
        }
    }
}
