/*
 * Store popup with three tabs: coins, gems and free currencies. Create loads the prefab, fills in
 * dependencies, runs Init, which also initialises the embedded IAPFreeCoinsMenu, and opens the tab
 * for the requested currency. Purchase cells are built the first time a tab opens and kept in
 * _iapCells, so later tab switches only hide and show them. A cell click starts a purchase through
 * IapManager and, on success, passes that cell's transform to onPurchaseCompleted. Closing invokes
 * onExit and destroys the popup object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Minovo.Core.Extensions.Unity;
using Assets.GameAssets.Scripts.Context.Audio;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class IAPPopupController : GenericPopupController
    {
        /// <summary>
        /// The n-th product by Order is parented under the n-th slot, so this list needs at least
        /// as many entries as the largest category has products.
        /// </summary>
        [SerializeField] private List<Transform> iapSlots;
        
        [SerializeField] private IAPFreeCoinsMenu _freeCoinsMenu;
        
        [SerializeField] private Image regularCurrencyTabImage, premiumCurrencyTabImage, freeCurrencyTabImage;
        [SerializeField] private Button regularCurrencyTabButton, premiumCurrencyTabButton, freeCoinsGemsButton;
        [SerializeField] private LocalizedTextPro regularCurrencyTabText, premiumCurrencyTabText, freeCurrencyTabText;
        [SerializeField] private GameObject notEnoughMoney;

        [Header("Colours")] 
        [SerializeField] private Color _textEnabledColour;
        [SerializeField] private Color _textDisabledColour;

        private bool _isNotEnoughMoney;
        
        //the purchase category name for each currency type
        private readonly IDictionary<CurrencyTypes, string> _currencyTypeCategory = new Dictionary<CurrencyTypes, string>()
        {
            { CurrencyTypes.Regular, "coins" },
            { CurrencyTypes.Premium, "gems" },
            { CurrencyTypes.Bronze_Medals, "bronze_medals" },
            { CurrencyTypes.Silver_Medals, "silver_medals" },
            { CurrencyTypes.Gold_Medals, "gold_medals" }
        };

        //holds a list of created purchase cells for ech currency type
        private Dictionary<CurrencyTypes, List<IAPCellController>> _iapCells = new Dictionary<CurrencyTypes, List<IAPCellController>>();
        
        private System.Action _onExit;
        private IapManager _iapManager;
        private PopupManager _popupManager;
        private AppController _appController;
        private Action<Transform> _onPurchaseCompleted;
        private IDictionary<string, PBConfig.IAPConfig> _iapConfigs;

        //create IAP store panel for given parent
        public static IAPPopupController Create(AppController appController, PopupManager popupManager, CurrencyTypes currency, Transform parent, Action<Transform> onPurchaseCompleted, System.Action onExit = null, bool isNotEnoughMoney = false)
        {
            GameObject popup = Resources.Load<GameObject>("IAPPopup");
            IAPPopupController controller = Instantiate(popup, parent, false).GetComponentInChildren<IAPPopupController>();
            // The fields must be set before the tab switch below: the tab methods read
            // _appController, and PopulateCurrencyItems needs the _iapManager and _iapConfigs that
            // Init sets.
            controller._onPurchaseCompleted = onPurchaseCompleted;
            controller._isNotEnoughMoney = isNotEnoughMoney;
            controller._appController = appController;
            controller._popupManager = popupManager;
            controller._onExit = onExit;
            controller.Init(appController);
            controller.notEnoughMoney.SetActive(isNotEnoughMoney);

            // Medal and ticket currencies fall back to the free tab and log a warning; any other
            // value opens no tab at all.
            switch (currency)
            {
                case CurrencyTypes.Regular:
                    controller.SetCoinsButtonTab();
                    break;
                case CurrencyTypes.Premium:
                    controller.SetGemsButtonTab();
                    break;
                case CurrencyTypes.Bronze_Medals:
                case CurrencyTypes.Silver_Medals:
                case CurrencyTypes.Gold_Medals:
                case CurrencyTypes.bronze_tickets:
                case CurrencyTypes.silver_tickets:
                case CurrencyTypes.gold_tickets:
                    controller.SetFreeCurrenciesTab();
                    Debug.LogWarning("MEDALS\\TICKETS TAB NOT IMPLEMENTED");                    
                    break;
            }
            
            return controller;
        }

        private void Init(AppController appControll)
        {
            _iapManager = appControll.IAPManager;
            _iapConfigs = _iapManager.GetPlatformIapConfigs();
            _freeCoinsMenu.Init(appControll);
            regularCurrencyTabButton.ReplaceOnClick(OnGetCoinsButtonClicked);
            premiumCurrencyTabButton.ReplaceOnClick(OnGetGemsButtonClicked);
            freeCoinsGemsButton.ReplaceOnClick(OnFreeCoinsGems);
        }

        //Create a purchase cell for each item in the currency type
        private void PopulateCurrencyItems(CurrencyTypes currencyType)
        {
            // On later visits the existing cells are only shown again.
            if (_iapCells.ContainsKey(currencyType))
            {
                ShowIAPCells(currencyType, true);
                
                return;
            }
            
            // The key is added before the product lookup, so a null result leaves an empty list
            // cached and the category is not queried again for this popup.
            _iapCells.Add(currencyType, new List<IAPCellController>());

            //get purchasable items in the given category (incoins, gems, or medals.
            IList<Product> purchaseables = _iapManager.GetPurchasableItems(_currencyTypeCategory[currencyType]);

            if (purchaseables == null)
            {
                return;
            }

            // Sorts by the config's Order; a product with no entry in _iapConfigs throws
            // KeyNotFoundException. For example, Orders 3, 1, 2 are placed into slots 0, 1, 2 as
            // 1, 2, 3.
            var ordered = purchaseables.OrderBy(item => _iapConfigs[item.definition.id].Order);
            
            int index = 0;
            foreach (var prod in ordered)
            {      
                PBConfig.IAPConfig iapConfig = _iapConfigs[prod.definition.id];
                // Copied into a local so each cell's purchase lambda captures its own id.
                string productId = prod.definition.id;
                
                // Declared before the call so the purchase callback can use the cell's transform;
                // the variable is assigned before any click can happen.
                IAPCellController iapCell = null;
                
                iapCell = IAPCellController.CreateCurrencyCell(_appController, currencyType, prod, iapConfig.Amount, iapConfig.SaleBadgeText, iapConfig.DealBadgeText, () =>
                {
                    _iapManager.InitiatePurchase(productId, success =>
                    {
                        // The select sound plays on every purchase result, whether it succeeds or
                        // fails.
                        GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                        
                        if (success && _onPurchaseCompleted != null)
                        {
                            _onPurchaseCompleted(iapCell.transform);
                        }
                    });
                }, iapSlots[index]);
                
                if (!string.IsNullOrEmpty(iapConfig.Icon))
                {
                    iapCell.SetIcon(iapConfig.Icon);
                }

                _iapCells[currencyType].Add(iapCell);
                index++;
            }
        }

        /// <summary>
        /// Hides every cell built so far in any category, plus the free menu, so the next tab
        /// starts from a blank panel.
        /// </summary>
        private void HideItems()
        {
            foreach (var type in _iapCells.Keys)
            {
                ShowIAPCells(type, false);
            }
            
            _freeCoinsMenu.Show(false);
        }

        private void ShowIAPCells(CurrencyTypes type, bool show)
        {
            foreach (var cell in _iapCells[type])
            {
                cell.Show(show);
            }
        }

        /// <summary>
        /// The active tab gets a white image and the enabled text colour; the other two get a clear
        /// image and the disabled colour. The coin and gem tab methods below follow the same
        /// pattern.
        /// </summary>
        private void SetFreeCurrenciesTab()
        {
            HideItems();
            
            _freeCoinsMenu.Show(true);
            
            regularCurrencyTabImage.color = Color.clear;
            premiumCurrencyTabImage.color = Color.clear;
            freeCurrencyTabImage.color = Color.white;

            regularCurrencyTabText.Text.color = _textDisabledColour;
            premiumCurrencyTabText.Text.color = _textDisabledColour;
            freeCurrencyTabText.Text.color = _textEnabledColour;
        }

        #region Button Functions

        private void SetCoinsButtonTab()
        {
            HideItems();
            PopulateCurrencyItems(CurrencyTypes.Regular);

            regularCurrencyTabImage.color = Color.white;
            premiumCurrencyTabImage.color = Color.clear;
            freeCurrencyTabImage.color = Color.clear;

            regularCurrencyTabText.Text.color = _textEnabledColour;
            premiumCurrencyTabText.Text.color = _textDisabledColour;
            freeCurrencyTabText.Text.color = _textDisabledColour;
        }

        private void OnFreeCoinsGems()
        {
            // The sound is skipped while popups overlap on the stack, unless the app settings
            // allow it; the other click handlers use the same rule.
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                InAppContext.SendPlayMessage(InAppContext.SoundType.Select, false);
            }
            
            SetFreeCurrenciesTab();
        }
        
        private void SetGemsButtonTab()
        {
            HideItems();
            PopulateCurrencyItems(CurrencyTypes.Premium);

            regularCurrencyTabImage.color = Color.clear;
            premiumCurrencyTabImage.color = Color.white;
            freeCurrencyTabImage.color = Color.clear;

            regularCurrencyTabText.Text.color = _textDisabledColour;
            premiumCurrencyTabText.Text.color = _textEnabledColour;
            freeCurrencyTabText.Text.color = _textDisabledColour;
        }

        #endregion

        public void OnGetCoinsButtonClicked()
        {
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                InAppContext.SendPlayMessage(InAppContext.SoundType.Select, false);
            }
            
            SetCoinsButtonTab();
        }

        public void OnGetGemsButtonClicked()
        {
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                InAppContext.SendPlayMessage(InAppContext.SoundType.Select, false);
            }
            
            SetGemsButtonTab();
        }

        public void OnExitButtonClicked()
        {
            if (!_appController.PopupManager.IsStackOverlapping || _appController.AppSettings.PlayButtonSoundWhilePopupOverlapping)
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.RegularContentTap);
            }
            
            Close();
        }

        private void Close()
        {
            // _onExit runs before the object is destroyed, so the callback can still reach this
            // popup.
            _onExit.SafeInvoke();
            Destroy(gameObject);
        }
    }
}
