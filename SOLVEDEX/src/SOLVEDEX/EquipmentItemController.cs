/*
 * One shop cell for an equipment item. Init stores the app, config and change callback,
 * instantiates the item's preview prefab and shows its price. RefreshEquippedMark then updates the
 * check mark, owned count and level lock from the player game. A click is refused when the
 * player's level is below the required level, unequips the item if it is the equipped one, or
 * equips it, first buying one through an RPC when none is owned. Successful equips and unequips
 * report through the callback, and every path that finishes re-enables the button the click
 * disabled.
 */
using System;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc.Character;
using SOLVEDEX.Rpc;
using Minovo.Core.Extensions.Unity;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using SOLVEDEX.PlayerGame;

namespace SOLVEDEX
{
    public class EquipmentItemController : MonoBehaviour
    {
        [SerializeField]
        private Sprite _regularCurrencyIcon;
        [SerializeField]
        private Sprite _premiumCurrencyIcon;

        /// <summary>
        /// Check mark for equipped item
        /// </summary>
        [SerializeField]
        private GameObject _equippedMarkGo;

        /// <summary>
        /// Lock overlay for item locked by level
        /// </summary>
        [SerializeField]
        private GameObject _lockGo;

        [SerializeField]
        private TextMeshProUGUI _lockText;

        /// <summary>
        /// Item obtained quantity in backpack
        /// </summary>
        [SerializeField]
        private TextMeshProUGUI _amount;

        /// <summary>
        /// Button used to buy or equip/unequip item
        /// </summary>
        [SerializeField]
        private Button _btnBuy;

        /// <summary>
        /// Item currency icon
        /// </summary>
        private Image _currencyIcon;

        /// <summary>
        /// Text part of item price
        /// </summary>
        private TextMeshProUGUI _priceText;

        /// <summary>
        /// Item image holder
        /// </summary>
        private Transform _skinHolder;

        private AppController _appController;

        private EquipmentItemConfig _itemConfig;

        private Action<EquipmentItemConfig> _onEquipmentChangedCallback;

        private ILocalizationManager _localization;
        /// <summary>
        /// Localization key whose text is prefixed to the required level on the lock overlay.
        /// </summary>
        private readonly string EQUIPMENT_ITEM_LEVEL = "EQUIPMENT_ITEM_LEVEL";

        private void Awake()
        {
            Transform root = transform;
            // These children are found by name under this object, unlike the serialized fields, so
            // the prefab must keep those names.
            _priceText  = root.Find("PriceText").GetComponent<TextMeshProUGUI>();
            _skinHolder = root.Find("SkinHolder").transform;
            _currencyIcon = root.Find("CurrencyIcon").GetComponent<Image>();
        }

        /// <summary>
        /// Must be called before any refresh or click, since every other method reads the stored
        /// app controller and config.
        /// </summary>
        public void Init(AppController appController,
            EquipmentItemConfig config,
            Action<EquipmentItemConfig> onEquipmentChangedCallback)
        {
            _appController = appController;
            _localization = _appController.LocalizationManager;

            _itemConfig = config;
            _onEquipmentChangedCallback = onEquipmentChangedCallback;
            InitImage(config);
            InitPrice(config);
            RefreshEquippedMark();
        }

        private void InitImage(EquipmentItemConfig config)
        {
            _skinHolder.DestroyChildren();
            GameObject itemGameObject = Instantiate(Resources.Load(config.UIPrefab)) as GameObject;
            itemGameObject.transform.SetParent(_skinHolder, false);
        }

