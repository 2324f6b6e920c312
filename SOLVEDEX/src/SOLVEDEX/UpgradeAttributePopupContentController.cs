/*
 * Popup content for upgrading one attribute of a hero. Init reads the attribute's progress info
 * and the timeline process for processUid, fills in the level, time, prices and description, and
 * then shows either the normal and instant upgrade buttons (no process) or an instant-finish
 * button with a per-second countdown (process running). Each button handler checks the hero's lock
 * state, ownership and wallet, then invokes the popup's window-button callback with index 0, 1 or
 * 2, leaving the caller to carry out the purchase.
 */
using System;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using Minovo.Core.Extensions.Unity;
using SOLVEDEX.Popup;
using RPC.Character;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class UpgradeAttributePopupContentController : GenericPopupContentController
    {
        private AppController _app;
        private GenericPopupController _popup;
     

        [SerializeField] private CharacterImage _charImage;
        [SerializeField] private Image _attributeIcon;
        [SerializeField] private Sprite[] _attrIcons;
        [SerializeField] private TextMeshProUGUI _upgradeTime;
        [SerializeField] private TextMeshProUGUI _attrLevel;
        [SerializeField] private LocalizedTextPro _attrUpgradeDescr;
        [SerializeField] private LevelValueProgressBar _bar;

        [Header("Buttons")] [SerializeField] private TextMeshProUGUI _freeText;
        [SerializeField] private TextMeshProUGUI _upgradePriceText;
        [SerializeField] private GameObject _upgrBtn;

        [SerializeField] private TextMeshProUGUI _freeText2;
        [SerializeField] private TextMeshProUGUI _instantUpgradePriceText;
        [SerializeField] private GameObject _upgrBtnInstant;

        [SerializeField] private TextMeshProUGUI _freeText3;
        [SerializeField] private TextMeshProUGUI _instantFinishPriceText;
        [SerializeField] private GameObject _upgrBtnInstantFinish;
        
        private Character _hero;
        private TimelineProcess _proc;
        private CharacterAttributeProgressInfo _attrInfo;

        public static UpgradeAttributePopupContentController Create()
        {
            GameObject gm = Instantiate(Resources.Load<GameObject>("UpgradeCharAttrContent_P"));
            return gm.GetComponent<UpgradeAttributePopupContentController>();
        }

        public void Init(AppController appController, Character hero, CharacterAttributeType attributeType,
            string processUid)
        {
            _app = appController;
            _hero = hero;
            // The content must already sit under a GenericPopupController, since the button
            // handlers use its window-button callback.
            _popup = GetComponentInParent<GenericPopupController>();
            _charImage.Setup(hero.Uid, CharacterPrefabType.UISkin, false);
            // A null result means no upgrade is running, and this chooses the start-upgrade
            // buttons further down.
            _proc = _app.TimelineProcessManager.GetProcess(processUid);
            _attrInfo = hero.GetAttributeInfo(attributeType);
            var curTime = _app.TimeManager.CurrentTimeStamp();
            // With no process the progress is 0, so the instant-finish price is worked out at the
            // start of progress.
            var progressVaclue = _proc == null ? 0f : _proc.GetProgressValue(curTime);

            PBConfig.Price instantFinishPrice = _attrInfo.GetInterporatedInstantFinishPrice(progressVaclue);

           
            
            _bar.SetLevel(_attrInfo.CurrentAttributeLevel);
            // The level is shown out of a fixed maximum of 5.
            _attrLevel.text = $"{_attrInfo.CurrentAttributeLevel}/5";
            // Shows the full upgrade duration; while a process runs, UpdateLeftTime overwrites
            // this with the time remaining.
            _upgradeTime.text = MinoVo.Util.SecondsToStringFormat(_attrInfo.UpgradeTime, MinoVo.TimeStringFormatType.ALL, 3);
            SetUpgradeButtonText(_attrInfo.UpgradePrice);
            SetInstantUpgradeButtonText(_attrInfo.InstantUpgradePrice);
            SetInstantFinishButtonText(instantFinishPrice);

            // Percentage gain of the next level's multiplier over the current one. For example,
            // 1.15 and 1.1 give 100 * (1.04545 - 1) = 4.545, which Math.Round makes 4.55.
            float res =
                100f * (float) (hero.GetNextAttributeMult(attributeType) / hero.GetAttributeMult(attributeType) - 1);
            res = (float) Math.Round(res, 2);
            // _attrIcons is indexed 0 for speed, 1 for invulnerability and 2 for cooldown, so it
            // needs at least three sprites; any other attribute type leaves the icon and
            // description unchanged.
            switch (attributeType)
            {
                case CharacterAttributeType.CharacterAttributeSpeed:
                    _attributeIcon.sprite = _attrIcons[0];
                    _attrUpgradeDescr.SetTextId("SPEED_ATTRIBUTE_UPGRADE_DESCR", res);
                    break;
                case CharacterAttributeType.CharacterAttributeInvulnerabilityTime:
                    _attributeIcon.sprite = _attrIcons[1];
                    _attrUpgradeDescr.SetTextId("INVUL_ATTRIBUTE_UPGRADE_DESCR", res);
                    break;
                case CharacterAttributeType.CharacterAttributeCooldownTime:
                    _attributeIcon.sprite = _attrIcons[2];
                    _attrUpgradeDescr.SetTextId("COOLDOWN_ATTRIBUTE_UPGRADE_DESCR", res);
                    break;
            }

            
            // The two start buttons and the finish button are mutually exclusive, depending on
            // whether a process exists.
            _upgrBtn.SetActive(_proc == null);
            _upgrBtnInstant.SetActive(_proc == null);
            _upgrBtnInstantFinish.SetActive(_proc != null);
            if (_proc != null)
            {
                StartCoroutine(UpdateLeftTime());
            }
        }

        /// <summary>
        /// Refreshes the remaining time once a second; the loop has no exit and lasts as long as
        /// the coroutine runs on this object.
        /// </summary>
        private System.Collections.IEnumerator UpdateLeftTime()
        {
            while (true)
            {
                _upgradeTime.text = _proc.GetTimeLeftString(_app.TimeManager.CurrentTimeStamp());
                yield return new WaitForSeconds(1);
            }
        }

        /// <summary>
        /// The select sound plays before the money check; index 0 tells the caller to start a
        /// normal upgrade.
        /// </summary>
        public void Upgrade()
        {
            if (_hero.IsLocked)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("LOCKED_UPPR"),
                    Color.white);
                return;
            }

            if (!_hero.IsAvailableToPlay)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"),
                    Color.white);
                return;
            }

            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
            if (IsEnoughMoney(_attrInfo.UpgradePrice))
            {
                _popup.GetWindowButtonCallback().SafeInvoke(0);
            }
        }

        /// <summary>
        /// Same checks as Upgrade, with the upgrade sound, and index 1 for an instant upgrade.
        /// </summary>
        public void InstantUpgrade()
        {
            if (_hero.IsLocked)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("LOCKED_UPPR"),
                    Color.white);
                return;
            }
            
            if (!_hero.IsAvailableToPlay)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"),
                    Color.white);
                return;
            }

            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Upgrade);
            if (IsEnoughMoney(_attrInfo.InstantUpgradePrice))
            {
                _popup.GetWindowButtonCallback().SafeInvoke(1);
            }
        }

        /// <summary>
        /// Works out the price again at the current time so it reflects progress made since Init;
        /// it needs _proc to be set, which is the case whenever this button is shown.
        /// </summary>
        public void InstantFinish()
        {
            if (_hero.IsLocked)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("LOCKED_UPPR"),
                    Color.white);
                return;
            }
            
            if (!_hero.IsAvailableToPlay)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"),
                    Color.white);
                return;
            }
            
            if (IsEnoughMoney(_attrInfo.GetInterporatedInstantFinishPrice(_proc.GetProgressValue(_app.TimeManager.CurrentTimeStamp()))))
            {
                _popup.GetWindowButtonCallback().SafeInvoke(2);
            }
        }

        /// <summary>
        /// When the price is free, the free label is shown and the price text is left unchanged.
        /// </summary>
        private void SetUpgradeButtonText(PBConfig.Price upgradePrice)
        {
            bool isFree = upgradePrice.IsFree();
            _freeText.gameObject.SetActive(isFree);
            _upgradePriceText.gameObject.SetActive(!isFree);

            if (!isFree)
            {
                _upgradePriceText.text = upgradePrice.ToTextPicString();
            }
        }

        /// <summary>
        /// If the wallet cannot cover the price, a not-enough-money popup is raised for the price's
        /// highest-priority currency and false is returned, so the handler skips the callback.
        /// </summary>
        private bool IsEnoughMoney(PBConfig.Price p)
        {
            if (!_app.PlayerGameManager.GetPlayerGame().Wallet.CanSpend(p))
            {
                AppController.TriggerMessage(
                    new PopupMessage(new SOLVEDEX.Popup.Commands.ShowNotEnoughMoney(p.GetHighestPriorityCurrencyType())));
                return false;
            }

            return true;
        }

        private void SetInstantUpgradeButtonText(PBConfig.Price upgradePrice)
        {
            bool isFree = upgradePrice.IsFree();
            _freeText2.gameObject.SetActive(isFree);
            _instantUpgradePriceText.gameObject.SetActive(!isFree);
            _instantUpgradePriceText.text = upgradePrice.ToTextPicString();
        }

        private void SetInstantFinishButtonText(PBConfig.Price instantFinishPrice)
        {
            bool isFree = instantFinishPrice.IsFree();
            _freeText3.gameObject.SetActive(isFree);
            _instantFinishPriceText.gameObject.SetActive(!isFree);
            _instantFinishPriceText.text = instantFinishPrice.ToTextPicString();
        }
    }
}
