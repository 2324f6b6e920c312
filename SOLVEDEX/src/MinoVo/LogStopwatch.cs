/*
 * Times code sections and logs the elapsed milliseconds in a Unity rich-text color tag.
 */
using System.Diagnostics;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace MinoVo
{
    public class LogStopwatch
    {
        private readonly Stopwatch _stopWatch = new Stopwatch();
        private readonly string _color = "green";

        public LogStopwatch()
        {
        }

        public LogStopwatch(string color)
        {
            _color = color;
        }

        public void Start()
        {
            _stopWatch.Start();
        }

        /// <summary>
        /// Stops the timer, logs, and resets it, so the next Start counts from zero.
        /// </summary>
        public void StopLog(string log)
        {
            _stopWatch.Stop();
            Debug.LogFormat("<color={0}>{1} in {2}</color>", _color, log, _stopWatch.ElapsedMilliseconds);
            _stopWatch.Reset();
        }

        /// <summary>
        /// Restarts the timer after logging, so each log covers only the time since the previous
        /// one.
        /// </summary>
        public void StopLogRestart(string log)
        {
            StopLog(log);
            _stopWatch.Start();
        }
    }
}
