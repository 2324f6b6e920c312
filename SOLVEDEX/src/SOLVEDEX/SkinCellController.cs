/*
 * One cell in a hero's skin list. Init shows either the default skin (null config) or a config
 * skin in buy, preview, owned or selected state; the parent registers select and show callbacks
 * and later calls RefreshSelection and RefreshShowSkinMark to keep cells in step. Buy and select
 * send RPC commands, disable the cell's four buttons until the reply, and report success through
 * the select callback.
 */
using SOLVEDEX.Rpc.Character;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using PBConfig;
using RPC.Character;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace SOLVEDEX
{
    public class SkinCellController : MonoBehaviour
    {
        private AppController _app;
        [SerializeField] private CharacterImage _skinImage;
        [SerializeField] private LocalizedTextPro _skinName;
        [SerializeField] private TextMeshProUGUI _buySkinPrice;
        [SerializeField] private TextMeshProUGUI _showSkinPrice;
        [SerializeField] private GameObject _buyButton;
        [SerializeField] private GameObject _ownedButton;
        [SerializeField] private GameObject _selectedButton;
        [SerializeField] private GameObject _showSkinButton;
        [SerializeField] private GameObject _skinCheckMark;
        /// <summary>
        /// Set by AddSelectSkinEvent; gets the skin uid after a successful purchase or selection,
        /// or null for the default cell.
        /// </summary>
        private UnityAction<string> _selectSkinCall;
        /// <summary>
        /// Set by AddShowSkinEvent; called by OnShowSkin with the skin uid, or null for the default
        /// cell.
        /// </summary>
        private UnityAction<string> _showSkinCall;

        private CharacterSkinConfig _skin;
        private Character _hero;
        private bool _owned;
        /// <summary>
        /// True when Init got a null skin, so _skin is null; OnShowSkin, OnOwnedSkin,
        /// RefreshShowSkinMark and RefreshSelection check this flag before reading _skin.
        /// </summary>
        private bool _isDefault;

        public void Init(AppController appController, Character hero, CharacterSkinConfig skin, bool owned)
        {
            _app = appController;
            _skin = skin;
            _hero = hero;
            _owned = owned;

            if (skin == null)
            {
                _buyButton.SetActive(false);
                _ownedButton.SetActive(true);
                _showSkinButton.SetActive(false);
                // The default counts as selected while the hero's override skin is null or empty.
                _selectedButton.SetActive(string.IsNullOrEmpty(hero.OverridedSkin));
                _skinCheckMark.SetActive(string.IsNullOrEmpty(hero.OverridedSkin));
                _buySkinPrice.text = string.Empty;
                _showSkinPrice.text = string.Empty;

                _skinName.SetTextId("SKIN_DEFAULT");
                _skinImage.Setup(_hero.Uid, CharacterPrefabType.UISkin, true);
                _isDefault = true;
            }
            else
            {
                // An unowned skin never shows as selected, even when its uid matches the override.
                bool skinIsSelected = owned && skin.Uid.Equals(hero.OverridedSkin);

                _ownedButton.SetActive(owned);
                _buyButton.SetActive(!owned);
                _showSkinButton.SetActive(!owned);
                _selectedButton.SetActive(skinIsSelected);
                _skinCheckMark.SetActive(skinIsSelected);

                // A free price shows no text; both price labels always get the same string.
                _buySkinPrice.text = skin.Price.IsFree() ? string.Empty
                    : skin.Price.ToTextPicString();
                _showSkinPrice.text = skin.Price.IsFree() ? string.Empty
                    : skin.Price.ToTextPicString();

                _skinName.SetTextId(skin.LocalizedName);
                _skinImage.SetupOverrideUiSkin(_hero.Uid, _skin.Uid);
            }
        }

        public void OnShowSkin()
        {
            _showSkinCall.Invoke(_isDefault ? null : _skin.Uid);
        }

        public void OnBuySkin()
        {
            // The locked check comes before the availability check; either one shows a floating
            // text and sends nothing.
            if(_hero.IsLocked)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("LOCKED_UPPR"), Color.white);
                return;
            }
            if(!_hero.IsAvailableToPlay)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"), Color.white);
                return;
            }
            SetInteractable(false);
            // On success _owned is set locally so a later RefreshSelection shows the owned state.
            // Of the failures, only not enough money opens a popup; others just re-enable the
            // buttons.
            RpcCommandManager.RpcCommands.Send<PurchaseSkinCommand>(_hero.Uid, _skin.Uid, _skin.CharacterFamily)
                .Then(result =>
                {
                    SetInteractable(true);
                    if (result.IsSuccess())
                    {
                        _owned = true;
                        _selectSkinCall.SafeInvoke(_skin.Uid);
                        AppController.QueueMessage(new Popup.PopupMessage(new Popup.Commands.FloatingTextLocalized("SKIN_PURCHASED")));
                    }
                    else
                    {
                        var error = result.GetDto().Error;
                        
                        switch (error)
                        {
                            case PurchaseSkinError.PurchaseSkinNotEnoughMoney:
                                AppController.TriggerMessage(new Popup.PopupMessage(new Popup.Commands.ShowNotEnoughMoney(_skin.Price)));
                                break;
                        }
                    }
                });
        }

        public void OnOwnedSkin()
        {
            if(_hero.IsLocked)
            {
                _app.PopupManager.SpawnFloatingText(_app.LocalizationManager.getLocalizedText("LOCKED_UPPR"), Color.white);
                return;
            }
            if(!_hero.IsAvailableToPlay)
            {
                // Unlike the buy path, this message is prefixed with the hero's grade name.
                _app.PopupManager.SpawnFloatingText(_hero.LocalizedGradeName + " " + _app.LocalizationManager.getLocalizedText("NOT_OWNED_UPPR"), Color.white);
                return;
            }
            SetInteractable(false);

            // The default cell sends null as the skin uid.
            RpcCommandManager.RpcCommands.Send<SelectSkinCommand>(_isDefault ? null : _skin.Uid, _hero.Uid)
                .Then(result =>
                {
                    SetInteractable(true);
                    if (result.IsSuccess())
                    {
                        _selectSkinCall.SafeInvoke(_isDefault ? null : _skin.Uid);
                    }
                    else
                    {
                        AppController.QueueMessage(new Popup.PopupMessage(new Popup.Commands.FloatingTextLocalized("SKIN_SELECT_FAIL")));
                    }
                })
                .Done();
        }

        public void AddSelectSkinEvent(UnityAction<string> call)
        {
            _selectSkinCall = call;
        }

        public void AddShowSkinEvent(UnityAction<string> call)
        {
            _showSkinCall = call;
        }

        /// <summary>
        /// Tracks the previewed skin, not the selected one: with shownSkinUid null or empty only
        /// the default cell is marked, otherwise only the cell whose uid equals it.
        /// </summary>
        public void RefreshShowSkinMark(string shownSkinUid)
        {
            _skinCheckMark.SetActive(_isDefault ?
               string.IsNullOrEmpty(shownSkinUid) : _skin.Uid.Equals(shownSkinUid));
        }

        /// <summary>
        /// Uses the current _owned, so a purchase made in this cell switches it from buy and
        /// preview to owned.
        /// </summary>
        public void RefreshSelection(string selectedSkinUid)
        {
            _buyButton.SetActive(!_owned);
            _showSkinButton.SetActive(!_owned);
            _ownedButton.SetActive(_owned);
            _selectedButton.SetActive(_isDefault
                ? string.IsNullOrEmpty(selectedSkinUid)
                : _owned && _skin.Uid.Equals(selectedSkinUid));
        }

        /// <summary>
        /// Each of the four objects needs a Button component, since GetComponent is used directly.
        /// </summary>
        private void SetInteractable(bool state)
        {
            _buyButton.GetComponent<Button>().interactable = state;
            _ownedButton.GetComponent<Button>().interactable = state;
            _selectedButton.GetComponent<Button>().interactable = state;
            _showSkinButton.GetComponent<Button>().interactable = state;
        }
    }
}
