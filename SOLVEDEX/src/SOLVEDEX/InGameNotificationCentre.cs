/*
 * Tracks a badge state for each menu module and broadcasts changes to it. Update counts and an
 * opened flag live in the player game's notifier dictionary, keyed by the Notifier value as an
 * int. SetUpdatesCount compares a new count with the stored one to pick a NotifierStateType and
 * raise OnNotifierStateUpdated. OpenMenu marks a module opened, so a later call with an unchanged
 * count reports it as opened but not checked.
 */
namespace SOLVEDEX
{
    using System;
    using System.Collections.Generic;

    public class InGameNotificationCentre
    {
        public enum Notifier
        {
            None = 0,
            PopCorn = 1,
            Gacha = 2,
            Shop = 3,
            Social = 4,
            LeaderBoards = 5,
            MyProfile = 6,
            Rankings = 7,
            Community = 8,
        }

        public enum NotifierStateType
        {
            CheckedNews,                // idle
            NewsUpdated,                // new
            NotOpenedNews,              // active
            OpendButNotCheckedNews,     // passive
        }

        /// <summary>
        /// Keyed by (int)Notifier. Entries are created lazily by Check, so each public method calls
        /// Check before indexing.
        /// </summary>
        private Dictionary<int, PBGame.NotifierState> _notifierUpdates;

        public InGameNotificationCentre(AppController appControl)
        {
            _notifierUpdates = appControl.PlayerGameManager.GetPlayerGame().Notifiers.Notifiers;
        }

        /// <summary>
        /// Raised with the chosen state and module. The state type itself is not stored here;
        /// listeners such as NotifierBadge keep the visual result.
        /// </summary>
        public event Action<NotifierStateType, Notifier> OnNotifierStateUpdated;

        public void OpenMenu(Notifier notifier)
        {
            Check(notifier);
            _notifierUpdates[(int)notifier].ModuleMenuOpened = true;
        }

        /// <summary>
        /// true is sent as a count of 1 and false as 0, so a boolean module is either
        /// NewsUpdated/active or CheckedNews.
        /// </summary>
        public void SetUpdatesCount(Notifier notifier, bool update)
        {
            SetUpdatesCount(notifier, update ? 1 : 0);
        }

        public void SetUpdatesCount(Notifier notifier, int updatesCount)
        {
            Check(notifier);

            int key = (int)notifier;
            string str = notifier.ToString();

            // Example: stored 2, new 3 gives NewsUpdated and clears the opened flag. A later call
            // with 3 gives NotOpenedNews, or OpendButNotCheckedNews after OpenMenu. Any call with
            // 0 gives CheckedNews.
            if (updatesCount == 0)
            {
                UpdateBadgeState(NotifierStateType.CheckedNews, notifier);
            }
            else
            {
                if (_notifierUpdates[key].ModuleUpdatesCount >= updatesCount)
                {
                    UpdateBadgeState(_notifierUpdates[key].ModuleMenuOpened ? NotifierStateType.OpendButNotCheckedNews : NotifierStateType.NotOpenedNews, notifier);
                }
                else
                {
                    // New update
                    _notifierUpdates[key].ModuleMenuOpened = false;
                    UpdateBadgeState(NotifierStateType.NewsUpdated, notifier);
                }
            }

            // Stored only after the comparison above, which needs the previous count.
            _notifierUpdates[key].ModuleUpdatesCount = updatesCount;
        }

        private void Check(Notifier notifier)
        {
            int key = (int)notifier;

            // Creates a default NotifierState the first time a module is touched, so the indexing
            // in OpenMenu and SetUpdatesCount cannot fail on a missing key.
            if (!_notifierUpdates.ContainsKey(key))
                _notifierUpdates.Add(key, new PBGame.NotifierState());
        }

        private void UpdateBadgeState(NotifierStateType newState, Notifier notifier)
        {
            if (OnNotifierStateUpdated != null)
            {
                OnNotifierStateUpdated(newState, notifier);
            }
        }
    }
}
