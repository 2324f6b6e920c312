/*
 * Command that shows a one-button popup with a title, description, button text and a close
 * callback that receives an int.
 */
using System;

namespace SOLVEDEX.Popup.Commands {
    public class ShowSingleButtonPopupCommand : PopupCommand {
        private readonly string _title;
        private readonly string _description;
        private readonly string _buttonOk;
        private readonly Action<int> _onClosed;

        private static readonly Action<int> Empty = a => { };


        public ShowSingleButtonPopupCommand(string title, string description, string buttonOK, Action<int> onClosed) {
            _title = title;
            _description = description;
            _buttonOk = buttonOK;
            _onClosed = onClosed;
        }

        /// <summary>
        /// The short form uses "BUTTON_OK" as the button text and the no-op Empty, so its callback
        /// is never null. The four-argument form stores whatever callback is passed, null included.
        /// </summary>
        public ShowSingleButtonPopupCommand(string title, string description) : this(title, description, "BUTTON_OK", Empty) { }

        public override void Execute(PopupManager instance) {
            instance.ShowSingleButtonPopup(_title, _description, _buttonOk, _onClosed);
        }
    }
}
