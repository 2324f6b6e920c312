/*
 * Debug panel with one toggle bound to the ShowPlayersRect user setting; the toggle is wired on
 * init and unwired on close.
 */
using MinoVo;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
    public class DebugInGamePanelController : DebugPanelController {

        [SerializeField] private Toggle _rectToggle;

        public override void OnInit()
        {
            // The listener is added before isOn is set, so loading the stored value may fire it
            // and write the same value back.
            _rectToggle.onValueChanged.AddListener(RectToggleValueChanged);
            _rectToggle.isOn = appController.UserSettings.ShowPlayersRect;
        }

        public override void OnClose()
        {
            _rectToggle.onValueChanged.RemoveAllListeners();
        }

        private void RectToggleValueChanged(bool value) {
            appController.UserSettings.ShowPlayersRect = value;
        }
    }
}
