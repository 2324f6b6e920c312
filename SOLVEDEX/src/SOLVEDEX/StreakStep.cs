/*
 * Shows one numbered step of a win streak, choosing one of four sprites by comparing the step
 * number with the current streak and by whether the info comes from a win.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class StreakStep : MonoBehaviour
    {
        [SerializeField]
        private Sprite _pendingSprite;
        [SerializeField]
        private Sprite _failedSprite;
        [SerializeField]
        private Sprite _nextSprite;
        [SerializeField]
        private Sprite _completedSprite;
        private Image _stepImage;
        private TextMeshProUGUI _numberText;

        void Awake()
        {
            _stepImage = GetComponent<Image>();
            _numberText = transform.Find("Text").GetComponent<TextMeshProUGUI>();
        }

        public void Init(int number, BaseStreakChangeInfo streakChangeInfo)
        {
            _numberText.text = number.ToString();
            // This starting value is always overwritten by one of the branches below.
            var state = StepState.Completed;

            var streak = streakChangeInfo.ConsecutiveWins;
            
            // Steps below the streak are done and steps above it are upcoming; the step equal to
            // the streak is completed for win info and Failed for any other info type.
            if (streak > number)
            {
                state = StepState.Completed;
            }
            else if (streak < number)
            {
                // Only the step right after the current streak is Next; for a streak of 2, step 3
                // is Next and step 4 Pending.
                var nextToCurrentStep = number - streak == 1;
                if (nextToCurrentStep)
                {
                    state = StepState.Next;
                }
                else
                {
                    state = StepState.Pending;
                }
            }
            else if (streakChangeInfo is StreakChangeInfoOnWin)
            {
                state = StepState.Completed;
            }
            else
            {
                state = StepState.Failed;
            }

            SetState(state);
        }

        private void SetState(StepState state)
        {
            // A state without a case would leave the sprite unchanged; each of the four values has
            // one.
            switch (state)
            {
                case StepState.Pending:
                    _stepImage.sprite = _pendingSprite;
                    break;
                case StepState.Failed:
                    _stepImage.sprite = _failedSprite;
                    break;
                case StepState.Next:
                    _stepImage.sprite = _nextSprite;
                    break;
                case StepState.Completed:
                    _stepImage.sprite = _completedSprite;
                    break;
            }
        }

        private enum StepState : byte
        {
            Pending,
            Failed,
            Next,
            Completed
        }
    }
}
