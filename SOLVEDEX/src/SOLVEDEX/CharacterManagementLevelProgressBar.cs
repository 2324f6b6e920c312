/*
 * Shows a character's experience bar, its text and level image. The whole bar is hidden for
 * characters not available to play, but the values are still filled in.
 */
using Minovo.Core.Extensions.Unity;
using MinoVo.Core;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts;

namespace SOLVEDEX
{
    public class CharacterManagementLevelProgressBar : MonoBehaviour
    {
        [SerializeField]
        ProgressBar _progressBar;

        [SerializeField]
        TextMeshProUGUI _cxpText;

        [SerializeField]
        CharacterLevelImage _currentCharacterLevelImage;

        public void Setup(Character character)
        {
            gameObject.SetActive(character.IsAvailableToPlay);
            
            _progressBar.Percent = character.TotalCurrentCxpProgress;
            _cxpText.text = character.TotalCurrentCxpProgressString;

            _currentCharacterLevelImage.Setup(character.Level);
        }
    }
}
