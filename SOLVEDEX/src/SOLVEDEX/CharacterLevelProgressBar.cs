/*
 * Builds the character level widget: the static Instantiate clones a prefab under an anchor, hands
 * it the localization manager and creates two level badges, then Setup fills the badges, the
 * experience text and the progress bar from the character's CharacterCxpProgressInfo. When Setup
 * is asked to animate, the bar starts at the previous-level progress and Animate fires the
 * animator trigger and bounces the badges. If the object is inactive at that moment, the request
 * is kept in _animated and replayed by OnEnable. Retired characters that did not just level up are
 * reduced to the retired text and the current badge.
 */
using Minovo.Core.Extensions.Unity;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class CharacterLevelProgressBar : MonoBehaviour
    {
        [Header("Values")]
        [SerializeField] private float _barSpeed = 2.0f;

        public Transform RetiredTextSpot;

        [SerializeField] private Transform _currentLevelImageAnchor;
        [SerializeField] private Transform _nextLevelImageAnchor;
        [SerializeField] private ProgressBar _progressBar;
        [SerializeField] private Animator _addXpAnimator;
        [SerializeField] private TextMeshProUGUI _cxpText;
        [SerializeField] private TextMeshProUGUI _cxpGainedText;
        [SerializeField] private GameObject _progressBarBG;

        /// <summary>
        /// These strings must match the parameter names in the animator assigned to _addXpAnimator,
        /// or SetTrigger and SetBool change nothing.
        /// </summary>
        private readonly string GAIN_XP_TRIGGER = "GainXP";
        private readonly string SHOW_XP_BAR = "show";
        private readonly string XP = "XP";

        private ILocalizationManager _localization;
        private CharacterLevelImage _currentCharacterLevelImage;
        private CharacterLevelImage _nextCharacterLevelImage;
        private bool _animated;

        /// <summary>
        /// Call order matters: children of the anchor are destroyed first so repeated calls do not
        /// stack widgets, and _localization is assigned here because Setup reads it when building
        /// the gained-experience text. With onlyBadge the bar, its background and both texts are
        /// hidden, but the badges are still created.
        /// </summary>
        public static CharacterLevelProgressBar Instantiate(Transform anchor, AppController appController, bool onlyBadge = false)
        {
            anchor.DestroyChildren();
            var go = Instantiate(Resources.Load<GameObject>("CharacterLevelProgressBar"), anchor, false);
            CharacterLevelProgressBar bar = go.GetComponent<CharacterLevelProgressBar>();

            if (onlyBadge)
            {
                bar.HideProgressBar();
            }

            bar._localization = appController.LocalizationManager;
            bar.InstantateLevelImages();
            return bar;
        }

        /// <summary>
        /// Replays an animation that Setup requested while the object was inactive, because Setup
        /// only animates when isActiveAndEnabled is true.
        /// </summary>
        private void OnEnable()
        {
            if (_animated)
            {
                Animate();
            }
        }

        /// <summary>
        /// A pending animation survives disabling only if a character has been set, since Animate
        /// reads _character and would fail without it.
        /// </summary>
        private void OnDisable()
        {
            _animated &= _character != null;
        }

        private void InstantateLevelImages()
        {
            _currentCharacterLevelImage = CharacterLevelImage.Instantiate(_currentLevelImageAnchor);
            _nextCharacterLevelImage = CharacterLevelImage.Instantiate(_nextLevelImageAnchor);
        }

        private Character _character;

        /// <summary>
        /// Expects the widget to come from Instantiate, so _localization and both badges exist. For
        /// the gained-experience text, GetLastCxpGained is prefixed with a plus sign and followed
        /// by the localized XP word.
        /// </summary>
        public void Setup(Character character, bool animated = false)
        {
            bool isCharacterRetired = character.IsRetired;
            _animated = animated;
            _character = character;

            if (_cxpGainedText != null)
            {
                _cxpGainedText.text = "+" + character.GetLastCxpGained() + " " + _localization.getLocalizedText(XP);
            }

            CharacterCxpProgressInfo progressInfo = character.CurrentLevelCxpProgress;
            int levelNumber = character.Level;
            int nextLevelNumer = levelNumber + 1;
            int maxLevelNumber = character.MaxLevel;

            // Clamps the next badge at the cap. For example, with level 10 and max level 10 both
            // badges show 10.
            if (nextLevelNumer > maxLevelNumber)
            {
                nextLevelNumer = maxLevelNumber;
            }

            // After a level-up the badges show the step just completed. A character that has just
            // reached level 5 shows 4 and 5, while one still inside level 5 shows 5 and 6.
            if (_currentCharacterLevelImage != null)
            {
                _currentCharacterLevelImage.Setup(progressInfo.PreviouslyLeveledUp ? levelNumber - 1 : levelNumber);
            }

            if (_nextCharacterLevelImage != null)
            {
                _nextCharacterLevelImage.Setup(progressInfo.PreviouslyLeveledUp ? levelNumber : nextLevelNumer);
            }

            // An animated setup starts the bar at the progress held before the last gain. A static
            // setup jumps straight to the current progress.
            if (_animated)
            {
                _progressBar.Percent = progressInfo.PreviousLevelCxpProgressNorm;
            }
            else
            {
                _progressBar.Percent = progressInfo.CurrentLevelCxpProgressNorm;
            }

            // Every child is hidden first, then only the retired text and the current badge anchor
            // are turned back on. The animator is disabled so it cannot re-show the hidden parts.
            if (isCharacterRetired && !progressInfo.PreviouslyLeveledUp)
            {
                for (int i = 0; i < transform.childCount; i++)
                {
                    Transform child = transform.GetChild(i);
                    child.gameObject.SetActive(false);
                }

                RetiredTextSpot.gameObject.SetActive(true);
                _currentLevelImageAnchor.gameObject.SetActive(true);

                _addXpAnimator.enabled = false;
                _addXpAnimator.StopPlayback();

                _currentCharacterLevelImage.Show(true);
            }

            // Animates immediately only when the object is active. Otherwise _animated stays true
            // and OnEnable runs it later. A retired character animates only when its progress
            // records a level-up.
            if (_animated && isActiveAndEnabled)
            {
                if (!isCharacterRetired)
                {
                    Animate();
                }
                else if (progressInfo.PreviouslyLeveledUp)
                {
                    Animate();
                }
            }

            _cxpText.text = progressInfo.CurrentLevelCxpProgressString;
        }

        /// <summary>
        /// Toggles the animator's show parameter and both badges together, so the bar and badges
        /// appear and disappear as one unit.
        /// </summary>
        public void Show(bool show)
        {
            _addXpAnimator.SetBool(SHOW_XP_BAR, show);
            _currentCharacterLevelImage.Show(show);
            _nextCharacterLevelImage.Show(show);
        }

        /// <summary>
        /// Unity's object bool check skips all effects when no animator is assigned. _animated is
        /// cleared in either case, so a request runs at most once. The badges bounce only when no
        /// level-up is recorded.
        /// </summary>
        private void Animate()
        {
            if (_addXpAnimator)
            {
                _addXpAnimator.SetTrigger(GAIN_XP_TRIGGER);
                Show(true);

                if (!_character.CurrentLevelCxpProgress.PreviouslyLeveledUp)
                {
                    _currentCharacterLevelImage.Bounce();
                    _nextCharacterLevelImage.Bounce();
                }
            }

            _animated = false;
        }

        /// <summary>
        /// Hides every bar-related part but leaves the level badges visible. Instantiate uses it
        /// for the badge-only mode.
        /// </summary>
        public void HideProgressBar()
        {
            _addXpAnimator.enabled = false;
            _progressBar.gameObject.SetActive(false);
            _progressBarBG.SetActive(false);
            _cxpText.gameObject.SetActive(false);
            _cxpGainedText.gameObject.SetActive(false);
        }
        
        private void StartProgressBar()
        {
            CharacterCxpProgressInfo currentLevelProgress = _character.CurrentLevelCxpProgress;
            int thisLevelCxp = _character.GetCxpForLevel(_character.Level);
            float time = 0.0f;
            int level = _character.Level;
            int nextLevel = level + 1;

            if (nextLevel > _character.MaxLevel)
            {
                nextLevel = _character.MaxLevel;
            }

            GenericProgressBarContext.SendPlayMessage(GenericProgressBarContext.SoundType.Increase);

            if (currentLevelProgress.PreviouslyLeveledUp)
            {
                time = (thisLevelCxp - (_character.TotalCurrentCxp - _character.GetLastCxpGained())) / _barSpeed;

                DOTween.To(() => _progressBar.Percent, x => _progressBar.Percent = x, 1f, time)
                       .SetEase(Ease.OutQuad)
                       .OnComplete(() => 
                       {
                            _currentCharacterLevelImage.Setup(level);
                            _nextCharacterLevelImage.Setup(nextLevel);
                            _currentCharacterLevelImage.Bounce();
                            _nextCharacterLevelImage.Bounce();
                            _progressBar.Percent = 0f;
                            time = (_character.TotalCurrentCxp - thisLevelCxp) / _barSpeed;

                            DOTween.To(() => _progressBar.Percent, x => _progressBar.Percent = x, _character.Level == _character.MaxLevel ? 1f : currentLevelProgress.CurrentLevelCxpProgressNorm, time)
                                    .SetEase(Ease.InQuad)
                                    .OnComplete(() => 
                                { 
                                    GenericProgressBarContext.SendStopMessage(GenericProgressBarContext.SoundType.Increase);
                                } );
                       } );
            }
            else
            {
                time = _character.GetLastCxpGained() / _barSpeed;

                DOTween.To(() => _progressBar.Percent, x => _progressBar.Percent = x, currentLevelProgress.CurrentLevelCxpProgressNorm, time)
                       .SetEase(Ease.InQuad)
                       .OnComplete(() =>
                       {
                           GenericProgressBarContext.SendStopMessage(GenericProgressBarContext.SoundType.Increase);
                       });
            }
        }
    }
}
