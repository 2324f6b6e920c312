using System;
using System.Collections.Generic;
using Minovo.Core.Systems.Gamemessenger;
using MinoVo.Social;
using SOLVEDEX.Popup;
using TMPro;
using UnityEngine;

namespace SOLVEDEX
{
    /// <summary>
    /// Opens every popup (as children of this object), keeps the stack of open popups, the queue of popups
    /// waiting for the main screen, and the floating texts. Receives PopupMessages.
    /// </summary>
    public class PopupManager : MonoBehaviour, IGameMessageListener
    {
        private const string FloatingTextPrefabName = "FloatingText_P";
        private const int ClosedByWindow = -1;

        private AppController _appController;
        private readonly List<GameObject> _openPopups = new List<GameObject>();
        private readonly List<GameObject> _floatingTexts = new List<GameObject>();
        private readonly Queue<KeyValuePair<PopupType, Action<PopupManager>>> _mainScreenPopups =
            new Queue<KeyValuePair<PopupType, Action<PopupManager>>>();

        /// <summary>Waits until a queued main screen popup can be shown: none is open and one is queued.</summary>
        public class WaitForMainScreenPopup : CustomYieldInstruction
        {
            private readonly PopupManager _manager;

            public WaitForMainScreenPopup(PopupManager manager)
            {
                _manager = manager;
            }

            public override bool keepWaiting
            {
                get { return _manager.OpenPopupsCount > 0 || _manager._mainScreenPopups.Count == 0; }
            }
        }

        /// <summary>True while more than one popup is open.</summary>
        public bool IsStackOverlapping
        {
            get { return OpenPopupsCount > 1; }
        }

        private int OpenPopupsCount
        {
            get
            {
                _openPopups.RemoveAll(popup => popup == null);
                return _openPopups.Count;
            }
        }

        public void Init(AppController appController)
        {
            _appController = appController;
        }

        public void OnMessage(IGameMessage message)
        {
            var popupMessage = message as PopupMessage;
            if (popupMessage != null)
            {
                popupMessage.Apply(this);
            }
        }

        public void CloseAllPopups()
        {
            foreach (GameObject popup in _openPopups)
            {
                if (popup != null)
                {
                    Destroy(popup);
                }
            }
            _openPopups.Clear();
        }

        #region Main screen queue

        public void AddMainScreenPopupMessage(PopupType type, Action<PopupManager> show)
        {
            _mainScreenPopups.Enqueue(new KeyValuePair<PopupType, Action<PopupManager>>(type, show));
        }

        /// <summary>Shows the next queued popup when no other popup is open.</summary>
        public void ShowPopupMessages()
        {
            if (OpenPopupsCount > 0 || _mainScreenPopups.Count == 0)
            {
                return;
            }
            _mainScreenPopups.Dequeue().Value.SafeInvoke(this);
        }

        #endregion

        #region Generic popups

        public GenericPopupController ShowSingleButtonPopup(string titleId, string descriptionId, string buttonId = "BUTTON_OK",
            Action<int> onClosed = null, Action onLoaded = null)
        {
            return ShowSingleButtonPopup<GenericPopupContentController>(titleId, descriptionId, buttonId, onClosed, onLoaded);
        }

        public GenericPopupController ShowDualButtonPopup(string titleId, string descriptionId, string button0Id, string button1Id,
            Action<int> onClosed)
        {
            GenericPopupController popup = null;
            popup = PopupFactory.CreateButtonsFreePopUp<GenericPopupContentController>(_appController, titleId, descriptionId,
                idx => Close(popup, onClosed, idx), transform);
            popup.setupWindowButton(1);
            popup.SetButtonsController(GenericPopupDualButtonController.Create(_appController, popup.content.buttonsAnchor,
                button0Id, button1Id, 1, idx => Close(popup, onClosed, idx), false));
            return Open(popup);
        }

