/*
 * Popup content for upgrading one attribute of a hero's tier. Init shows the three tier skins, the
 * attribute's level, the upgrade time and three prices. When a timeline process for the given uid
 * is running, only the instant-finish button shows, with a countdown; otherwise the upgrade and
 * instant-upgrade buttons show. Each button handler rejects locked or unowned heroes with floating
 * text, plays a sound and checks the wallet. On success it invokes the parent popup's window
 * button callback with 0, 1 or 2; this class performs no upgrade itself.
 */
using System.Collections;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using Minovo.Core.Systems;
using MinoVo;
using PBConfig;
using RPC.Character;
using TMPro;
using UnityEngine;
using SOLVEDEX.Rpc;
using SOLVEDEX.Rpc.Character;

namespace SOLVEDEX
{
    public class UpgradeCharacterTierPopupContentController : GenericPopupContentController
    {
        private AppController _app;

        private GenericPopupController _popup;

        [SerializeField]
        private CharacterImage _currTier;
        [SerializeField]
        private CharacterImage _nextTier;
        [SerializeField]
        private CharacterImage _finalTier;
        
        [SerializeField]
        private TextMeshProUGUI _upgradeTime;
        [SerializeField]
        private LocalizedTextPro _attrUpgradeDescr;
        [SerializeField]
        private LevelValueProgressBar _bar;

        [Header("Buttons")]
        [SerializeField]
        private TextMeshProUGUI _freeText;
        [SerializeField]
        private TextMeshProUGUI _upgradePriceText;
        [SerializeField]
        private GameObject _upgrBtn;

        [SerializeField]
        private TextMeshProUGUI _freeText2;
        [SerializeField]
        private TextMeshProUGUI _instantUpgradePriceText;
        [SerializeField]
        private GameObject _upgrBtnInstant;

        [SerializeField]
        private TextMeshProUGUI _freeText3;
        [SerializeField]
        private TextMeshProUGUI _instantFinishPriceText;
        [SerializeField]
        private GameObject _upgrBtnInstantFinish;

        [SerializeField]
        private LocalizedTextPro _txtTier1;
        [SerializeField]
        private LocalizedTextPro _txtTier2;
        [SerializeField]
        private LocalizedTextPro _txtTier3;

        private Character _hero;
        private TimelineProcess _proc;
        private CharacterAttributeProgressInfo _attrInfo;
        
        /// <summary>
        /// Loads the prefab from Resources by name and returns its controller; the caller must
        /// still place it under a popup and call Init.
        /// </summary>
        public static UpgradeCharacterTierPopupContentController Create()
        {
            GameObject popup = Instantiate<GameObject>(Resources.Load<GameObject>("UpgradeCharTierContent_P"));
            return popup.GetComponent<UpgradeCharacterTierPopupContentController>();
        }

        public void Init(AppController appController, Character hero, CharacterAttributeType attributeType, string processUid)
        {
            _app = appController;
            _hero = hero;
            // The handlers invoke this parent popup's callback, so the content must already sit
            // under a GenericPopupController when Init runs.
            _popup = transform.GetComponentInParent<GenericPopupController>();

            // Tier images are fixed at 1, 2 and 3 regardless of the hero's current tier; only the
            // labels below change with TierNumber.
            _currTier.Setup(hero.Uid, CharacterPrefabType.UISkin, true, 1);
            _nextTier.Setup(hero.Uid, CharacterPrefabType.UISkin, true, 2);
            _finalTier.Setup(hero.Uid, CharacterPrefabType.UISkin, true, 3);

            _attrInfo = hero.GetAttributeInfo(attributeType);

            _bar.SetLevel(_attrInfo.CurrentAttributeLevel);

            _proc = _app.TimelineProcessManager.GetProcess(processUid);
            var timestamp = _app.TimeManager.CurrentTimeStamp();
            // With no running process the progress is 0, so the instant-finish price is computed
            // for no progress made.
            float percent = _proc == null ? 0f : _proc.GetProgressValue(timestamp);


            var instantFinishPrice = _attrInfo.GetInterporatedInstantFinishPrice(percent);

            _upgradeTime.text = _attrInfo.UpgradeTime.SecondsToStringFormat(TimeStringFormatType.ALL, 3);
            SetUpgradeButtonText(_attrInfo.UpgradePrice);
            SetInstantUpgradeButtonText(_attrInfo.InstantUpgradePrice);
            SetInstantFinishButtonText(instantFinishPrice);

            // Labels follow TierNumber. At tier 1 the first two slots read current and next, at
            // tier 2 previous and current, and at tier 3 previous and next.
            _txtTier1.SetTextId(hero.TierNumber == 1 ? "POPUP_TIER_UPGRADE_CURRENT" : "POPUP_TIER_UPGRADE_PREVIOUS");
            _txtTier2.SetTextId(hero.TierNumber == 2 ? "POPUP_TIER_UPGRADE_CURRENT" : "POPUP_TIER_UPGRADE_NEXT");
            _txtTier3.SetTextId("POPUP_TIER_UPGRADE_FINAL");

            // A null process shows both start buttons and hides instant finish; a running process
            // shows the reverse.
            _upgrBtn.SetActive(_proc == null);
            _upgrBtnInstant.SetActive(_proc == null);
            _upgrBtnInstantFinish.SetActive(_proc != null);

            if (_proc != null)
                StartCoroutine(UpdateLeftTime());
        }

