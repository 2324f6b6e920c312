/*
 * Drives the skills button under a character view. Init stores the app controller and binds the
 * click, RefreshForCharacter sets the label, text animation and medal count for the shown
 * character, and a click opens the character management screen for that same character. Init must
 * come first, since the medal lookup reads the wallet through the stored app controller.
 */
using Minovo.Core.Extensions.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class CharacterSkillsButtonController : MonoBehaviour
    {
        private const string SkillsString = "INSPECT_UPPER";
        private const string UpgradeSkillsString = "UPGRADE_SKILLS_UPPR";

        [SerializeField]
        private Animator _textAnimator;

        [SerializeField]
        private Button _button;

        [SerializeField]
        private TextMeshProUGUI _medals;

        [SerializeField]
        private LocalizedTextPro _localizedText;
        
        private AppController _appController;
        private Character _character;

        public void Init(AppController appController)
        {
            _appController = appController;
            _button.ReplaceOnClick(OnSkillsButton);
        }

        public void RefreshForCharacter(Character character)
        {
            _character = character;
            // The same flag switches both the text animation and the label, so they always change
            // together.
            var canUpgrade = character.IsUpgradable;

            _textAnimator.enabled = canUpgrade;
            _localizedText.SetTextId(canUpgrade ? UpgradeSkillsString : SkillsString);
            RefreshMedals(character.Grade);
        }

        public void SetInteractable(bool state)
        {
            _button.interactable = state;
        }

        private void RefreshMedals(CharacterGrade grade)
        {
            // The grade picks a currency key: the wallet is read with the key as is, while its
            // lowercased form names the picture in the text-with-picture string.
            var currencyKey = CharacterHelper.GradeToCurrency(grade);
            var listKey = currencyKey.ToLower();
            var currencyValue = _appController.PlayerGameManager.GetPlayerGame().Wallet.GetAmount(currencyKey).ToString();

            _medals.text = PriceExtensions.ToTextPicString(listKey, currencyValue);
        }

        private void OnSkillsButton()
        {
            // Uses the character stored by the last RefreshForCharacter, which is null if no
            // refresh has run yet.
            var screenParams = new CharacterManagementScreenParams(_character);
            _appController.ScreensManager.ShowScreen(screenParams);
        }
    }
}