        private GenericPopupController ShowSingleButtonPopup<TContent>(string titleId, string descriptionId, string buttonId,
            Action<int> onClosed, Action onLoaded = null) where TContent : GenericPopupContentController
        {
            GenericPopupController popup = null;
            popup = PopupFactory.CreateSingleButtonPopup<TContent>(_appController, titleId, descriptionId,
                idx => Close(popup, onClosed, idx), transform, buttonId, null, onLoaded);
            return Open(popup);
        }

        private GenericPopupController ShowContentPopup<TContent>(string titleId, Action<int> onClosed)
            where TContent : GenericPopupContentController
        {
            GenericPopupController popup = null;
            popup = PopupFactory.CreateButtonsFreePopUp<TContent>(_appController, titleId, string.Empty,
                idx => Close(popup, onClosed, idx), transform);
            popup.setupWindowButton(ClosedByWindow);
            return Open(popup);
        }

        private GenericPopupController Open(GenericPopupController popup)
        {
            _openPopups.Add(popup.gameObject);
            return popup;
        }

        private void Close(GenericPopupController popup, Action<int> onClosed, int idx)
        {
            if (popup == null || !_openPopups.Remove(popup.gameObject))
            {
                return;
            }
            Destroy(popup.gameObject);
            onClosed.SafeInvoke(idx);
        }

        private static Action<int> OnButton(int buttonIdx, Action action)
        {
            return idx =>
            {
                if (idx == buttonIdx)
                {
                    action.SafeInvoke();
                }
            };
        }

        #endregion

        #region Specific popups

        public void ShowSettingsPopup(Action onClosed = null)
        {
            GenericPopupController popup = null;
            popup = ShowContentPopup<SettingsPopupContentController>("SETTINGS_TITLE", _ =>
            {
                ((SettingsPopupContentController)popup.content).ResetChanges();
                onClosed.SafeInvoke();
            });
            ((SettingsPopupContentController)popup.content).Init(_appController, popup);
        }

        public void ShowProfilePopup()
        {
            GenericPopupController popup = ShowContentPopup<ProfilePopupContentController>("PROFILE_POPUP_TITLE", null);
            ((ProfilePopupContentController)popup.content).Init(_appController, true);
        }

        public void ShowIAPPopup(CurrencyTypes currency, Action onClosed)
        {
            OpenIAPPopup(currency, onClosed, false);
        }

        public void ShowNotEnoughCurrencyPopup(CurrencyTypes currency, Action onClosed)
        {
            OpenIAPPopup(currency, onClosed, true);
        }

        private void OpenIAPPopup(CurrencyTypes currency, Action onClosed, bool isNotEnoughMoney)
        {
            IAPPopupController popup = IAPPopupController.Create(_appController, this, currency, transform, null, onClosed, isNotEnoughMoney);
            _openPopups.Add(popup.gameObject);
        }

        public void ShowPromotionPopup(string tag, IActionWrapper next = null)
        {
            ShowPromotionPopup(_appController.PromotionManager.GetPromoModalConfigByTag(tag), next);
        }

        public void ShowPromotionPopup(PBConfig.PromotionConfig config, IActionWrapper next)
        {
            if (config == null)
            {
                if (next != null)
                {
                    next.ActionResultHandler(0);
                }
                return;
            }

            GenericPopupController popup = null;
            popup = PopupFactory.CreatePromotionPopup<PromotionPopupController>(_appController, this, config, result =>
            {
                Close(popup, null, result);
                if (next != null)
                {
                    next.ActionResultHandler(result);
                }
            });
            Open(popup);
        }

        public void ShowStreakPopup(BaseStreakChangeInfo streakChangeInfo, Action onClosed)
        {
            GenericPopupController popup = ShowSingleButtonPopup<StreakBonusPopupContentController>("STREAK_POPUP_TITLE",
                streakChangeInfo.GetLocalizedTextId(), "BUTTON_OK", _ => onClosed.SafeInvoke());
            ((StreakBonusPopupContentController)popup.content).Init(streakChangeInfo);
        }

