/*
 * One editable row of the champions debug list. Init caches the player's state for one character,
 * shows its name, grade, family, level, experience, tier and attribute levels, and hooks up the
 * inputs and toggles. Edits to experience, tier and attributes change only the cached state
 * objects, clamped to fixed ranges, until SendUpdateToServer pushes them in a debug command. The
 * ownership toggle instead acts on the player game at once.
 */
using SOLVEDEX.Popup;
using PBGame;
using UnityEngine;
using UnityEngine.UI;
using System;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Rpc.Debug;

namespace SOLVEDEX {
    public class DebugCharacterCellController : MonoBehaviour {
        private AppController _app;
        private IPlayerGame _player;
        [SerializeField] private CharacterImage icon;
        [SerializeField] private Text uid;
        [SerializeField] private Text charName;
        [SerializeField] private Text charGrade;
        [SerializeField] private Text charFamily;
        [SerializeField] private Text level;
        [SerializeField] private Text exp;
        [SerializeField] private InputField _inputExp;
        [SerializeField] private Text tier;
        [SerializeField] private InputField _inputTier;
        [SerializeField] private Text cooldown;
        [SerializeField] private InputField _inputCd;
        [SerializeField] private Text speed;
        [SerializeField] private InputField _inputSpeed;
        [SerializeField] private Text invulnerability;
        [SerializeField] private InputField _inputInvul;
        [SerializeField] private Toggle _owned;
        [SerializeField] private Toggle _special;

        /// <summary>
        /// Both states come from the player in Init and are the objects the edit handlers mutate;
        /// the attributes object is written back into the character state before sending.
        /// </summary>
        private CharacterState _characterState;
        private CharacterAttributesState _attributesState;
        private Character _hero;
        public void SendUpdateToServer() {
            // Reattaches the edited attribute levels before the state is placed in the command
            // together with the player's owned characters; a floating 'Updated' text confirms the
            // send.
            _characterState.Attributes = _attributesState;
            RpcCommandManager.RpcCommands.Send<CharacterDebugCommand>(_characterState, _app.PlayerGameManager.GetPlayerGame().GetOwnedCharacters());
            AppController.TriggerMessage(new PopupMessage(new Popup.Commands.FloatingText("Updated")));
        }

        public void Init(Character hero, AppController app) {
            _app = app;
            _player = app.PlayerGameManager.GetPlayerGame();
            _characterState = _player.GetCharacterState(hero.Uid);
            _attributesState = _characterState.Attributes;
            _hero = hero;
            icon.Setup(hero.Uid, CharacterPrefabType.UIIcon, false, -1);
            uid.text = hero.Uid;
            charName.text = hero.LocalizedFullName;
            charFamily.text = hero.LocalizedFamilyName;
            charGrade.text = hero.LocalizedGradeName;
            // Toggle values are set before their listeners are added, so filling the row does not
            // fire ToggleOwned or ToggleSpecialAbility.
            _owned.isOn = hero.IsOwned;
            _special.isOn = _characterState.SpecialAbilityUnlocked;
            _owned.onValueChanged.AddListener(ToggleOwned);
            _special.onValueChanged.AddListener(ToggleSpecialAbility);

            level.text = hero.Level.ToString();
            exp.text = _characterState.Cxp.ToString();
            tier.text = hero.TierNumber.ToString();
            cooldown.text = _attributesState.CooldownTimeAttributeLevel.ToString();
            speed.text = _attributesState.SpeedAttributeLevel.ToString();
            invulnerability.text = _attributesState.InvulnerabilityAttributeLevel.ToString();

            // All five handlers run when editing ends; text that is not a whole number is ignored
            // and leaves label and state unchanged.
            _inputExp.onEndEdit.AddListener(ExpEdited);
            _inputTier.onEndEdit.AddListener(TierEdited);
            _inputCd.onEndEdit.AddListener(CooldownEdited);
            _inputSpeed.onEndEdit.AddListener(SpeedEdited);
            _inputInvul.onEndEdit.AddListener(InvulnerabilityEdited);
        }

        private void ExpEdited(string cxp) {
            if (Int32.TryParse(cxp, out int amount)) {
                // Experience is clamped to 0..500, so entering 750 shows and stores 500, and
                // entering -3 stores 0.
                exp.text = Math.Clamp(amount, 0, 500).ToString();
                _characterState.Cxp = Math.Clamp(amount, 0, 500);
                // The level is read again from the hero after the experience change rather than
                // kept from Init.
                level.text = _hero.Level.ToString();
            }
        }

        private void TierEdited(string heroTier) {
            if (Int32.TryParse(heroTier, out int tier)) {
                // The label shows tier 1..3 while the stored look-tier level is zero-based 0..2:
                // entering 3 stores 2, entering 7 shows 3 and stores 2, and entering 0 shows 1 and
                // stores 0.
                this.tier.text = Math.Clamp(tier, 1, 3).ToString();
                _attributesState.LookTierAttributeLevel = Math.Clamp(tier - 1, 0, 2);
            }
        }

        private void CooldownEdited(string cd) {
            if (Int32.TryParse(cd, out int cooldown)) {
                // Cooldown, speed and invulnerability levels share the range 0..5; entering 9
                // shows and stores 5.
                this.cooldown.text = Math.Clamp(cooldown, 0, 5).ToString();
                _attributesState.CooldownTimeAttributeLevel = Math.Clamp(cooldown, 0, 5);
            }
        }

        private void SpeedEdited(string spd) {
            if (Int32.TryParse(spd, out int speed)) {
                this.speed.text = Math.Clamp(speed, 0, 5).ToString();
                _attributesState.SpeedAttributeLevel = Math.Clamp(speed, 0, 5);
            }
        }

        private void InvulnerabilityEdited(string invul) {
            if (Int32.TryParse(invul, out int invulnerability)) {
                this.invulnerability.text = Math.Clamp(invulnerability, 0, 5).ToString();
                _attributesState.InvulnerabilityAttributeLevel = Math.Clamp(invulnerability, 0, 5);
            }
        }

        private void ToggleOwned(bool state) {
            // Reads the toggle rather than the argument. Adding is skipped when the player already
            // has the character, while unticking always calls RemoveCharacter.
            if (_owned.isOn) {
                if (!_player.IsCharacterGotByPlayer(_hero.Uid)) {
                    _player.AddCharacter(_hero.Uid);
                }
            } else {
                _player.RemoveCharacter(_hero.Uid);
            }
        }

        private void ToggleSpecialAbility(bool state) {
            // Only the cached state changes here; it reaches the server with the next
            // SendUpdateToServer.
            _characterState.SpecialAbilityUnlocked = _special.isOn;
        }
    }
}
