/*
 * Turns a match invite into a queued popup. The invite data comes from Deserialize or Init, and
 * Execute finishes in a single call. It fails on invalid data or on a repeat of the last
 * remembered room; otherwise it adds a main-screen popup that shows the invite.
 */
using MinoVo;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class GoToRoomCommand : CommandBase
    {
        private MinoVo.Social.MatchInviteData _matchInviteData;

        /// <summary>
        /// Persistent settings holding the last remembered room name and the timestamp at which it
        /// was stored.
        /// </summary>
        private readonly StringSetting _lastCmdRun = new StringSetting("gotoroom/lastsent", null);
        private readonly IntSetting _lastTimeSinceCmdRun = new IntSetting("gotoroom/lasttime", 0);

        public void Init(MinoVo.Social.MatchInviteData matchInviteData)
        {
            _matchInviteData = matchInviteData;
        }

        public override void Execute(IAppController appController)
        {
            if (!_matchInviteData.IsValid)
            {
                CurrentStatus = CommandStatus.Failure;
                return;
            }

            // avoid recalling the same command (because notifications persist even after restart)
            string incomingRoomName = _matchInviteData.RoomName;
            // An invite counts as a repeat when the room matches and at most 30 * 60 = 1800
            // timestamp units have passed. For example, a stored time of 1000 with now 2500 is a
            // repeat, while now 3000 is not. Either way the stored pair is cleared.
            if (incomingRoomName.Equals(_lastCmdRun.Value) && Util.UnixUTCTimestamp() - _lastTimeSinceCmdRun.Value <= 30 * 60)
            {
                _lastCmdRun.Value = string.Empty;
                _lastTimeSinceCmdRun.Value = 0;
                Debug.Log(string.Format("Avoid false positive match invite:{0}", incomingRoomName));
                CurrentStatus = CommandStatus.Failure;
                return;
            }

            _lastCmdRun.Value = string.Empty;
            _lastTimeSinceCmdRun.Value = 0;

            var appControl = appController as AppController;
            var popupManager = appControl.PopupManager;
            popupManager.AddMainScreenPopupMessage(PopupType.GoToRoom, (PopupManager a) =>
            {
                a.ShowMatchInvitePopup(_matchInviteData);
            });

            // Success is reported once the popup is queued, not when it is shown.
            CurrentStatus = CommandStatus.Success;
        }

        public override void Deserialize(Dictionary<string, object> data)
        {
            _matchInviteData = new MinoVo.Social.MatchInviteData();
            _matchInviteData.Deserialize(data);
        }
    }
}
