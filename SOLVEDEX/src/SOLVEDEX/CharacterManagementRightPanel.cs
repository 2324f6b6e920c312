/*
 * Right side of the character screen: a wallet bar, the character's special abilities, and four
 * attribute upgrade rows for tier, speed, cooldown and invulnerability time. Init creates the
 * wallet bar and passes the shared controllers to all four rows. Setup rebuilds the ability list
 * for a character and rebinds each row to its attribute type.
 */
using System.Collections.Generic;
using System.Linq;
using Minovo.Core.Extensions.Unity;
using RPC.Character;
using UnityEngine;
using Assets.GameAssets.Scripts;

namespace SOLVEDEX
{
    public class CharacterManagementRightPanel : MonoBehaviour
    {
        [SerializeField]
        Transform _topBarBriefAnchor;

        [SerializeField]
        Transform _abilitiesLayout;

        [SerializeField]
        RectTransform badge;

        [Header("Images")]
        [SerializeField]
        Transform _centralPlusText;

        [SerializeField]
        Transform _doublePlusTexts;

        [Header("Attribute Upgrade Panels")]
        [SerializeField]
        CharacterAttributeUpgradePanel _speedAttributeUpgradePanel;

        [SerializeField]
        CharacterAttributeUpgradePanel _cooldownAttributeUpgradePanel;

        [SerializeField]
        CharacterAttributeUpgradePanel _invulnerabilityAttributeUpgradePanel;
        
        [SerializeField]
        CharacterAttributeUpgradePanel _tierAttributeUpgradePanel;

        UIWalletController _uiWalletController;
        AppController _app;

        public void Init(CharacterManagementScreenController screenController, AppController appController)
        {
            _app = appController;
            _uiWalletController = UIWalletController.Instantiate(_topBarBriefAnchor);
            _uiWalletController.Init(appController);

            _speedAttributeUpgradePanel.Init(screenController, appController);
            _cooldownAttributeUpgradePanel.Init(screenController, appController);
            _invulnerabilityAttributeUpgradePanel.Init(screenController, appController);
            _tierAttributeUpgradePanel.Init(screenController, appController);
        }

        public void Setup(Character character)
        {
            // Materialized once because the abilities are both counted and iterated.
            List<SpecialAbilityInfo> characterAbilities = character.SpecialAbilities.ToList();
            
            SetupPlusTexts(characterAbilities.Count);

            // Old ability items are destroyed first, so items from the previous character don't
            // remain next to the new ones.
            _abilitiesLayout.DestroyChildren();

            foreach (var abilityInfo in characterAbilities)
            {
                CharacterAbilityItemPanel charAbilityItemPanel = CharacterAbilityItemPanel.Instantiate(_abilitiesLayout);
                charAbilityItemPanel.Init(_app, abilityInfo);
            }

            // Each row is tied to a fixed attribute type, and the row's Setup derives its process
            // key from it.
            _tierAttributeUpgradePanel.Setup(character, CharacterAttributeType.CharacterAttributeTier);
            _speedAttributeUpgradePanel.Setup(character, CharacterAttributeType.CharacterAttributeSpeed);
            _cooldownAttributeUpgradePanel.Setup(character, CharacterAttributeType.CharacterAttributeCooldownTime);
            _invulnerabilityAttributeUpgradePanel.Setup(character, CharacterAttributeType.CharacterAttributeInvulnerabilityTime);
        }

        /// <summary>
        /// Picks the plus separators between ability items. Two abilities show the central plus,
        /// three show the double plus, and any other count, such as 1 or 4, shows neither.
        /// </summary>
        void SetupPlusTexts(int abilitiesCount)
        {
            _centralPlusText.gameObject.SetActive(false);
            
            _doublePlusTexts.gameObject.SetActive(false);

            if (abilitiesCount == 2)
            {
                _centralPlusText.gameObject.SetActive(true);
            }
            else if (abilitiesCount == 3)
            {
                _doublePlusTexts.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Points the shared speech bubble at the badge with the skills info text.
        /// </summary>
        public void ShowSpeechBubble()
        {
            _app.SpeechBubble.Init(badge, "SKILLS_INFO_BADGE", true);
        }
    }
}
