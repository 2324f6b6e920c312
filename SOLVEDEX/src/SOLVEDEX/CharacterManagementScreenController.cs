/*
 * Manages one character across a podium panel, a left panel and a right panel. Init wires each
 * panel to this controller and the app, hooks the change-skin button, and shows the character from
 * the screen params or else the active character. SetupFamily, SetupCharacter and Refresh push a
 * character into the panels. Only SetupCharacter stores _character, which Refresh, the skin popup
 * and OnBuySkin all read. Refresh therefore logs an error and does nothing until SetupCharacter
 * has run, because Init does not set _character.
 */
using Minovo.Core.Extensions.Unity;
using UnityEngine;

namespace SOLVEDEX
{
    public class CharacterManagementScreenController : ScreenControllerBase<CharacterManagementScreenParams>
    {
        [SerializeField] private CharacterFamilySelectionPanel _familySelectionPanel;
        [SerializeField] private CharacterPodiumPanel _characterPodiumPanel;
        [SerializeField] private CharacterManagementLeftPanel _leftPanel;
        [SerializeField] private CharacterManagementRightPanel _rightPanel;
        [SerializeField] private UnityEngine.UI.Button _changeSkinButton;
        /// <summary>
        /// Written only by SetupCharacter.
        /// </summary>
        private Character _character;

        protected override void Init()
        {
                _familySelectionPanel.Init(this, AppController);
                _characterPodiumPanel.Init(this, AppController);
                _leftPanel.Init(AppController);
                _rightPanel.Init(this, AppController);

                _changeSkinButton.ReplaceOnClick(OnChangeSkinButton);

                var charsManager = AppController.CharactersManager;
                // A character passed in the screen params takes precedence over the manager's
                // active character.
                var character = ScreenParams.selectedChar ?? charsManager.ActiveCharacter;

                _characterPodiumPanel.Setup(character);

                _leftPanel.Setup(character);

                _rightPanel.Setup(character);
        }

        public void SetupFamily(CharacterFamily family)
        {
            // Shows the family's first non-retired character but leaves _character unchanged.
            var character = family.FirstNotRetiredCharacter;

            _characterPodiumPanel.Setup(character);

            _leftPanel.Setup(character);

            _rightPanel.Setup(character);
        }

        public void SetupCharacter(Character character)
        {
            _character = character;

            // Unlike SetupFamily and Refresh, this does not redraw the podium.
            _leftPanel.Setup(character);

            _rightPanel.Setup(character);

            // The skin button is visible only when the character owns at least one skin.
            _changeSkinButton.gameObject.SetActive(character.OwnedSkins().Count > 0);
        }

        public void Refresh()
        {
            if (_character == null)
            {
                Debug.LogError("Can not refresh before setup");
                return;
            }

                _characterPodiumPanel.Setup(_character);

                _leftPanel.Setup(_character);

                _rightPanel.Setup(_character);

        }

        private void OnChangeSkinButton()
        {
            AppController.PopupManager.ShowBuyCharSkinPopup(OnBuySkin,_character);
        }

        private void OnBuySkin(int idx)
        {
            // If an override skin is set but the character's owned-skins lookup reports it as not
            // owned, a message clears the override by sending null. The podium is redrawn in
            // either case.
            if (!string.IsNullOrEmpty(_character.OverridedSkin) && !_character.OwnedSkins()[_character.OverridedSkin])
            {
                AppController.TriggerMessage(new PlayerGame.PlayerGameMessage(new PlayerGame.Commands.SetOverrideSkinForCharacter(_character.Uid, null)));
            }
            _characterPodiumPanel.Setup(_character);
        }
    }
}