        public void ShowLevelUpPopup(PBConfig.PlayerLevelConfig config, Action onClosed)
        {
            GenericPopupController popup = null;
            popup = PopupFactory.CreateLevelUpPopup<LevelUpPopupContentController>(_appController, this, config, config.Level, () =>
            {
                Close(popup, null, 0);
                onClosed.SafeInvoke();
            });
            Open(popup);
        }

        public void ShowTutorialPopup(Action onClosed)
        {
            ShowDualButtonPopup("POPUP_TUTORIAL_SETTINGS_TITLE", "POPUP_TUTORIAL_SETTINGS_DESC", "POPUP_TUTORIAL_SETTINGS_OK",
                "POPUP_TUTORIAL_SETTINGS_CANCEL", idx =>
                {
                    if (idx == 0)
                    {
                        _appController.ScreensManager.ShowScreen(new TutorialGameScreenParams());
                    }
                    onClosed.SafeInvoke();
                });
        }

        public void ShowTutorialFinishedPopup(Action onClosed)
        {
            ShowSingleButtonPopup<TutorialFinishedPopupContentController>("TUTORIAL_FINISHED_POPUP_TITLE", string.Empty,
                "BUTTON_OK", _ => onClosed.SafeInvoke());
        }

        public void ShowExitGamePopup(Action onConfirmed)
        {
            ShowDualButtonPopup("EXIT_GAME_POPUP_TITLE", "EXIT_GAME_POPUP_DESC", "BUTTON_YES", "BUTTON_NO", OnButton(0, onConfirmed));
        }

        public void ShowDisconnectPopup(Action onConfirmed)
        {
            ShowDualButtonPopup("DISCONNECT_POPUP_TITLE", "DISCONNECT_POPUP_DESC", "BUTTON_YES", "BUTTON_NO", OnButton(0, onConfirmed));
        }

        public GenericPopupController ShowFacebookConnectedPopup(string titleId, string descriptionId)
        {
            return ShowSingleButtonPopup<FacebookConnectedPopupContentController>(titleId, descriptionId, "BUTTON_OK", null);
        }

        public void ShowMatchInvitePopup(MatchInviteData inviteData)
        {
            GenericPopupController popup = ShowSingleButtonPopup("MATCH_INVITE_POPUP_TITLE", string.Empty, "BUTTON_OK", _ =>
            {
                _appController.ArenaManager.SelectedArenaConfig = _appController.ArenaManager.GetArena(inviteData.GameArena);
                _appController.NetGameManager.ConnectToRoomLobby(new RoomOptions
                {
                    region = (NetRegion)inviteData.Region,
                    name = inviteData.RoomName,
                    roomId = string.Empty,
                    ranked = false,
                    devMode = true
                });
            });
            popup.content.setContentText("MATCH_INVITE_POPUP_DESC", inviteData.RoomName);
        }

        public void ShowPopcornNotAvailablePopup()
        {
            ShowSingleButtonPopup("POPCORN_NOT_AVAILABLE_TITLE", "POPCORN_NOT_AVAILABLE_DESC");
        }

        public void ShowPopcornExitPopup(Action onConfirmed)
        {
            ShowDualButtonPopup("POPCORN_EXIT_POPUP_TITLE", "POPCORN_EXIT_POPUP_DESC", "BUTTON_YES", "BUTTON_NO", OnButton(0, onConfirmed));
        }

        public void ShowPopcornCollectRewardPopup(Action onCollected)
        {
            ShowSingleButtonPopup("POPCORN_POPUP_COLLECT_TITLE", "POPCORN_POPUP_COLLECT_DESC", "BUTTON_COLLECT", _ => onCollected.SafeInvoke());
        }

        public void ShowAttributesUpgradePopup(Action<int> onClosed, Character character, RPC.Character.CharacterAttributeType attributeType, string processUid)
        {
            GenericPopupController popup = ShowContentPopup<UpgradeAttributePopupContentController>("ATTRIBUTE_UPGRADE_POPUP_TITLE", onClosed);
            ((UpgradeAttributePopupContentController)popup.content).Init(_appController, character, attributeType, processUid);
        }

