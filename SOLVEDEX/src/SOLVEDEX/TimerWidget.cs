/*
 * Counts a duration down once per second on screen. TryToStart stores the seconds and optional
 * callback, hides the widget when nothing is left, and arms ticking. Update then subtracts one
 * second each time more than a second has passed since _startTime, and StopTimer calls the
 * callback when the count reaches zero.
 */
using System;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    public class TimerWidget : MonoBehaviour
    {
        [SerializeField] TextMeshProUGUI _timer;

        private const float TICK_SECONDS_DURATION = 1.0f;

        private Action _timerStoppedCallback;

        private double _timeLeft;
        private float _startTime;

        private bool _ticking = false;

        /// <summary>
        /// The widget is deactivated when timeLeft is zero or below, and the callback is stored but
        /// never fired in that case because ticking never starts.
        /// </summary>
        public void TryToStart(double timeLeft, Action stopTimerCallBack = null)
        {
            _timerStoppedCallback = stopTimerCallBack;
            _timeLeft = timeLeft;

            StartTimer();

            gameObject.SetActive(timeLeft > 0d);

            if (timeLeft > 0d)
            {
                SetTimeToText(timeLeft);
            }
        }

        private void Update()
        {
            if (_ticking)
            {
                if (Time.time - _startTime > TICK_SECONDS_DURATION) // Have pass n 1 seconds
                {
                    // _startTime moves forward by exactly one second rather than jumping to the
                    // current time, so a long frame is caught up one tick per frame. For example,
                    // a start at 10 ticks after 11, which moves _startTime to 11.
                    _startTime++;
                    _timeLeft--;
                    SetTimeToText(_timeLeft);

                    if (_timeLeft <= 0d)
                    {
                        StopTimer();
                    }
                }
            }
        }

        private void SetTimeToText(double time)
        {
            _timer.text = MinoVo.Util.UnixTimeStampToDateTime(time).ToLongTimeString();
        }

        private void StartTimer()
        {
            // Rounding aligns ticks to whole seconds of game time, so a start at 10.4 counts from
            // 10.
            _startTime = Mathf.Round(Time.time);
            _ticking = _timeLeft > 0d;
        }

        private void StopTimer()
        {
            _ticking = false;

            if (_timerStoppedCallback != null)
            {
                _timerStoppedCallback.SafeInvoke();
            }
        }
    }
}
