/*
 * Turns app-wide events into popups and a loading dimmer on the PopupManager beside it. RPC
 * commands that ask for a loading modal share one counter with ad preloads. The first pending
 * request starts a timer, the dimmer appears only if something is still pending when the timer
 * fires, and it is hidden once the count drops to zero. Session and connection errors,
 * active-session merges and social rewards each open a popup. PreLoadingSubscribe hooks account,
 * RPC and ads events, PostLoadingSubscribe hooks the rewards, and OnDestroy removes them.
 */
using Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core.Ads;
using SOLVEDEX.Popup.Commands;
using System;
using System.Collections;
using UnityEngine;

namespace SOLVEDEX {
    [RequireComponent(typeof(PopupManager))]
    public class PopupEventsHandler : MonoBehaviour, IAdsListener {
        private AppController _appController;
        private PopupManager _popupManager;
        /// <summary>
        /// Number of pending requests that want the loading dimmer: modal RPC commands plus ad
        /// preloads.
        /// </summary>
        private int _rpcCommandsCounter;
        /// <summary>
        /// Delay for the dimmer timer, read when the coroutine starts. Only the first pending
        /// request sets it.
        /// </summary>
        private float _waitUntilLoadingPopup;
        /// <summary>
        /// Handle kept so HideLoadingPopup can cancel a timer that has not fired yet.
        /// </summary>
        private Coroutine _loadingPopupCoroutine;

        private void Awake() {
            // RequireComponent ensures a PopupManager exists on the same GameObject, so this
            // lookup finds one.
            _popupManager = GetComponent<PopupManager>();
        }

        /// <summary>
        /// Must run before the RPC, account and ads handlers can act, because they use
        /// _appController.
        /// </summary>
        public void PreLoadingSubscribe(AppController appController) {
            _appController = appController;
            _appController.AccountManager.AccountLinker.OnLinkSuccess += OnLinkSuccess;
            _appController.AccountManager.AccountLinker.OnMerge += OnProfileMerge;
            _appController.RpcService.OnSessionError += OnSessionError;
            _appController.RpcService.OnConnectionError += OnConnectionError;
            // The static RPC events are removed before being added, so repeated calls leave one
            // subscription each. The ads listener is treated the same way just below.
            RpcCommands.AfterCommandReceived -= AfterCommandReceived;
            RpcCommands.BeforeCommandSent -= BeforeCommandSent;
            RpcCommands.AfterCommandReceived += AfterCommandReceived;
            RpcCommands.BeforeCommandSent += BeforeCommandSent;

            _appController.AdsManager.RemoveListener(this);
            _appController.AdsManager.AddListener(this);
        }

        private void BeforeCommandSent(IRpcCommand command) {
            // Commands that do not want the modal are ignored here and in AfterCommandReceived
            // alike. This keeps each increment paired with one decrement.
            if (command == null || command.ShouldShowLoadingModal() == false) {
                return;
            }
            ShowLoadingPopup(command.GetWaitingTimeBeforeModal());
        }

        private void ShowLoadingPopup(float waitingTimeBeforeModal) {
            // Only the first pending request starts the timer, so later requests' delays are
            // ignored. For example, command A asks for 1 s and command B for 0.2 s while A is
            // still pending: the count becomes 2 and the dimmer still waits the full 1 s.
            if (_rpcCommandsCounter < 1) {
                _waitUntilLoadingPopup = waitingTimeBeforeModal;
                _loadingPopupCoroutine = StartCoroutine(WaitForTimerToShowLoadingPopup());
            }

            _rpcCommandsCounter++;
        }
        
        private IEnumerator WaitForTimerToShowLoadingPopup() {
            // WaitForSeconds uses scaled time, so a timeScale of 0 set by the session-error popup
            // holds this timer.
            yield return new WaitForSeconds(_waitUntilLoadingPopup);
            // The dimmer is shown only if requests are still pending. If every request finished
            // first, HideLoadingPopup has already stopped this coroutine.
            if (_rpcCommandsCounter > 0) {
                ActivityDimmer.Show();
            }
        }

