/*
 * Stores a LevelUpAnimation handed to Init, and when ShowCharacter runs it asks that animation to
 * show the character level-up, if one was given.
 */
using UnityEngine;

namespace SOLVEDEX
{
    public class BurstAnimationController : MonoBehaviour
    {
        LevelUpAnimation _levelUpAnim;

        public void Init(LevelUpAnimation lvlUpAnim)
        {
            _levelUpAnim = lvlUpAnim;
        }

        void ShowCharacter()
        {
            if (_levelUpAnim)
            {
                _levelUpAnim.ShowCharacterLevelUp();
            }
        }
    }
}
