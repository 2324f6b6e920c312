/*
 * Drives one attribute row of the character management screen. The row shows the attribute level
 * and one of three layouts: a price button to start an upgrade, a hurry-up button with a shrinking
 * price and a countdown while a timeline process runs, or a completed button at max level. Init
 * supplies the shared managers. Setup then binds a character and attribute, builds the process key
 * and calls Refresh, which hooks the running process's end event and picks the layout. Update
 * polls that process every frame, and button presses open popups or send RPC commands, with
 * results redrawn through the screen controller's Refresh.
 */
using System;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc;
using SOLVEDEX.Rpc.Character;
using SOLVEDEX.Rpc.CharacterAttributes;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using MinoVo.Core;
using PBConfig;
using RPC.Character;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Assets.GameAssets.Scripts;
using Assets.GameAssets.Scripts.Context.Audio;

namespace SOLVEDEX
{
    public class CharacterAttributeUpgradePanel : MonoBehaviour
    {
        [SerializeField]
        LevelValueProgressBar _attributeProgressBar;
        
        [Header("Buttons")]
        [SerializeField]
        Button _upgradeButton;
        
        [SerializeField]
        Button _instantFinishButton;
        
        [Header("Texts")]
        [SerializeField]
        TextMeshProUGUI _upgradePriceText;
        
        [SerializeField]
        TextMeshProUGUI _instantFinishPriceText;
        
        [SerializeField]
        LocalizedTextPro _instantFinishText;
        
        [SerializeField]
        GameObject _timeLeftGroup;
       
        [SerializeField]
        TextMeshProUGUI _timeLeftText;
        
        [SerializeField]
        TextMeshProUGUI _freeText;

        /// <summary>
        /// Taken from the upgrade button in Awake. RefreshUpgradeButton enables it only when the
        /// character is available to play and the upgrade is free or affordable.
        /// </summary>
        Animator _upgradeButtonAnimator;

        TimelineProcessManager _timelineProcessManager;
        
        TimeManager _timeManager;
        
        PlayerGameManager _playerGameManager;

        CharacterAttributeType _attributeType;
        
        /// <summary>
        /// Key for looking up this row's upgrade in the TimelineProcessManager, built in Setup from
        /// the attribute's process type, a space and the character Uid. It stays null until the
        /// first Setup, and while it is null OnDestroy and Update return at once.
        /// </summary>
        String _processUid;
        
        Character _cachedCharacter;
        
        CharacterAttributeProgressInfo _cachedAttributeInfo;

        /// <summary>
        /// Last instant-finish price value written. Update rewrites the price text only when the
        /// value drops below this, and Refresh resets it to long.MaxValue so the first Update after
        /// a refresh always writes.
        /// </summary>
        long _prevInstantFinishPriceValue;
        
        /// <summary>
        /// Last whole second at which the time-left text was written. Refresh resets it to
        /// int.MinValue so the next Update writes the countdown at once.
        /// </summary>
        int _prevSeconds;

        AppController _app;
        CharacterManagementScreenController _screenController;

        void Awake()
        {
            _upgradeButtonAnimator = _upgradeButton.GetComponent<Animator>();
        }
        
        /// <summary>
        /// Must run before Setup, because Setup and every handler use the managers and controllers
        /// stored here.
        /// </summary>
        public void Init(CharacterManagementScreenController screenController, AppController appController)
        {
            _screenController = screenController;
            _app = appController;
            _timelineProcessManager = appController.TimelineProcessManager;
            _timeManager = appController.TimeManager;
            _playerGameManager = appController.PlayerGameManager;
        }

        void OnDestroy()
        {
            if (_processUid == null)
            {
                return;
            }

            // Detaching here stops the process's end event from calling into a destroyed panel.
            TimelineProcess process = _timelineProcessManager.GetProcess(_processUid);

            if (process != null)
            {
                process.OnProcessEndedEvent -= OnProcessEndedHandler;
            }
        }

        public void Setup(Character character, CharacterAttributeType attributeType)
        {
            _upgradeButton.ReplaceOnClick(OnUpgradeButtonPressed);

            // The old key has to be read before it is replaced below. Otherwise the handler would
            // stay attached to the previous character's process and refresh the screen when that
            // process ends.
            if (_processUid != null)
            {
                TimelineProcess oldProcess = _timelineProcessManager.GetProcess(_processUid);

                if (oldProcess != null)
                {
                    oldProcess.OnProcessEndedEvent -= OnProcessEndedHandler;
                }
            }

            _attributeType = attributeType;
            _cachedCharacter = character;
            _processUid = attributeType.GetProcessType() + " " + _cachedCharacter.Uid;

            Refresh();
        }

