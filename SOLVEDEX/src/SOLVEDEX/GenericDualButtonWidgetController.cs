/*
 * Runs an accept and a reject button pair. It stores a callback for each and labels them by button
 * type. SetupButtons hides the widget and clears both callbacks for ButtonType.One. Otherwise it
 * shows the widget, keeps the callbacks and sets yes/no or ok/cancel text ids. Awake wires the
 * button clicks to OnAccept and OnReject. When _appController is set, these may play a sound
 * through the generic audio context, then they invoke the stored callback.
 */
using SOLVEDEX;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GenericDualButtonWidgetController : MonoBehaviour
    {
        [SerializeField]
        private Button _rejectButton;
        [SerializeField]
        private Button _acceptButton;
        [SerializeField]
        private ButtonType _buttonType;

        private Action _onAccept;
        private Action _onReject;
        private AppController _appController;

        public enum ButtonType
        {
            One,
            YesNo,
            OkCancel,
        }

        public void SetupButtons(ButtonType type, Action onAccept, Action onReject)
        {
            // The widget is active only for YesNo or OkCancel.
            gameObject.SetActive(type == ButtonType.One ? false : true);

            print((type == ButtonType.One ? false : true) + " setupButtons");
            if (type == ButtonType.One)
            {
                _onAccept = null;
                _onReject = null;
            }
            else
            {
                _onAccept = onAccept;
                _onReject = onReject;
                // A button with no LocalizedTextPro child gives null here, and SetId then leaves
                // its label unchanged.
                LocalizedTextPro acceptText = _acceptButton.GetComponentInChildren<LocalizedTextPro>();
                LocalizedTextPro cancelText = _rejectButton.GetComponentInChildren<LocalizedTextPro>();
                switch (type)
                {
                    case ButtonType.One:
                    case ButtonType.YesNo:
                    default:
                        SetId(acceptText, "BUTTON_YES");
                        SetId(cancelText, "BUTTON_NO");
                        break;
                    case ButtonType.OkCancel:
                        SetId(acceptText, "BUTTON_OK");
                        SetId(cancelText, "BUTTON_CANCEL");
                        break;
                }
            }
        }

        protected virtual void OnAccept()
        {
            if (_appController != null)
            {
                // The sound plays when popups are not stacked over each other, or when the app
                // settings allow button sounds while they are.
                if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.Select);
                }
            }
            _onAccept.SafeInvoke();
        }

        protected virtual void OnReject()
        {
            if (_appController != null)
            {
                if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
                {
                    // Reject plays the LockedContentTap sound, where accept plays Select.
                    Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SendPlayMessage(Assets.GameAssets.Scripts.Context.Audio.Generic.GenericContext.SoundType.LockedContentTap);
                }
            }
            _onReject.SafeInvoke();
        }

        /// <summary>
        /// Listeners are added once here, so later SetupButtons calls only swap the stored
        /// callbacks and never stack extra listeners.
        /// </summary>
        private void Awake()
        {
            _acceptButton.onClick.AddListener(OnAccept);
            _rejectButton.onClick.AddListener(OnReject);
        }

        private void SetId(LocalizedTextPro text, string id)
        {
            if (text != null)
            {
                text.SetTextId(id);
            }
        }
    }
}
