/*
 * Base cell for a store product in the specials tab, filled by Init from the store product and its
 * IAP config; TicketCellController extends it.
 */
using System;
using SOLVEDEX.Rpc.Room;
using PBConfig;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using SOLVEDEX.Popup.Commands;
using SOLVEDEX.Popup;
using Graphic = UnityEngine.UI.Graphic;


namespace SOLVEDEX
{
    public class SpecialsCellController : MonoBehaviour
    {
        [SerializeField]
        protected LocalizedTextPro _itemName;
        [SerializeField]
        protected LocalizedTextPro _itemDescription;
        [SerializeField]
        protected TextMeshProUGUI _itemPrice;
        [SerializeField]
        protected TextMeshProUGUI _itemPriceCurrency;
        [SerializeField]
        protected AsyncImage _itemIcon;
        [SerializeField]
        protected Button _buyButton;
        [SerializeField]
        protected Button _iconButton;

        public virtual void Init(Product product, IAPConfig conf, Action<string, Transform, IAPConfig> onPurchase)
        {
            // localizedPrice is a decimal printed with two decimals, so 5 becomes "5.00"; the
            // currency symbol goes into a separate label.
            _itemPrice.text = product.metadata.localizedPrice.ToString("f2");
            _itemDescription.SetTextId(conf.Description);
            _itemName.SetTextId(conf.Title);
            _itemIcon.Load(conf.Icon, false);
            _itemPriceCurrency.text = product.GetCurrencySymbol();

            // Both buttons trigger the same purchase with the product id, this cell's transform
            // and the config; listeners are added, not replaced, so each Init call adds another
            // callback per button.
            _buyButton.onClick.AddListener(() =>
            {
                onPurchase(product.definition.id, transform, conf);
            });
            _iconButton.onClick.AddListener(() =>
            {
                onPurchase(product.definition.id, transform, conf);
            });
        }
    }
}
