/*
 * Wraps the Branch deep-link SDK for invites and match invites. On iOS or Android device builds,
 * but not in the editor, the constructor sets the user identity, turns on debug when the debug
 * define is set, and opens a session. Outgoing links carry the sender's user id plus either a sent
 * time or serialized match data, and are tagged with a feature name ("Invite" or "MatchInvite").
 * When an opened link reaches BranchCallback, that feature name and the metadata are handed to the
 * command factory, and the resulting command is queued on the async command manager. Get methods
 * return a short URL, or null on error; Share methods report whether a share channel came back.
 */
using System;
using System.Diagnostics;

using MinoVo;
using MinoVo.Social;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace SOLVEDEX
{
    public class BranchManager
    {
        /// <summary>
        /// Builds the command for an incoming link's feature name; it is only used inside
        /// BranchCallback.
        /// </summary>
        private readonly ICommandFactory _cmdFactory;

        /// <summary>
        /// Queue that receives commands built from incoming links; if it is null, BranchCallback
        /// drops link data.
        /// </summary>
        private readonly IAsyncCommandManger _cmdManager;

        public BranchManager(IAppController appController)
        {
            _cmdFactory = appController.CommandFactory;
            _cmdManager = appController.AsyncCommandManager;

            // On any other platform no Branch call is made here, so BranchCallback never runs.
            if (AppDefinesConverter.UnityIos || AppDefinesConverter.UnityAndroid)
            {
                if (AppDefinesConverter.UnityEditor)
                {
                    // The fields are already assigned above, so in the editor the link methods
                    // still work, but no session or callback is set up.
                    return;
                }

                Branch.setIdentity(MultiDevice.GetUserId());

                if (AppDefinesConverter.SolvedexDebug)
                {
                    Branch.setDebug();
                }

                // Registers BranchCallback, which receives the universal object and link
                // properties of the link that opened the session.
                Branch.initSession(BranchCallback);
            }
        }

        /// <returns>The invite universal object.</returns>
        /// <param name="sentTime">Sent time.</param>
        private BranchUniversalObject MakeInviteUniversalObject(string sentTime)
        {
            var buo = new BranchUniversalObject();

            // These metadata keys are what BranchCallback later turns into command arguments when
            // such a link is opened.
            buo.metadata.Add("from_uid", MultiDevice.GetUserId());
            buo.metadata.Add("sent_time", sentTime);

            return buo;
        }

        /// <param name="sentTime"></param>
        /// <param name="callback"></param>
        public void GetInviteLink(string sentTime, Action<string> callback)
        {
            var buo = MakeInviteUniversalObject(sentTime);
            // The feature value is reused as the command name in BranchCallback, so changing it
            // changes which command an opened invite builds.
            var lp = new BranchLinkProperties() { feature = "Invite" };

            Branch.getShortURL(buo, lp, (url, error) =>
            {
                // Callers get null on failure, so a null URL must be treated as an error.
                if (error == null)
                {
                    UnityEngine.Debug.LogFormat(
                        "<color=orage>[BranchManager.GetInviteLink()] getShortURL success! URL={0}</color>", url);
                    if (callback != null)
                    {
                        callback(url);
                    }
                }
                else
                {
                    if (callback != null)
                    {
                        callback(null);
                    }
                    UnityEngine.Debug.LogError("[BranchManager.GetInviteLink()] getShortURL failed: " + error);
                }
            });
        }

        /// <param name="sentTime"></param>
        /// <param name="callback"></param>
        public void ShareInviteLink(string message, string sentTime, Action<bool> callback = null)
        {
            var buo = MakeInviteUniversalObject(sentTime);
            var lp = new BranchLinkProperties() { feature = "Invite" };

            Branch.shareLink(buo, lp, message, (param, error) =>
            {
                UnityEngine.Debug.Log(string.Format(
                    "<color=orage>[BranchManager.ShareInviteLink()] returned params {0}</color>",
                    param.ToText()));

                // Stays false on an error or on null params, so the callback sees success only
                // when a channel was reported.
                bool isSucceeded = false;

                if (error != null)
                {
                    UnityEngine.Debug.LogError("[BranchManager.ShareInviteLink()] shareLink failed: " + error);
                }
                else
                {
                    if (param == null)
                    {
                        UnityEngine.Debug.Log("<color=orage>[BranchManager.ShareInviteLink()] returned null params</color>");
                    }
                    else
                    {
                        // A missing, empty or non-string sharedChannel value yields false even
                        // though no error was returned.
                        isSucceeded = !string.IsNullOrEmpty(param["sharedChannel"] as string);
                        UnityEngine.Debug.Log(string.Format("social sharelink url:{0} channel: {1}",
                            param["sharedLink"],
                            param["sharedChannel"]));
                    }
                }

                // Runs once per share attempt, whatever the outcome.
                callback.SafeInvoke(isSucceeded);
            });
        }

        private BranchUniversalObject MakeMatchInviteUniversalObject(MatchInviteData matchInviteData)
        {
            // The serialized match data goes to the constructor, and unlike the plain invite no
            // sent_time entry is added.
            var buo = new BranchUniversalObject(matchInviteData.Serialize());

            buo.metadata.Add("from_uid", MultiDevice.GetUserId());

            return buo;
        }

        public void GetPlayMatchLink(MatchInviteData matchInviteData, Action<string> callback)
        {
            var buo = MakeMatchInviteUniversalObject(matchInviteData);
            // "MatchInvite" selects the command built when the recipient opens this link.
            var lp = new BranchLinkProperties() { feature = "MatchInvite" };

            Branch.getShortURL(buo, lp, (url, error) =>
            {
                // The URL is logged before the error check, so on failure this logs the null or
                // empty value.
                UnityEngine.Debug.Log(string.Format("[social sharelink] {0}" , url));
                if (error == null)
                {
                    UnityEngine.Debug.LogError("<color=orage>[BranchManager.GetPlayMatchLink()] getShortURL success!</color>");
                    if (callback != null)
                    {
                        callback(url);
                    }
                }
                else
                {
                    if (callback != null)
                    {
                        callback(null);
                    }
                    UnityEngine.Debug.LogError("[BranchManager.GetPlayMatchLink()] shareLink failed: " + error);
                }
            });
        }

        public void SharePlayMatchLink(MatchInviteData matchInviteData, string message, Action<bool> callback = null)
        {
            var buo = MakeMatchInviteUniversalObject(matchInviteData);
            var lp = new BranchLinkProperties() { feature = "MatchInvite" };

            Branch.shareLink(buo, lp, message, (param, error) =>
            {
                UnityEngine.Debug.Log(string.Format(
                    "<color=orage>[BranchManager.SharePlayMatchLink()] returned params {0}</color>",
                    param.ToText()));

                bool isSucceeded = false;

                if (error != null)
                {
                    UnityEngine.Debug.LogError("[BranchManager.SharePlayMatchLink()] shareLink failed: " + error);
                }
                else
                {
                    if (param == null)
                    {
                        UnityEngine.Debug.Log("<color=orage>[BranchManager.SharePlayMatchLink()] returned null params</color>");
                    }
                    else
                    {
                        // Same success rule as ShareInviteLink: success needs a non-empty string
                        // in sharedChannel.
                        isSucceeded = !string.IsNullOrEmpty(param["sharedChannel"] as string);
                        UnityEngine.Debug.Log(string.Format("social sharelink url:{0} channel: {1}",
                            param["sharedLink"],
                            param["sharedChannel"]));
                    }
                }

                callback.SafeInvoke(isSucceeded);
            });
        }

        /// <param name="universalObject"></param>
        /// <param name="linkProperties"></param>
        /// <param name="error"></param>
        private void BranchCallback(BranchUniversalObject universalObject,
            BranchLinkProperties linkProperties, string error)
        {
            // Checked first, so link data arriving without a command manager is dropped with only
            // a warning.
            if (_cmdManager == null)
            {
                UnityEngine.Debug.LogWarning("BranchCallback: Command manager is null");
            }
            else if (error != null)
            {
                UnityEngine.Debug.LogError("Branch Error: " + error);
            }
            else
            {
                UnityEngine.Debug.Log("BranchCallback: Universal Object: " + universalObject.ToJsonString());
                UnityEngine.Debug.Log("BranchCallback: Link Properties: " + linkProperties.ToJsonString());

                // The metadata keys, such as from_uid and sent_time, become the command's
                // arguments.
                var args = universalObject.metadata.ConvertValuesToObjects();

                var cmd = _cmdFactory.MakeCommnd(linkProperties.feature, args);

                // A null command, meaning the factory made none for this feature, is skipped
                // without a log.
                if (cmd != null)
                {
                    _cmdManager.PushCmd(cmd);

                    UnityEngine.Debug.LogFormat("BranchCallback: command {0} added", cmd.GetType().Name);
                }
            }
        }
    }
}
