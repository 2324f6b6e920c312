/*
 * Left side of the character screen: a medals panel plus two bonus buttons, one for retiring and
 * one for completing a character. Setup shows each button only while its bonus is unclaimed. It
 * wires each button to a claim handler or a preview handler, depending on whether the character
 * already qualifies. Claim handlers open a confirmation popup whose callback sends the reward
 * command and hides the button once the command is done. Preview handlers open the same popup with
 * a different message and its button hidden.
 */
using RPC.Character;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core;
using Minovo.Core;
using SOLVEDEX.Rpc.Character;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts;

namespace SOLVEDEX
{
    public class CharacterManagementLeftPanel : MonoBehaviour
    {
        [SerializeField]
        Transform _medalsPanelAnchor;

        [Header("Buttons")]
        [SerializeField]
        Button _retireBonusButton;
        
        [SerializeField]
        Button _completionBonusButton;

        MedalsPanel _medalsPanel;
        AppController _appController;
        Character _character;

        public void Init(AppController appController)
        {
            _appController = appController;
            
            _medalsPanel = MedalsPanel.Instantiate(_medalsPanelAnchor);
            _medalsPanel.Init(appController);
        }

        public void Setup(Character character)
        {
            _character = character;
            
            _retireBonusButton.gameObject.SetActive(!character.HasClaimedRetiredBonus);
            _completionBonusButton.gameObject.SetActive(!character.HasClaimedCompletionBonus);
            
            // Handlers are replaced on every Setup, so each button follows the state of the
            // character currently shown.
            if (character.IsRetired)
            {
                _retireBonusButton.ReplaceOnClick(OnRetireBonusButtonCharacterIsRetired);
            }
            else
            {
                _retireBonusButton.ReplaceOnClick(OnRetireBonusButtonIfCharacterNotRetired);
            }
            
            if (character.IsComplete)
            {
                _completionBonusButton.ReplaceOnClick(OnCompletionBonusButtonIfCharacterComplete);
            }
            else
            {
                _completionBonusButton.ReplaceOnClick(OnCompletionBonusButtonIfCharacterNotComplete);
            }
        }

        void OnRetireBonusButtonCharacterIsRetired()
        {
            _appController.PopupManager.ShowRetireAvailableBonusPopup(_character, "CHARACTER_RETIRE_POPUP_MESSAGE", delegate
            {
                // Set before sending, so the reward's currency animation starts at this button.
                UIWalletController.SetCurrencyAnimationStartFrom(_retireBonusButton.transform.position);

                RpcCommandManager.RpcCommands.Send<RewardRetireCharacterCommand>(_character.Uid).Done(cmd =>
                {
                    // The button is hidden only in the completion callback, not when the popup is
                    // confirmed.
                    _retireBonusButton.gameObject.SetActive(false);
                });
            });
        }

        void OnCompletionBonusButtonIfCharacterComplete()
        {
            _appController.PopupManager.ShowCompletionBonusAvailablePopup(_character, "CHARACTER_COMPLETION_POPUP_MESSAGE", delegate
            {
                UIWalletController.SetCurrencyAnimationStartFrom(_completionBonusButton.transform.position);

                // Same flow as the retire claim: animation origin first, then the command, then
                // the button is hidden once the command is done.
                RpcCommandManager.RpcCommands.Send<RewardCompleteCharacterCommand>(_character.Uid).Done(cmd =>
                {
                    _completionBonusButton.gameObject.SetActive(false);
                });
            });
        }
        
        void OnRetireBonusButtonIfCharacterNotRetired()
        {
           // With no callback and its button hidden, the popup only shows information about the
           // bonus.
           GenericPopupController popupController = _appController.PopupManager.ShowRetireAvailableBonusPopup(_character, "CHARACTER_PRERETIRE_POPUP_MESSAGE", null);
           popupController.GetButtonController().Hide();
        }
        
        void OnCompletionBonusButtonIfCharacterNotComplete()
        {
            GenericPopupController popupController = _appController.PopupManager.ShowCompletionBonusAvailablePopup(_character, "CHARACTER_PRECOMPLETION_POPUP_MESSAGE", null);
            popupController.GetButtonController().Hide();
        }
    }
}
