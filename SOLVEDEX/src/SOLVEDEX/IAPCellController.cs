/*
 * Builds one store purchase cell from a per-currency prefab loaded from Resources. It fills in the
 * price, currency symbol and amount, shows the optional sticker and badge, hooks a click callback
 * and parents the cell. The returned controller lets the caller set an icon or toggle visibility
 * later, and Awake caches the Image behind the async icon.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using System.Collections.Generic;
using Minovo.Core.Extensions.Unity;

namespace SOLVEDEX
{
    public class IAPCellController : MonoBehaviour
    {
        public delegate void ClickedDelegate();
        [SerializeField] private TextMeshProUGUI priceText;
        [SerializeField] private TextMeshProUGUI quantityText;
        [SerializeField] private TextMeshProUGUI currencyText;
        [SerializeField] private AsyncImage asyncImage;  
        [SerializeField] private GameObject itemBadge;
        [SerializeField] private GameObject itemSticker;  
        [SerializeField] private LocalizedTextPro itemBadgeText;  
        [SerializeField] private LocalizedTextPro itemTickerText;  
        
        private Image iconImage;

        [Serializable]
        private struct CurrencyCellPrefab
        {
            public CurrencyTypes currencyType;
            public GameObject prefab;
        }
        
        //the currency cell prefab name for each currency type
        private static Dictionary<CurrencyTypes, string> currencyCellPrefabsName = new Dictionary<CurrencyTypes, string>()
        {
            { CurrencyTypes.Regular, "IAPCell_RegularCurrency" },
            { CurrencyTypes.Premium, "IAPCell_PremiumCurrency" }
        };

        //Create a the currency type purchase cell and return the controller as handle to edit it after creation
        public static IAPCellController CreateCurrencyCell(AppController appController, CurrencyTypes currencyType, Product prod, int quantity, string cellBadgeText, string cellTickerText, ClickedDelegate onClick, Transform parent)
        {   
            //create purchase cell for given purchasing product
            GameObject cellPrefab = Resources.Load<GameObject>(currencyCellPrefabsName[currencyType]);
            // Instantiated without a parent and attached further down with SetParent(parent,
            // false), which keeps the prefab's local position, rotation and scale.
            IAPCellController newPurchaseButton = GameObject.Instantiate(cellPrefab).GetComponentInChildren<IAPCellController>();
            
            // "f2" always gives two decimals in the current culture, for example 4.9 becomes
            // "4.90", whatever the product's currency normally uses.
            newPurchaseButton.priceText.text = prod.metadata.localizedPrice.ToString("f2");
            newPurchaseButton.currencyText.text = prod.GetCurrencySymbol();
            newPurchaseButton.quantityText.text = quantity.ToCurrency();
            // Takes the first Button found under the cell; the delegate is called through a lambda
            // only when the button is clicked.
            newPurchaseButton.GetComponentInChildren<Button>().onClick.AddListener(() => onClick());
            newPurchaseButton.transform.SetParent(parent, false);
            
            // A null or empty text hides the sticker; otherwise the text is used as a localization
            // id. The badge below follows the same rule.
            newPurchaseButton.itemSticker.SetActive(!string.IsNullOrEmpty(cellTickerText));
            if (!string.IsNullOrEmpty(cellTickerText))
            {
                newPurchaseButton.itemTickerText.SetTextId(cellTickerText);
            }
            
            newPurchaseButton.itemBadge.SetActive(!string.IsNullOrEmpty(cellBadgeText));
            if (!string.IsNullOrEmpty(cellBadgeText))
            {
                newPurchaseButton.itemBadgeText.SetTextId(cellBadgeText);
            }
            
            return newPurchaseButton;
        }
        
        private void Awake()
        {
            iconImage = asyncImage.GetComponent<Image>();
        }
        
        /// <summary>
        /// Hands icon loading to the AsyncImage component on this cell.
        /// </summary>
        public void SetIcon(string icon)
        {
            asyncImage.Load(icon, false);
        }
        
        public void Show(bool show)
        {
            gameObject.SetActive(show);
        }
    }

}