        private void AfterCommandReceived(IRpcCommand command) {
            if (command == null || command.ShouldShowLoadingModal() == false) {
                return;
            }
            HideLoadingPopup();
        }

        /// <summary>
        /// Undoes one ShowLoadingPopup, and the session and connection popups also call it. At zero
        /// or below, the pending timer is cancelled and the dimmer is hidden.
        /// </summary>
        private void HideLoadingPopup() {
            _rpcCommandsCounter--;
            if (_rpcCommandsCounter <= 0) {
                if (_loadingPopupCoroutine != null) {
                    StopCoroutine(_loadingPopupCoroutine);
                    _loadingPopupCoroutine = null;
                }
                ActivityDimmer.Hide();
            }
        }

        /// <summary>
        /// Subscribes only the rewards in the list at call time. OnDestroy unsubscribes whatever
        /// the list holds then.
        /// </summary>
        public void PostLoadingSubscribe(AppController appController) {
            foreach (SocialReward socialReward in appController.SocialRewardsManager.Rewards) {
                socialReward.RewardRecievedEvent += OnRewardRecieved;
            }
        }

        private void OnDestroy() {
            // _appController is null if PreLoadingSubscribe never ran. In that case only the
            // static RPC events below are detached.
            if (_appController != null) {
                _appController.AccountManager.AccountLinker.OnLinkSuccess -= OnLinkSuccess;
                _appController.AccountManager.AccountLinker.OnMerge -= OnProfileMerge;
                _appController.RpcService.OnSessionError -= OnSessionError;
                _appController.RpcService.OnConnectionError -= OnConnectionError;
                _appController.AdsManager.RemoveListener(this);
                if (_appController.SocialRewardsManager != null) {
                    foreach (SocialReward socialReward in _appController.SocialRewardsManager.Rewards) {
                        socialReward.RewardRecievedEvent -= OnRewardRecieved;
                    }
                }
            }
            // RpcCommands events are static, so without this they would keep calling into this
            // destroyed component.
            RpcCommands.AfterCommandReceived -= AfterCommandReceived;
            RpcCommands.BeforeCommandSent -= BeforeCommandSent;
        }

        /// <summary>
        /// Each known reward type queues a one-button popup for the main screen under
        /// PopupType.SocialRewards. Any other type produces nothing.
        /// </summary>
        private void OnRewardRecieved(SocialReward reward) {
            switch (reward.Type) {
                case "character":
                    _popupManager.AddMainScreenPopupMessage(PopupType.SocialRewards,
                        popupManager => popupManager.ShowSingleButtonPopup("REWARD_RECIEVED_TITLE", "CHARACTER_RECIEVED", "BUTTON_OK"));
                    break;

                case "coins_extra_percent":
                    _popupManager.AddMainScreenPopupMessage(PopupType.SocialRewards,
                        popupManager => popupManager.ShowSingleButtonPopup("REWARD_RECIEVED_TITLE", "COIN_BONUS_RECIEVED", "BUTTON_OK"));
                    break;
                case "currency_reward":
                    _popupManager.AddMainScreenPopupMessage(PopupType.SocialRewards,
                        popupManager => popupManager.ShowSingleButtonPopup("REWARD_RECIEVED_TITLE", "CURRENCY_RECIEVED", "BUTTON_OK"));
                    break;
            }
        }

        private void OnLinkSuccess(MinoVo.Social.AccountType accountType) {
        }

        /// <summary>
        /// Inactive sessions produce no popup.
        /// </summary>
        private void OnProfileMerge(string newUid, bool isActive, MinoVo.Social.AccountType accountType) {
            if(!isActive) {
                return;
            }
            ShowAccountSessionActivePopup(newUid, accountType);
        }

