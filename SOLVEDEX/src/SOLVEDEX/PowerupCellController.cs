/*
 * Fills and drives one shop cell for a power-up. ScrollCellIndex takes the power-up at the given
 * index from the shop manager, rebuilds its icon, computes the stack price, shows lock state and
 * type styling, and reads the owned count from the player's game. BuyPowerup sends a purchase
 * request for one stack and, on success, adds the server-reported amount to the cached owned count
 * before UpdateUi redraws the labels. SetActiveByType lets the parent controller filter cells by
 * equipment type.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using RpcCommandManager = Minovo.Core.Systems.RpcCommandManager;
using SOLVEDEX.Popup;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Rpc.Character;
using PBConfig;
using TMPro;
using UnityEngine;
using Rpc = SOLVEDEX.Rpc;
using UnityEngine.UI;
using RPC.Equipment;

namespace SOLVEDEX
{
    public class PowerupCellController : MonoBehaviour
    {
        [SerializeField]
        TextMeshProUGUI price;
        [SerializeField]
        TextMeshProUGUI amount;
        [SerializeField]
        TextMeshProUGUI ownedAmount;
        [SerializeField]
        GameObject _lockGo;
        [SerializeField]
        TextMeshProUGUI _lockText;
        [SerializeField]
        LocalizedTextPro itemName;
        [SerializeField]
        LocalizedTextPro type;
        [SerializeField]
        LocalizedTextPro descr;
        [SerializeField]
        Image currency; 
        [SerializeField]
        Transform iconHolder;
        [SerializeField]
        Sprite _regular;
        [SerializeField]
        Sprite _premium;
        [SerializeField]
        Color jmpC;
        [SerializeField]
        Color atkC;
        [SerializeField]
        Color defC;
        [SerializeField]
        Image ownedBg;
        [SerializeField]
        Image iconOutline;
        [SerializeField]
        Button btnBuy;

        AppController _appController;
        EquipmentItemConfig _config;

        /// <summary>
        /// EquipmentTypeCount serves as the all-types value; a cell that was never filled keeps it,
        /// so it only shows under the all filter.
        /// </summary>
        int _type = (int)EquipmentType.EquipmentTypeCount;
        int _idx;
        int _owned;
        int _price;
        string _stackAmount;

        void ScrollCellIndex(int idx)
        {
            _idx = idx;
            // The app reference comes from the enclosing ShopPowerupsController, so that
            // controller's Init must have run before any cell is filled.
            _appController = GetComponentInParent<ShopPowerupsController>().app;

            _config = _appController.ShopManager.GetPowerupAtIndex(_idx);
            // With no config at this index the cell keeps whatever it showed before.
            if (_config == null)
                return;

            // Destroy is deferred to the end of the frame, so childCount stays constant during
            // this loop and every old icon is removed.
            for (int i = 0; i < iconHolder.childCount; i++)
            {
                Destroy(iconHolder.GetChild(i).gameObject);
            }

            var uiPrefab = Resources.Load(_config.UIPrefab);
            var obj = Instantiate(uiPrefab, iconHolder) as GameObject;
            var aspect = obj.AddComponent<AspectRatioFitter>();
            aspect.aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;

            // Price for the whole stack, truncated to int: a base of 50 with multiplier 0.8 and a
            // stack of 3 gives 120.
            _price = (int)(_config.Price.GetHighestPriorityCurrencyTypeValue() * _config.DiscountMultiplier * _config.StackAmount);
            _stackAmount = _config.StackAmount.ToString();
            // Coins take precedence over gems when both are listed; with neither, the currency
            // sprite is cleared.
            currency.sprite = _config.Price.Currencies.ContainsKey("regular") ? _regular :
                _config.Price.Currencies.ContainsKey("premium") ? _premium : null;

            itemName.Text.text = _config.Name;
            _type = _config.EquipmentType;

            _owned = _appController.PlayerGameManager.GetPlayerGame().InventoryItemCount(_config.Uid);

            // Locking only toggles the overlay; the buy button stays usable, and a purchase can
            // come back with the locked-by-level error handled in BuyPowerup.
            var isLocked = _appController.PlayerGameManager.GetPlayerGame().Level < _config.RequiredLevel;
            _lockGo.SetActive(isLocked);
            _lockText.text = "LVL " + _config.RequiredLevel;

            // Types other than these three leave the label and colours as they were.
            switch (_type)
            {
                case (int)EquipmentType.EquipmentJump:
                    SetTextAndColor("POWERUP_TYPE_JUMP_FULL", jmpC);
                    break;
                case (int)EquipmentType.EquipmentDefence:
                    SetTextAndColor("POWERUP_TYPE_DEFENCE_FULL", defC);
                    break;
                case (int)EquipmentType.EquipmentAttack:
                    SetTextAndColor("POWERUP_TYPE_ATTACK_FULL", atkC);
                    break;
            }
            descr.SetTextId(_config.LocalizedDescriptionId);
            UpdateUi();
        }

        void SetTextAndColor(string text, Color color)
        {
            type.SetTextId(text);
            type.Text.color = color;
            ownedBg.color = color;
            iconOutline.color = color;
        }

        public void BuyPowerup()
        {
            // The button stays disabled until the response arrives so a second tap cannot send
            // another request; it is re-enabled after both success and failure.
            btnBuy.interactable = false;
            RpcCommandManager.RpcCommands.Send<PurchaseEquipmentCommand>(_config.Uid, _config.StackAmount).Then((resolved) =>
            {
              if(resolved.IsSuccess())
                {
                    CharacterContext.SendPlayMessage(CharacterContext.SoundType.Buy);
                    // The count is updated locally from the response rather than reread from the
                    // player's game.
                    _owned += resolved.GetDto().BoughtAmount;
                    FloatingText("Purchased!", Color.green, price.transform);
                    UpdateUi();
                }
              else
                {
                    GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
                    switch (resolved.GetDto().Error)
                    {
                        case PurchaseEquipmentError.PurchaseEquipmentLockedByLevel:
                            FloatingText("Locked by level", Color.white, price.transform);
                            break;
                        case PurchaseEquipmentError.PurchaseEquipmentWrongCount:
                            FloatingText("Can't buy [" + _config.StackAmount+ "] items!", Color.red, price.transform);
                            break;
                        case PurchaseEquipmentError.PurchaseEquipmentNotEnoughMoney:
                            // Not-enough-money opens a popup with the item's price instead of
                            // floating text; other unlisted errors only play the locked sound.
                            AppController.TriggerMessage(new PopupMessage(new ShowNotEnoughMoney(_config.Price)));
                            break;
                        default:
                            break;
                    }
                }

                btnBuy.interactable = true;
            });
        }

        static void FloatingText(string text, Color color, Transform holder)
        {
            AppController.TriggerMessage(new PopupMessage(new FloatingText(text, color, holder)));
        }

        public void SetActiveByType(int t)
        {
            // E.g. with the jump filter only jump cells stay active, while the EquipmentTypeCount
            // filter activates every cell.
            gameObject.SetActive(t == _type || t == (int)EquipmentType.EquipmentTypeCount);
        }

        private void UpdateUi()
        {
            amount.text = _stackAmount;
            ownedAmount.text = _owned.ToString();
            price.text = _price.ToCurrency();
        }
    }
}
