/*
 * Drives one badge's Animator for the single Notifier chosen in the inspector. Init plays the idle
 * state and subscribes to the centre's OnNotifierStateUpdated. Events for other notifiers are
 * ignored, and matching ones play the animator state for their NotifierStateType. OnDestroy
 * removes the subscription.
 */
namespace SOLVEDEX
{
    using SOLVEDEX;
    using UnityEngine;

    public class NotifierBadge : MonoBehaviour
    {
        [SerializeField]
        private Animator _animBadge;
        [SerializeField]
        private InGameNotificationCentre.Notifier _currentNotification;

        private AppController _appController;

        /// <summary>
        /// Animator state names; each must match a state in the assigned controller for Play to
        /// reach it.
        /// </summary>
        private readonly string _idleState = "Idle";
        private readonly string _activeState = "Active";
        private readonly string _newState = "New";
        private readonly string _passiveState = "Passive";

        public void Init(AppController app)
        {
            _appController = app;
            // Starts idle, so the badge shows nothing until the centre reports news for this
            // notifier.
            UpdateBadgeState(InGameNotificationCentre.NotifierStateType.CheckedNews, _currentNotification);
            _appController.InGameNotificationCentre.OnNotifierStateUpdated += UpdateBadgeState;
        }

        public string GetNotificationType()
        {
            return _currentNotification.ToString();
        }

        public void UpdateBadgeState(InGameNotificationCentre.NotifierStateType state, InGameNotificationCentre.Notifier notif)
        {
            // Every badge receives every event, so this filter keeps each badge tied to its own
            // module.
            if (notif != _currentNotification)
                return;

            switch (state)
            {
                case InGameNotificationCentre.NotifierStateType.NewsUpdated:
                    _animBadge.Play(_newState);
                    break;
                case InGameNotificationCentre.NotifierStateType.NotOpenedNews:
                    _animBadge.Play(_activeState);
                    break;
                case InGameNotificationCentre.NotifierStateType.OpendButNotCheckedNews:
                    _animBadge.Play(_passiveState);
                    break;
                case InGameNotificationCentre.NotifierStateType.CheckedNews: 
                    _animBadge.Play(_idleState);
                    break;
                // Any other value falls back to idle.
                default:
                    _animBadge.Play(_idleState);
                    break;
            }
        }

        private void OnDestroy()
        {
            _appController.InGameNotificationCentre.OnNotifierStateUpdated -= UpdateBadgeState;
        }
    }
}