        private void ShowAccountMergePopup(string newUid, MinoVo.Social.AccountType accountType) {
            GenericPopupController popup = _popupManager.ShowDualButtonPopup("PROF_MERGE_CONFLICT_TITLE", string.Empty, "BUTTON_YES", "BUTTON_NO", delegate (int idx) {
                Debug.LogWarningFormat("resolve conflict = {0}", idx);
                if(idx == 1) {
                    _appController.AccountManager.Logout(accountType);
                    _appController.AccountManager.AccountLinker.LinkFailed(accountType);
                    return;
                }

                if(idx == 0) {
                    _appController.AccountManager.AccountLinker.ResolveConflict(newUid, false);
                    _appController.Restart();
                    return;
                }
            });
            popup.content.setContentText("PROF_MERGE_CONFLICT_DESCR", accountType);
        }

        private void ShowAccountSessionActivePopup(string newUid, MinoVo.Social.AccountType accountType) {
            // Index 1 logs out that account type and reports the link as failed. Index 0 resolves
            // the conflict for newUid and restarts the app. Any other index does nothing.
            GenericPopupController popup = _popupManager.ShowDualButtonPopup("PROF_ACCOUNT_ACTIVE_TITLE", string.Empty, "BUTTON_YES", "BUTTON_NO", delegate (int idx) {
                Debug.LogWarningFormat("resolve conflict = {0}", idx);
                if(idx == 1) {
                    _appController.AccountManager.Logout(accountType);
                    _appController.AccountManager.AccountLinker.LinkFailed(accountType);
                    return;
                }

                if(idx == 0) {
                    _appController.AccountManager.AccountLinker.ResolveConflict(newUid, false);
                    _appController.Restart();
                    return;
                }
            });
            // The description is set after the popup is created, with the account type passed
            // along for the text.
            popup.content.setContentText("PROF_ACCOUNT_ACTIVE_DESCR", accountType);
        }

        private void OnSessionError(Action callback) {
            _popupManager.ShowSingleButtonPopup(
                "POPUP_SESSION_LOST_TITLE", 
                "POPUP_SESSION_LOST_DESCRIPTION", 
                "POPUP_SESSION_LOST_OK_BUTTON", 
                delegate (int idx) {
                    // Time is restored before the callback, logout and restart run, undoing the
                    // pause set when the popup appears.
                    Time.timeScale = 1f;
                    callback.SafeInvoke();
                    // Logs out both the None and Facebook account types before restarting.
                    _appController.AccountManager.Logout(MinoVo.Social.AccountType.None);
                    _appController.AccountManager.Logout(MinoVo.Social.AccountType.Facebook);
                    _appController.Restart();
                },
                delegate() {
                    // The second delegate takes one count off the loading dimmer and freezes
                    // scaled time while the popup is up.
                    HideLoadingPopup();
                    Time.timeScale = 0f;
                });
        }

        private void OnConnectionError(Action callback) {
            _popupManager.ShowSingleButtonPopup(
                "POPUP_CONNECTION_LOST_TITLE", 
                "POPUP_CONNECTION_LOST_DESCRIPTION", 
                "POPUP_CONNECTION_LOST_OK_BUTTON", 
                delegate (int idx) {
                    // Unlike a session error, a connection error only runs the callback, with no
                    // logout, restart or pause.
                    callback.SafeInvoke();
                },
                HideLoadingPopup);
        }

        #region IAdsListener
        /// <summary>
        /// Of the ads callbacks, only the two pre-loading ones act.
        /// </summary>
        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result) { }

        public void OnStarted(IAdsPlacement placement) { }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result) { }

        public void OnDismissed(IAdsPlacement placement) { }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount) { }

        public void OnPreLoading(IAdsPlacement placement) {
            // An ad preload counts as one pending request with no extra delay before the dimmer.
            ShowLoadingPopup(0f);
        }

        public void OnPreLoadingFinished(IAdsPlacement placement) {
            // Balances the count added in OnPreLoading.
            HideLoadingPopup();
        }
        #endregion
    }
}
