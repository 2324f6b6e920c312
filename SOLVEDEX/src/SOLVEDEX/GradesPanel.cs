/*
 * Chooses between two displays of a character's grades. When the character's family has more than
 * one member, it shows three grade panels for Common, Rare and Legendary, each wired to the
 * selection screen by Init. Otherwise it hides itself and shows a common-only group with stars and
 * an upgradable marker. Init wires the buttons once, and RefreshForCharacter is called for each
 * character to display.
 */
using Minovo.Core.Extensions.Unity;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GradesPanel : MonoBehaviour
    {
        [SerializeField] GradesPanelGrade _commonGradePanel;
        [SerializeField] GradesPanelGrade _rareGradePanel;
        [SerializeField] GradesPanelGrade _legendaryGradePanel;

        [SerializeField] GameObject _commonOnlyGroup;
        [SerializeField] StarsPanel _commonOnlyStarsPanel;
        [SerializeField] Image _commonOnlyUpgradableImage;

        public void Init(CharacterSelectionScreenController selectionScreenController)
        {
            _commonGradePanel.Init(selectionScreenController, CharacterGrade.Common);
            _rareGradePanel.Init(selectionScreenController, CharacterGrade.Rare);
            _legendaryGradePanel.Init(selectionScreenController, CharacterGrade.Legendary);
        }

        public void RefreshForCharacter(Character character)
        {
            int gradesCountForCharacter = character.CharacterFamily.CharacterCount;

            // The two objects are always set to opposite states. For example, a family of 1 hides
            // this panel and shows the common-only group, and a family of 3 does the reverse.
            gameObject.SetActive(gradesCountForCharacter > 1);
            _commonOnlyGroup.SetActive(gradesCountForCharacter <= 1);

            if (gradesCountForCharacter > 1) {
                _commonGradePanel.RefreshForCharacter(character);
                _rareGradePanel.RefreshForCharacter(character);
                _legendaryGradePanel.RefreshForCharacter(character);
            } else {
                RefreshForCommonOnly(character);
            }
        }

        void RefreshForCommonOnly(Character character)
        {
            _commonOnlyStarsPanel.Setup(character);
            _commonOnlyUpgradableImage.gameObject.SetActive(character.IsUpgradable);
        }
    }
}
