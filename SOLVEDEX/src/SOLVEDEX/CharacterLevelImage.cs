/*
 * Displays a level badge with a per-level sprite and number, driving show and bounce states on an
 * optional animator. The static Instantiate empties the anchor before loading the prefab from
 * Resources, so an anchor holds one badge at a time.
 */
using Minovo.Core.Extensions.Unity;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace SOLVEDEX
{
    public class CharacterLevelImage : MonoBehaviour
    {
        [SerializeField] private Animator _badgeAnimator;
        [SerializeField] private Transform _badge;

        private Image _levelImage;
        private TextMeshProUGUI _levelText;
        /// <summary>
        /// -1 marks that no level is set yet, so the first Setup with any other level goes through.
        /// </summary>
        private int _currentLevel = -1;

        private readonly string LEVEL_BADGE_BOUNCE = "bounce";
        private readonly string LEVEL_BADGE_SHOW = "show";


        public static CharacterLevelImage Instantiate(Transform anchor)
        {
            anchor.DestroyChildren();
            var charLevelGO = Instantiate(Resources.Load<GameObject>("CharacterLevelImage"), anchor);
            return charLevelGO.GetComponent<CharacterLevelImage>();
        }

        public void Setup(int level)
        {
            // Repeating the current level returns early, skipping the sprite load and not calling
            // Show again.
            if (level == _currentLevel)
            {
                return;
            }
            
            if (_levelImage == null)
            {
                _levelImage = _badge.GetComponent<Image>();
            }
            
            if (_levelText == null)
            {
                _levelText = _badge.GetComponentInChildren<TextMeshProUGUI>();
            }
            
            // Sprites are looked up by name; for example, level 3 loads LevelIcons/LevelIcon3.
            _levelImage.sprite = Resources.Load<Sprite>($"LevelIcons/LevelIcon{level}");
            _currentLevel = level;
            _levelText.text = level.ToString();
            Show(true);
        }

        public void Bounce()
        {
            if (_badgeAnimator)
            {
                _badgeAnimator.SetTrigger(LEVEL_BADGE_BOUNCE);
            }
        }

        public void Show(bool show)
        {
            if (_badgeAnimator)
            {
                _badgeAnimator.SetBool(LEVEL_BADGE_SHOW, show);
            }
        }
    }
}