        /// <summary>
        /// Rewrites the time left every second with no end condition; Unity stops it when this
        /// object is destroyed or deactivated.
        /// </summary>
        private IEnumerator UpdateLeftTime()
        {
            while (true)
            {
                _upgradeTime.text = _proc.GetTimeLeftString(_app.TimeManager.CurrentTimeStamp());
                yield return new WaitForSeconds(1);
            }
        }

        /// <summary>
        /// The three handlers differ only in the sound, the price checked and the index passed to
        /// the callback: 0 upgrade, 1 instant upgrade, 2 instant finish.
        /// </summary>
        public void Upgrade()
        {
            if (_hero.IsLocked)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("LOCKED_UPPR"));
                return;
            }

            if (!this._hero.IsAvailableToPlay)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"));
                return;
            }

            GenericContext.SendPlayMessage(GenericContext.SoundType.Select);

            // Nothing is invoked when funds are short; IsEnoughMoney has already shown the
            // not-enough-money popup.
            if (IsEnoughMoney(_attrInfo.UpgradePrice))
                _popup.GetWindowButtonCallback().SafeInvoke(0);
        }

        public void InstantUpgrade()
        {
            if (_hero.IsLocked)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("LOCKED_UPPR"));
                return;
            }

            if (!this._hero.IsAvailableToPlay)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"));
                return;
            }
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Upgrade);

            if (IsEnoughMoney(_attrInfo.InstantUpgradePrice))
                _popup.GetWindowButtonCallback().SafeInvoke(1);
        }

        public void InstantFinish()
        {
            if (_hero.IsLocked)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("LOCKED_UPPR"));
                return;
            }

            if (!this._hero.IsAvailableToPlay)
            {
                this._app.PopupManager.SpawnFloatingText(this._app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"));
                return;
            }
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.Upgrade);

            // The finish price is recomputed from progress at click time, so it can differ from
            // the one shown at Init; this button is only visible when _proc is non-null.
            if (IsEnoughMoney(_attrInfo.GetInterporatedInstantFinishPrice(_proc.GetProgressValue(_app.TimeManager.CurrentTimeStamp()))))
                _popup.GetWindowButtonCallback().SafeInvoke(2);
        }

        /// <summary>
        /// Asks the wallet whether the price can be spent. If not, it opens the not-enough-money
        /// popup for the price's highest priority currency and returns false.
        /// </summary>
        private bool IsEnoughMoney(Price p)
        {
            var canSpend = _app.PlayerGameManager.GetPlayerGame().Wallet.CanSpend(p);
            if (!canSpend)
                AppController.TriggerMessage(
                    new PopupMessage(new ShowNotEnoughMoney(p.GetHighestPriorityCurrencyType(), null)));

            return canSpend;
        }

        /// <summary>
        /// A free price shows the free label and hides the price text, which is then left unset;
        /// otherwise the reverse, with the text from ToTextPicString.
        /// </summary>
        private void SetUpgradeButtonText(Price upgradePrice)
        {
            var isFree = upgradePrice.IsFree();
            _freeText.gameObject.SetActive(isFree);
            _upgradePriceText.gameObject.SetActive(!isFree);

            if (!isFree)
                _upgradePriceText.text = upgradePrice.ToTextPicString();
        }

        private void SetInstantUpgradeButtonText(Price upgradePrice)
        {
            var isFree = upgradePrice.IsFree();
            _freeText2.gameObject.SetActive(isFree);
            _instantUpgradePriceText.gameObject.SetActive(!isFree);

            if (!isFree)
                _instantUpgradePriceText.text = upgradePrice.ToTextPicString();
        }

        private void SetInstantFinishButtonText(Price instantFinishPrice)
        {
            var isFree = instantFinishPrice.IsFree();
            _freeText3.gameObject.SetActive(isFree);
            _instantFinishPriceText.gameObject.SetActive(!isFree);
            // Unlike the other two setters, this one writes the text even when the price is free
            // and the text is hidden.
            _instantFinishPriceText.text = instantFinishPrice.ToTextPicString();
        }
    }
}
