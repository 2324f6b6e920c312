namespace SOLVEDEX
{
    using PBConfig;
    using TMPro;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// One arena of the arena selection carousel. The list view hands it its index; a tap brings it
    /// to the centre and opens the arena's room selection.
    /// </summary>
    public class ArenaCellController : MonoBehaviour
    {
        [SerializeField]
        private TextMeshProUGUI _title;
        [SerializeField]
        private TextMeshProUGUI _description;
        [SerializeField]
        private Button _button;

        private ArenaSelectionScreenController _screen;
        private ArenaConfig _config;

        private void ScrollCellIndex(int idx)
        {
            _screen = GetComponentInParent<ArenaSelectionScreenController>();
            var app = _screen.AppController;
            _config = app.ArenaManager.GetArena(idx);
            name = _config.Uid;

            _title.text = app.LocalizationManager.getLocalizedText(_config.Title);
            _description.text = app.LocalizationManager.getLocalizedText(_config.Description);

            _button.onClick.RemoveAllListeners();
            _button.onClick.AddListener(OnClick);
        }

        private void OnClick()
        {
            _screen.AppController.ArenaManager.SelectedArenaConfig = _config;
            _screen.SetFocus(this);
            _screen.OnSelectCell(_config);
        }
    }
}