        /// <summary>
        /// Regular currency is chosen when both are present; with neither, a warning is logged and
        /// the currency icon keeps whatever sprite it had.
        /// </summary>
        private void InitPrice(EquipmentItemConfig config)
        {
            if (config.Price.Currencies.ContainsKey("regular"))
            {
                _currencyIcon.sprite = _regularCurrencyIcon;
                _priceText.text = config.Price.Currencies["regular"].ToString();
            }
            else 
            if (config.Price.Currencies.ContainsKey("premium"))
            {
                _currencyIcon.sprite = _premiumCurrencyIcon;
                _priceText.text = config.Price.Currencies["premium"].ToString();
            }
            else
            {
                Debug.LogWarning("Equipment Item price with unsupported or no currency");
                _priceText.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// While unlocked, exactly one of price or owned amount is shown. Example: with count 0,
        /// player level 5 and required level 3, the icon and price show; with count 2, the amount
        /// and its parent show. At player level 2, all four hide and the lock overlay shows.
        /// </summary>
        private void RefreshCount()
        {
            int count = _appController.PlayerGameManager.GetPlayerGame().InventoryItemCount(_itemConfig.Uid);
            _amount.text = count.ToString();
            var isLocked = _appController.PlayerGameManager.GetPlayerGame().Level < _itemConfig.RequiredLevel;
            _lockGo.SetActive(isLocked);
            // The lock text is rebuilt on every refresh even when the overlay is hidden: the
            // localized label, a space and the required level.
            _lockText.text = _localization.getLocalizedText(EQUIPMENT_ITEM_LEVEL) + ' ' + _itemConfig.RequiredLevel;
            _currencyIcon.gameObject.SetActive(count <= 0 && !isLocked);
            _priceText.gameObject.SetActive(count <= 0 && !isLocked);
            _amount.gameObject.SetActive(count > 0 && !isLocked);
            _amount.transform.parent.gameObject.SetActive(count > 0 && !isLocked);
        }

        /// <summary>
        /// Compares the id equipped in this item's slot type with this item's Uid;
        /// IsItemOfTypeEquipped only checks that the slot holds anything.
        /// </summary>
        private bool IsItemEquipped()
        {
            return _appController.PlayerGameManager.GetPlayerGame().GetEquipped(_itemConfig.EquipmentType) == _itemConfig.Uid;
        }

        private bool IsItemOfTypeEquipped()
        {
            return _appController.PlayerGameManager.GetPlayerGame().GetEquipped(_itemConfig.EquipmentType) != null;
        }

        /// <summary>
        /// Also calls RefreshCount, so one call updates mark, count, price and lock together; the
        /// panels call it after any item changes.
        /// </summary>
        public void RefreshEquippedMark()
        {
            _equippedMarkGo.SetActive(IsItemEquipped());
            RefreshCount();
        }

        public void OnClicked()
        {
            // The button stays disabled until the chosen path ends, so a second tap is ignored
            // while a request is pending.
            _btnBuy.interactable = false;
            var isLocked = _appController.PlayerGameManager.GetPlayerGame().Level < _itemConfig.RequiredLevel;
            if (isLocked)
            {
                // Locked items only show floating text and re-enable the button; nothing is sent.
                AppController.QueueMessage(new PopupMessage(new FloatingText("Locked by level")));
                _btnBuy.interactable = true;
            }
            else 
            if (IsItemEquipped())
            {
                Unequip();
            }
            else
            {
                Equip();
            }
        }

        private void Equip()
        {
            String _itemID = null;
            // Whatever occupies this slot is unequipped locally first, and its id is kept so each
            // failure branch can re-equip it by message.
            if (IsItemOfTypeEquipped())
            {
                _itemID = _appController.PlayerGameManager.GetPlayerGame().GetEquipped(_itemConfig.EquipmentType);
                AppController.TriggerMessage(new PlayerGameMessage(new UnEquipItem(_itemID)));
            }

            // Owned items go straight to EquipItemCommand. Otherwise one unit is bought with
            // PurchaseEquipmentCommand, and the equip is sent only after the purchase succeeds.
            if (_appController.PlayerGameManager.GetPlayerGame().InventoryItemCount(_itemConfig.Uid) > 0)
            {
                RpcCommandManager.RpcCommands.Send<EquipItemCommand>(_itemConfig.Uid)
                .Then(response =>
                    {
                        if (response.IsSuccess())
                        {
                            RefreshEquippedMark();
                            _onEquipmentChangedCallback?.Invoke(IsItemEquipped() ? _itemConfig : null);
                        }
                        else
                        {
                            if(_itemID != null)
                                AppController.TriggerMessage(new PlayerGameMessage(new EquipItem(_itemID)));
                            AppController.QueueMessage(new PopupMessage(new FloatingText("Failed to equip item")));
                        }
                        _btnBuy.interactable = true;
                    })
                .Done();
            }
            else
            {
                RpcCommandManager.RpcCommands.Send<PurchaseEquipmentCommand>(_itemConfig.Uid, 1)
                .Then(result =>
                {
                    if (result.IsSuccess())
                    {
                        // The count is refreshed right after the purchase so the cell shows the
                        // owned unit while the equip request is pending.
                        RefreshCount();
                        // now equip
                        RpcCommandManager.RpcCommands.Send<EquipItemCommand>(_itemConfig.Uid)
                        .Then(response =>
                        {
                            if (response.IsSuccess())
                            {
                                RefreshEquippedMark();
                                _onEquipmentChangedCallback?.Invoke(IsItemEquipped() ? _itemConfig : null);
                            }
                            else
                            {
                                if (_itemID != null)
                                    AppController.TriggerMessage(new PlayerGameMessage(new EquipItem(_itemID)));
                                AppController.QueueMessage(new PopupMessage(new FloatingText("Failed to equip item")));
                            }
                            _btnBuy.interactable = true;
                        })
                        .Done();
                        // This runs right after the equip request is sent, without waiting for its
                        // response, so listeners see the state as it stands after the purchase.
                        _onEquipmentChangedCallback?.Invoke(IsItemEquipped() ? _itemConfig : null);
                    }
                    else
                    {
                        if (_itemID != null)
                            AppController.TriggerMessage(new PlayerGameMessage(new EquipItem(_itemID)));
                        AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(_itemConfig.Price)));
                        _btnBuy.interactable = true;
                    }

                })
                .Done();
            }
            
        }

        /// <summary>
        /// Sends the unequip message, plays the sound and refreshes in the same call, so the
        /// callback reads the state after the message was triggered.
        /// </summary>
        private void Unequip()
        {
            AppController.TriggerMessage(new PlayerGameMessage(new UnEquipItem(_itemConfig.Uid)));
            CharacterContext.SendPlayMessage(CharacterContext.SoundType.UnequipPowerup);
            RefreshEquippedMark();
            _onEquipmentChangedCallback?.Invoke(IsItemEquipped() ? _itemConfig : null);
            _btnBuy.interactable = true;
        }
    }

}
