/*
 * Drives one grade button in the grades panel. Init stores the grade and replaces the button's
 * click handler, so a click hides the listed objects and asks the selection screen to switch to
 * that grade. RefreshForCharacter shows the button only if the family has a member of this grade.
 * It fills the stars from that member and lights the indicator and upgrade arrow for the current
 * grade.
 */
using System.Collections.Generic;

using Minovo.Core.Extensions.Unity;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class GradesPanelGrade : MonoBehaviour
    {
        [SerializeField] StarsPanel _starsPanel;
        [SerializeField] Button _button;
        [SerializeField] Image _onIndicator;
        [SerializeField] Image _upgradeArrow;

        [SerializeField] private List<GameObject> _hideOnClickList;

        private CharacterGrade _grade;

        public void Init(CharacterSelectionScreenController screenController, CharacterGrade grade)
        {
            _grade = grade;

            _button.ReplaceOnClick(() => {

                if (_hideOnClickList != null)
                {
                    foreach (var btn in _hideOnClickList)
                    {
                        btn.SetActive(false);
                    }
                }
                
                screenController.ChangeGrade(grade);
            });
        }

        public void RefreshForCharacter(Character character)
        {
            CharacterFamily family = character.CharacterFamily;
            Character gradeCharacter = family.GetCharacter(_grade);

            // A family with no character of this grade hides the button and skips the rest.
            gameObject.SetActive(gradeCharacter != null);

            if (gradeCharacter == null) {
                return;
            }

            _starsPanel.Setup(gradeCharacter);
            bool isCurrentGrade = character.Grade.Equals(_grade);
            _onIndicator.gameObject.SetActive(isCurrentGrade);
            // The arrow needs both conditions: this is the character's own grade, and that grade's
            // character is upgradable.
            _upgradeArrow.gameObject.SetActive(isCurrentGrade && gradeCharacter.IsUpgradable);
        }
    }
}