        /// <summary>
        /// Rebuilds the whole row from the cached character. It can run repeatedly for the same
        /// process.
        /// </summary>
        void Refresh()
        {
            if (_cachedCharacter == null)
            {
                return;
            }

            // Forces the next Update to rewrite both the price text and the countdown text.
            _prevInstantFinishPriceValue = long.MaxValue;
            _prevSeconds = int.MinValue;
            
            TimelineProcess process = _timelineProcessManager.GetProcess(_processUid);

            if (process != null)
            {
                // Removing the handler before adding it keeps exactly one subscription, however
                // many times Refresh runs for the same process.
                process.OnProcessEndedEvent -= OnProcessEndedHandler;
                process.OnProcessEndedEvent += OnProcessEndedHandler;
            }
            
            _cachedAttributeInfo = _cachedCharacter.GetAttributeInfo(_attributeType);
            _attributeProgressBar.SetLevel(_cachedAttributeInfo.CurrentAttributeLevel);

            // Max level is checked first, so a finished attribute gets the completed layout
            // whether or not a process exists.
            if (_cachedAttributeInfo.IsMaxLevel)
            {
                RefreshForMaxLevel();
            }
            else
            {
                RefreshForProcess(process);
            }
        }

        /// <summary>
        /// Reuses the instant-finish button as a completed label with an empty price. Pressing it
        /// only shows a floating message.
        /// </summary>
        void RefreshForMaxLevel()
        {
            _upgradeButton.gameObject.SetActive(false);
            _instantFinishButton.gameObject.SetActive(true);
            
            _instantFinishPriceText.text = string.Empty;

            _instantFinishText.SetTextId("COMPLETED");
            _timeLeftGroup.SetActive(false);
            
            _instantFinishButton.ReplaceOnClick(OnCompletedButtonPressed);
        }
        
        void RefreshForProcess(TimelineProcess process)
        {
            _timeLeftGroup.SetActive(true);
            
            // Exactly one of the two buttons is visible: the upgrade button when nothing is
            // running, the hurry-up button while a process exists.
            _upgradeButton.gameObject.SetActive(process == null);
            _instantFinishButton.gameObject.SetActive(process != null);

            if (process == null)
            {
                RefreshUpgradeButton(_cachedAttributeInfo.UpgradePrice);
            }
            else
            {
                // The hurry-up price and countdown texts are filled in by Update, not here.
                _instantFinishText.SetTextId("HURRY_UP_BUTTON");
                _instantFinishButton.ReplaceOnClick(OnInstantFinishButtonPressed);
            }
        }

        void RefreshUpgradeButton(Price upgradePrice)
        {
            // A free price shows the free label in place of the price text.
            bool isFree = upgradePrice.IsFree();
            
            _freeText.gameObject.SetActive(isFree);
            _upgradePriceText.gameObject.SetActive(!isFree);
            if (!isFree)
            {
                _upgradePriceText.text = upgradePrice.ToTextPicString();
            }
            
            bool canApplyUpgradeInstantly = _playerGameManager.GetPlayerGame().Wallet.CanSpend(upgradePrice);

            // The animator plays only when the character can play and the upgrade is either free
            // or covered by the wallet. For example, an affordable upgrade on a character that is
            // not available to play stays still.
            this._upgradeButtonAnimator.enabled = _cachedCharacter.IsAvailableToPlay && (isFree || canApplyUpgradeInstantly);
        }

        void Update()
        {
            if (this._processUid == null)
            {
                return;
            }
            
            // Polls the process each frame. With no process, the row stays as Refresh drew it.
            TimelineProcess process = _timelineProcessManager.GetProcess(this._processUid);
        
            if (process != null)
            {
                double currentTimeStamp = _timeManager.CurrentTimeStamp();
                float progressValue = process.GetProgressValue(currentTimeStamp);

                _attributeProgressBar.SetProgress(progressValue);
                
                // The price falls linearly with progress from the starting instant-finish value.
                // With a starting value of 200 and progress 0.25, (1 - 0.25) * 200 = 150.
                int priorityPriceValue = _cachedAttributeInfo.StartInstantFinishPrce.GetHighestPriorityCurrencyTypeValue();
                long currentInstantFinishPriceValue = (long)((1f - progressValue) * priorityPriceValue);

                if (currentInstantFinishPriceValue < _prevInstantFinishPriceValue)
                {
                    // The displayed text comes from the interpolated Price. The number computed
                    // above only decides when to rebuild it.
                    _instantFinishPriceText.text = _cachedAttributeInfo.GetInterporatedInstantFinishPrice(progressValue).ToTextPicString();
                    _prevInstantFinishPriceValue = currentInstantFinishPriceValue;
                }

                // Truncating to whole seconds limits countdown updates to one per second. For
                // example, 100.2 and 100.9 both give 100.
                int seconds = (int)currentTimeStamp;

                if (seconds > _prevSeconds)
                {
                    _timeLeftText.text = process.GetTimeLeftString(currentTimeStamp);
                    
                    _prevSeconds = seconds;
                }
            }
        }

        /// <summary>
        /// Runs when the subscribed process ends: it refreshes the whole screen and shows the
        /// congratulation text.
        /// </summary>
        void OnProcessEndedHandler()
        {
            _screenController.Refresh();
            
            SpawnCharUpgradedCongrats();
        }

