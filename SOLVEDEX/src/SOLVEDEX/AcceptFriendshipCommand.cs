/*
 * Accepts a friend invite. Deserialize fills in the inviter's uid and the invite's send time from
 * request data, and the first Execute call asks the social contacts manager to save that uid as a
 * friend. When the save callback fires, it sends a thank-you event back to the inviter and sets
 * the command's final status. Until then the status stays Running, and further Execute calls fall
 * through to the base class. The message text depends on whether the invite was sent before this
 * install's recorded install date.
 */
using MinoVo;
using MinoVo.Social;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SOLVEDEX
{
    public class AcceptFriendshipCommand : CommandBase
    {
        private string _requestedFromUid;
        /// <summary>
        /// Send time read from the request's "sent_time" entry. It is only compared against the
        /// player game's InstallDate, so both values must use the same time scale.
        /// </summary>
        private double _sentTime;
        private AppController _cachedAppController;

        public override void Execute(IAppController appController)
        {
            if (CurrentStatus == CommandStatus.NotStarted)
            {
                _cachedAppController = appController as AppController;
                CurrentStatus = CommandStatus.Running;
                // Save as friend and load its info from backend
                List<string> uids = new List<string>() { _requestedFromUid };
                // The callback runs later; CurrentStatus stays Running until
                // OnFriendsSavedAndTheirProfilesLoaded sets Success or Failure.
                _cachedAppController.SocialContactsManager.SaveFriends(uids, OnFriendsSavedAndTheirProfilesLoaded);
            }
            else
            {
                base.Execute(appController);
            }
        }

        private void OnFriendsSavedAndTheirProfilesLoaded(bool success)
        {
            if (success)
            {
                // Each dependency used below is checked in turn. Any missing one logs which it was
                // and ends the command as Failure without sending an event.
                if (_cachedAppController == null)
                {
                    Debug.LogError("App controller is null");
                    CurrentStatus = CommandStatus.Failure;
                    return;
                }

                if (_cachedAppController.PlayerGameManager == null)
                {
                    Debug.LogError("Player game manager is null");
                    CurrentStatus = CommandStatus.Failure;
                    return;
                }

                if (_cachedAppController.PlayerGameManager.GetPlayerGame() == null)
                {
                    Debug.LogError("Player game is null");
                    CurrentStatus = CommandStatus.Failure;
                    return;
                }

                if (_cachedAppController.AccountManager == null)
                {
                    Debug.LogError("AccountManager is null");
                    CurrentStatus = CommandStatus.Failure;
                    return;
                }

                if (_cachedAppController.AccountManager.LocalUser == null)
                {
                    Debug.LogError("Local user is null");
                    CurrentStatus = CommandStatus.Failure;
                    return;
                }

                var installDate = _cachedAppController.PlayerGameManager.GetPlayerGame().InstallDate;
                // Example: sent_time 1000 and InstallDate 2000 give isLate true and the
                // "recruiting" message. A sent_time of 2500 gives false and the "inviting"
                // message.
                bool isLate = _sentTime < installDate;
                FriendshipAcceptedEvent messageEvent = new FriendshipAcceptedEvent(isLate)
                {
                    Title = "I'll join",
                    Message = isLate ? "Thanks for recruiting me!" : "Thanks for inviting me!"
                };

                var playerUids = new List<string>() { _requestedFromUid };
                _cachedAppController.PlayerComEventsManager.SendEvent(messageEvent, playerUids);
                Debug.Log(string.Format("Invite from {0} accepted {1} (sent: {2} / install: {3})", _requestedFromUid, _sentTime < installDate, _sentTime, installDate));
                CurrentStatus = CommandStatus.Success;
            }
            else
            {
                CurrentStatus = CommandStatus.Failure;
            }
        }

        /// <summary>
        /// Both keys must be present, since the dictionary indexer throws KeyNotFoundException for
        /// a missing "from_uid" or "sent_time".
        /// </summary>
        public override void Deserialize(Dictionary<string, object> data)
        {
            _requestedFromUid = Convert.ToString(data["from_uid"]);
            _sentTime = Convert.ToDouble(data["sent_time"]);
        }
    }
}