        public void ShowCharTierUpgradePopup(Action<int> onClosed, Character character, RPC.Character.CharacterAttributeType attributeType, string processUid)
        {
            GenericPopupController popup = ShowContentPopup<UpgradeCharacterTierPopupContentController>("TIER_UPGRADE_POPUP_TITLE", onClosed);
            ((UpgradeCharacterTierPopupContentController)popup.content).Init(_appController, character, attributeType, processUid);
        }

        public void ShowBuyCharSkinPopup(Action<int> onClosed, Character character)
        {
            GenericPopupController popup = ShowContentPopup<BuyCharacterSkinContentController>("BUY_SKIN_POPUP_TITLE", onClosed);
            ((BuyCharacterSkinContentController)popup.content).Init(_appController, character);
        }

        public GenericPopupController ShowCompletionBonusAvailablePopup(Character character, string messageId, Action onCollect)
        {
            return ShowCharacterProgressPopup("CHARACTER_COMPLETION_POPUP_TITLE", messageId, character,
                CharacterProgressContentController.Complete, onCollect);
        }

        public GenericPopupController ShowRetireAvailableBonusPopup(Character character, string messageId, Action onCollect)
        {
            return ShowCharacterProgressPopup("CHARACTER_RETIRE_POPUP_TITLE", messageId, character,
                CharacterProgressContentController.Retired, onCollect);
        }

        private GenericPopupController ShowCharacterProgressPopup(string titleId, string messageId, Character character,
            string rewardType, Action onCollect)
        {
            GenericPopupController popup = null;
            popup = PopupFactory.CreateCharacterProgressPopup<CharacterProgressContentController>(_appController, this, titleId,
                messageId, "CHAR_RETIRED", character, () => onCollect.SafeInvoke(), rewardType, () => Close(popup, null, 0));
            return Open(popup);
        }

        public void ShowAndroidPermissionRationalePopup(string permission, Action doRequest)
        {
            GenericPopupController popup = ShowSingleButtonPopup("PERMISSION_RATIONALE_TITLE", string.Empty, "BUTTON_OK",
                _ => doRequest.SafeInvoke());
            popup.content.setContentText("PERMISSION_RATIONALE_DESC", permission);
        }

        public void ShowAndroidPermissionForbiddenPopup(string permission)
        {
            GenericPopupController popup = ShowSingleButtonPopup("PERMISSION_DENIED", string.Empty);
            popup.content.setContentText("PERMISSION_FORBIDDEN_DESC", permission);
        }

        #endregion

        #region Floating text

        public void SpawnFloatingText(string text)
        {
            SpawnFloatingText(text, Color.white);
        }

        public void SpawnFloatingText(string text, Color color)
        {
            SpawnFloatingText(text, color, null, 0.5f);
        }

        /// <summary>Shows a text that flies up and fades over the holder (or the popup layer).</summary>
        public void SpawnFloatingText(string text, Color color, Transform holder, float flyDelay)
        {
            GameObject floatingText = Instantiate(Resources.Load<GameObject>(FloatingTextPrefabName), holder != null ? holder : transform, false);
            var label = floatingText.GetComponent<TextMeshProUGUI>();
            label.text = text;
            label.color = color;
            floatingText.GetComponent<FloatingTextController>().FlyDelay = flyDelay;
            _floatingTexts.RemoveAll(item => item == null);
            _floatingTexts.Add(floatingText);
        }

        public void SpawnLocalizedFloatingText(string key, Color color, Transform holder, float flyDelay)
        {
            SpawnFloatingText(_appController.LocalizationManager.getLocalizedText(key), color, holder, flyDelay);
        }

        public void DestroyFloatingText()
        {
            foreach (GameObject floatingText in _floatingTexts)
            {
                if (floatingText != null)
                {
                    Destroy(floatingText);
                }
            }
            _floatingTexts.Clear();
        }

        #endregion
    }
}
