/*
 * Draws an attribute level as a row of fill images. Levels already reached are shown full, and the
 * slot for the next level can show partial progress.
 */
using System.Collections.Generic;
using Minovo.Core.Extensions.Unity;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class LevelValueProgressBar : MonoBehaviour
    {
        [SerializeField]
        List<Image> _fillerImages;

        int _currentLevel;

        public void SetLevel(int level)
        {
            _currentLevel = level;
            
            for (int i = 0; i < _fillerImages.Count; i++)
            {
                // With level 2 and five images, images 0 and 1 are shown full while images 2 to 4
                // are hidden and empty.
                bool isActive = i < _currentLevel;

                _fillerImages[i].enabled = isActive;

                _fillerImages[i].fillAmount = isActive ? 1f : 0f;
            }
        }

        public void SetProgress(float progress)
        {
            // The next level's slot is at index _currentLevel, clamped to the last image. At level
            // 5 with five images, the last image is overwritten.
            int imageIndex = Mathf.Clamp(_currentLevel, 0, _fillerImages.Count - 1);

            _fillerImages[imageIndex].fillAmount = progress;
            _fillerImages[imageIndex].enabled = true;
        }
    }
}