        void OnUpgradeButtonPressed()
        {
            // The tier attribute gets its own popup and every other attribute shares the generic
            // one. Both call back into OnInstantUpgrade with the chosen option.
            if (_attributeType != CharacterAttributeType.CharacterAttributeTier)
            {
                _app.PopupManager.ShowAttributesUpgradePopup(OnInstantUpgrade, _cachedCharacter, _attributeType, _processUid);
            }
            else
            {
                _app.PopupManager.ShowCharTierUpgradePopup(OnInstantUpgrade, _cachedCharacter, _attributeType, _processUid);
            }
        }
        
        /// <summary>
        /// Popup callback. Option 0 starts a timed upgrade, 1 upgrades instantly, and 2 finishes
        /// the running process at once; any other value is ignored.
        /// </summary>
        void OnInstantUpgrade(int i)
        {
            if (i == 0)
            {
                if (_cachedAttributeInfo == null)
                {
                    return;
                }

                // A timed upgrade starts only when no process exists for this key. Otherwise a
                // floating text says one is already running.
                if (_timelineProcessManager.GetProcess(_processUid) == null)
                {
                    // The wallet is checked before sending. If it falls short, the
                    // not-enough-money popup opens for the price's highest-priority currency and
                    // no command goes out.
                    if (!this._app.PlayerGameManager.GetPlayerGame().Wallet.CanSpend(_cachedAttributeInfo.UpgradePrice))
                    {
                        AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(_cachedAttributeInfo.UpgradePrice.GetHighestPriorityCurrencyType(), null)));
                        return;
                    }
                    
                    // Once the command resolves, the screen refresh redraws from the updated
                    // state.
                    RpcCommandManager.RpcCommands.Send<StartUpgradeCharacterAttributeCommand>(_cachedCharacter.Uid, _attributeType).Then(_ =>
                    {
                        _screenController.Refresh();
                    });
                }
                else
                {
                    AppController.QueueMessage(new PopupMessage(new FloatingText("Updating is already in process!", Color.white, transform)));
                }
            }
            else if (i == 1)
            {
                OnInstantUpgradeButton();
            }
            else if (i == 2)
            {
                OnInstantFinishButtonPressed();
            }
        }

        /// <summary>
        /// Charges InstantUpgradePrice instead of starting a timer. Once the command is done, it
        /// refreshes the screen and shows the congratulation text here.
        /// </summary>
        void OnInstantUpgradeButton()
        {
            if (_cachedAttributeInfo == null)
            {
                return;
            }

            if (!this._app.PlayerGameManager.GetPlayerGame().Wallet.CanSpend(_cachedAttributeInfo.InstantUpgradePrice))
            {
                AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(_cachedAttributeInfo.InstantUpgradePrice.GetHighestPriorityCurrencyType(), null)));
                return;
            }

            RpcCommandManager.RpcCommands.Send<InstantUpgradeCharacterAttributeCommand>(_cachedCharacter.Uid, _attributeType).Done(_ =>
            {
                _screenController.Refresh();
                SpawnCharUpgradedCongrats();
            });
        }
        
        void OnInstantFinishButtonPressed()
        {
            // The sound plays before any check, so it also plays when a later check returns early.
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Upgrade);

            if (_cachedAttributeInfo == null)
            {
                return;
            }

            TimelineProcess process = _timelineProcessManager.GetProcess(_processUid);
            
            // A missing process means the row is stale, so Refresh redraws it from current data.
            if (process == null)
            {
                Debug.LogErrorFormat("Trying to finish not existing process {0}", _processUid);
                
                Refresh();
                return;
            }

            double currentTimeStamp = _timeManager.CurrentTimeStamp();
            float progressValue = process.GetProgressValue(currentTimeStamp);
            // The price is recomputed from progress at the moment of the press, using the same
            // interpolation that Update displays.
            Price instantFinishPrice = _cachedAttributeInfo.GetInterporatedInstantFinishPrice(progressValue);

            if (!this._app.PlayerGameManager.GetPlayerGame().Wallet.CanSpend(instantFinishPrice))
            {
                AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(instantFinishPrice.GetHighestPriorityCurrencyType(), null)));
                return;
            }
            
            // No continuation is attached here. The redraw path in this class is
            // OnProcessEndedHandler, which Refresh attached to the process.
            RpcCommandManager.RpcCommands.Send<InstantFinishCharacterAttributeCommand>(_cachedCharacter.Uid, _attributeType);
        }
        
        /// <summary>
        /// Reached only from the max-level layout. It shows a localized floating message and
        /// changes nothing.
        /// </summary>
        void OnCompletedButtonPressed()
        {
            string p1 = _app.LocalizationManager.getLocalizedText("CHAR_SKILL_COMPLETED");
            this._app.PopupManager.SpawnFloatingText(p1, UnityEngine.Color.white, null, 0.5f);
        }

        void SpawnCharUpgradedCongrats()
        {
            string p1 = _app.LocalizationManager.getLocalizedText("CHAR_UPGRADED_CONGRATS");
            this._app.PopupManager.SpawnFloatingText(p1, UnityEngine.Color.white, null, 0.5f);
        }
    }
}
