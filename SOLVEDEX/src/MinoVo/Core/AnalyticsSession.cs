/*
 * Tracks the time the app spends in the foreground as a session, driven by UnityEventForwarder
 * events subscribed in the constructor and removed in Dispose. Start and unpause begin a session,
 * and pause and quit end it. _sessionStarted keeps each change from firing twice. The id is set
 * from outside and these changes leave it alone.
 */
namespace MinoVo.Core
{
    using System;
    using global::Core;

    public class AnalyticsSession : ISession
    {
        private const int SessionInactiveThreshold = 60;

        /// <summary>
        /// Empty delegates as defaults let the events be raised without a null check.
        /// </summary>
        public event Action OnSessionStarted = () => {};
        public event Action OnSessionEnded = () => { };

        private string _sessionId;

        private long _sessionStartTime;
        private bool _sessionStarted;

        public AnalyticsSession()
        {
            UnityEventForwarder.Instance.OnApplicationPauseEvent += OnApplicationPaused;
            UnityEventForwarder.Instance.OnApplicationQuitEvent += OnApplicationQuit;
            UnityEventForwarder.Instance.StartEvent += BeginSession;
        }

        public string GetSessionId()
        {
            return _sessionId;
        }

        public long GetSessionLength()
        {
            // Seconds since the last begin; EndSession also resets the start time, so after an end
            // this counts from that end.
            return Facebook.Unity.Utilities.TotalSeconds(DateTime.Now) - _sessionStartTime;
        }

        private void OnApplicationQuit()
        {
            if (_sessionStarted)
            {
                EndSession();
            }
        }

        private void OnApplicationPaused(bool paused)
        {
            if (paused)
            {
                if (_sessionStarted)
                {
                    EndSession();
                }
            }
            else
            {
                if (!_sessionStarted)
                {
                    BeginSession();
                }
            }
        }

        private void BeginSession()
        {
            _sessionStartTime = Facebook.Unity.Utilities.TotalSeconds(DateTime.Now);
            _sessionStarted = true;
            OnSessionStarted();
        }

        private void EndSession()
        {
            // Handlers, including Analytics.EndSession, which disposes this session, run before
            // the state is reset.
            OnSessionEnded();
            _sessionStartTime = Facebook.Unity.Utilities.TotalSeconds(DateTime.Now);
            _sessionStarted = false;
        }

        public void SetSessionId(string sessionId)
        {
            _sessionId = sessionId;
        }

        public void Dispose()
        {
            UnityEventForwarder.Instance.OnApplicationPauseEvent -= OnApplicationPaused;
            UnityEventForwarder.Instance.OnApplicationQuitEvent -= OnApplicationQuit;
            UnityEventForwarder.Instance.StartEvent -= BeginSession;
        }
    }
}
