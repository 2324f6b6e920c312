/*
 * Runs the game's in-app store on Unity IAP. The constructor registers every configured product
 * under its GoogleId and starts store initialization. OnInitialized then groups the returned
 * products by category, sorts them by config order and raises OnIapManagerReady. InitiatePurchase
 * allows only one purchase at a time, and Unity IAP then calls ProcessPurchase, which sends the
 * receipt and the expected rewards to the game server and keeps the transaction pending.
 * OnVerifyPurchase credits wallet currencies, tickets and power-ups from config, records the sale,
 * runs the stored completion callback and confirms the transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using SOLVEDEX.Popup.Commands;
using UnityEngine;
using UnityEngine.Purchasing;

namespace SOLVEDEX
{
    /// <summary>
    /// Implements IStoreListener, so Unity IAP calls OnInitialized, OnInitializeFailed,
    /// ProcessPurchase and OnPurchaseFailed on this instance.
    /// </summary>
    public class IapManager : IStoreListener
    {
        /// <summary>
        /// Orders categories ascending by Order; the constructor uses it once to build
        /// _sortedCategories.
        /// </summary>
        public class CompareCategories : IComparer<PBConfig.IAPCategoryConfig>
        {
            public int Compare(PBConfig.IAPCategoryConfig cat1, PBConfig.IAPCategoryConfig cat2)
            {
                return cat1.Order.CompareTo(cat2.Order);
            }
        }

        public class ComparePurchasableItem : IComparer<Product>
        {
            private readonly IDictionary<String, PBConfig.IAPConfig> _iapConfigs;

            public ComparePurchasableItem(IDictionary<String, PBConfig.IAPConfig> iapConfigs)
            {
                _iapConfigs = iapConfigs;
            }

            /// <summary>
            /// Both products need an entry in the map, or the indexer throws KeyNotFoundException.
            /// Subtracting the orders sorts ascending; orders 3 and 5 give -2, so the first product
            /// comes first.
            /// </summary>
            public int Compare(Product i1, Product i2)
            {
                PBConfig.IAPConfig i1Config = _iapConfigs[i1.definition.id];
                PBConfig.IAPConfig i2Config = _iapConfigs[i2.definition.id];
                return i1Config.Order - i2Config.Order;
            }
        }

        /// <summary>
        /// The values match the integer Type field of IAPConfig, which AssingIapReward and
        /// ProcessPurchase compare against this enum.
        /// </summary>
        public enum IapType
        {
            PremiumCurrency = 0,
            RegularCurrency = 1,
            Bundle = 2,
            Tickets = 3
        }

        public delegate void OnPurchaseFinished(Boolean success);

        public delegate void IapManagerReady();

        /// <summary>
        /// Invoked once store initialization succeeds, after the product lists are built and
        /// sorted.
        /// </summary>
        public IapManagerReady OnIapManagerReady;

        public Boolean Logging = true;
        /// <summary>
        /// Store products keyed by store id, which is the config's GoogleId; filled in
        /// OnInitialized.
        /// </summary>
        private readonly IDictionary<String, Product> _items;
        private readonly IDictionary<String, List<Product>> _itemsByCategory;
        private Boolean _ready;
        /// <summary>
        /// Raw config maps keyed by config id; either may be null, and the constructor allows for
        /// that.
        /// </summary>
        private readonly IDictionary _iapConfigs;
        private readonly IDictionary _iapCategories;
        /// <summary>
        /// Configs keyed by store id, so store callbacks that carry only a product id can find the
        /// matching reward config.
        /// </summary>
        private readonly IDictionary<String, PBConfig.IAPConfig> _platformIapConfigs;
        private readonly IWalletManager _walletManager;

        /// <summary>
        /// Set by InitiatePurchase and cleared by OnVerifyPurchase or OnPurchaseFailed; while it is
        /// set, new purchases are refused.
        /// </summary>
        private Boolean _purchaseInProgress;
        private OnPurchaseFinished _onPurchaseCompleted;
        private IRPCService _rpcService;
        private readonly IPlayerGame _player;
        private readonly List<PBConfig.IAPCategoryConfig> _sortedCategories;

        /// <summary>
        /// These fields are static, so the controller from the latest initialization is shared by
        /// every IapManager instance.
        /// </summary>
        private static IStoreController _mStoreController; // The Unity Purchasing system.
        private static IExtensionProvider _mStoreExtensionProvider; // The store-specific Purchasing subsystems.

        public IapManager(IConfig config, IPlayerGame player, IRPCService rpcService)
        {
            _ready = false;
            _player = player;
            _walletManager = player.Wallet;
            _rpcService = rpcService;
            _iapConfigs = config.Get<PBConfig.IAPConfig>();
            _iapCategories = config.Get<PBConfig.IAPCategoryConfig>();
            _items = new Dictionary<String, Product>();
            _itemsByCategory = new Dictionary<String, List<Product>>();
            _platformIapConfigs = new Dictionary<String, PBConfig.IAPConfig>();
            _sortedCategories = new List<PBConfig.IAPCategoryConfig>();

            var module = StandardPurchasingModule.Instance();
            var builder = ConfigurationBuilder.Instance(module);
            
            // Categories are copied out of the config map and sorted once; GetAllCategories
            // returns this same list.
            if(_iapCategories != null) {
                foreach( PBConfig.IAPCategoryConfig category in _iapCategories.Values) {
                    _sortedCategories.Add(category);
                }
                _sortedCategories.Sort(new CompareCategories());
            }

            if( _iapConfigs != null ) {
                foreach (PBConfig.IAPConfig iapConfig in _iapConfigs.Values) {
                    // A config without a GoogleId is neither registered with the store nor mapped,
                    // so it never shows up as a product.
                    string id = GetPlatformId(iapConfig);
                    if (!String.IsNullOrEmpty(id)) {
                        // The config's integer ProductType is cast directly to Unity's ProductType
                        // enum.
                        builder.AddProduct(id, (ProductType)iapConfig.ProductType);
                        // A later config with the same GoogleId overwrites the earlier mapping.
                        _platformIapConfigs[id] = iapConfig;
                    } 
                }
            } 

            // Initialization finishes asynchronously through OnInitialized or OnInitializeFailed;
            // until then Ready is false and the product maps are empty.
            UnityPurchasing.Initialize(this, builder);
        }

        private Boolean IsInitialized()
        {
            return _mStoreController != null && _mStoreExtensionProvider != null;
        }

        public Boolean Ready {
            get {
                return _ready;
            }
        }


        public IList<PBConfig.IAPCategoryConfig> GetAllCategories() {
            return _sortedCategories;
        }

        /// <summary>
        /// Returns the stored sorted list itself, not a copy, or null for an unknown category.
        /// </summary>
        public IList<Product> GetPurchasableItems(String category) {
            return _itemsByCategory.ContainsKey(category) ? _itemsByCategory[category] : null;
        }

        public Product GetPurchasableItem(String id) {
            Product purchasableItem = null;
            if( _items.ContainsKey(id) ) {
                purchasableItem = _items[id];
            } 
            return purchasableItem;
        }

        //get Purchasable item from IAPConfig without _platformIapConfigs Dictionary
        public Product GetPurchasableItemByConfigId(String id) {
            if( _iapConfigs == null ) {
                return null;
            }

            if( !_iapConfigs.Contains(id) ) {
                return null;
            }

            PBConfig.IAPConfig iapConfig = _iapConfigs[id] as PBConfig.IAPConfig;
            string platformId = GetPlatformId(iapConfig);
            return GetPurchasableItem(platformId);
        }

        public IDictionary<String, PBConfig.IAPConfig> GetPlatformIapConfigs() {
            return _platformIapConfigs;
        }

        /// <summary>
        /// The store id is always the config's GoogleId.
        /// </summary>
        private String GetPlatformId(PBConfig.IAPConfig iapConfig)  {
            return iapConfig.GoogleId;
        }

        /// <summary>
        /// While another purchase is in progress this returns false and changes nothing.
        /// OnVerifyPurchase or OnPurchaseFailed later hides the dimmer and clears the flag; only
        /// OnVerifyPurchase runs and clears the callback.
        /// </summary>
        public Boolean InitiatePurchase(String id, OnPurchaseFinished onPurchaseCompleted = null)
        {
            if (!_purchaseInProgress)
            {
                ActivityDimmer.Show();
                _purchaseInProgress = true;
                _onPurchaseCompleted = onPurchaseCompleted;
                // The id must be a store id (GoogleId), the same kind of key that _items uses.
                _mStoreController.InitiatePurchase(id);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Expects response.Result to be a string-keyed map whose "products" entry is a list of
        /// maps, each with a "success" bool and a "product_id" store id.
        /// </summary>
        private void OnVerifyPurchase(RPCResponse response, Product p)
        {
            var map = response.Result as IDictionary<String, object>;
            // A missing "products" key yields an empty list, so no reward is credited and the
            // failure popup is shown.
            var products = map.Get("products", new List<object>()) as List<object>;
            var success = false;

            if (products != null)
            {
                foreach (Dictionary<string, object> product in products)
                {
                    success = success || (bool) product["success"];
                    if (success)
                    {
                        string productId = product["product_id"] as string;
                        // The server's product_id selects the reward config, so it must be a
                        // registered store id; otherwise the indexer throws.
                        PBConfig.IAPConfig iapConfig = _platformIapConfigs[productId];
                        AssingIapReward(iapConfig, p);
                        _player.AddIAPRecord(iapConfig.Uid, iapConfig.PriceUSD);
                        // Revenue tracking uses the store's localized price and currency code,
                        // while AddIAPRecord gets the config's USD price.
                        AdjustWrapper.TrackEventDouble(AdjustEventType.REVENUE, p.metadata.isoCurrencyCode, Convert.ToDouble(p.metadata.localizedPrice));
                    }
                    else
                    {
                        Debug.LogErrorFormat("Invalid Product :{0}", product.Get("product_id", "None"));
                    }
                }
            }

            ActivityDimmer.Hide();

            if ( !success ) {
                AppController.TriggerMessage(new Popup.PopupMessage(new ShowSingleButtonPopupCommand("IAP_FAILED_TITLE", "IAP_FAILED_DESCRIPTION")));
            }

            _purchaseInProgress = false;
            if (_onPurchaseCompleted != null) {
                _onPurchaseCompleted(success);
            }
            
            // The callback is cleared after it has run and before the purchase is confirmed.
            _onPurchaseCompleted = null;
            // Confirming completes the Pending result that ProcessPurchase returned, so Unity IAP
            // does not deliver this transaction again.
            _mStoreController.ConfirmPendingPurchase(p);
        }

        private void AssingIapReward(PBConfig.IAPConfig iapConfig, Product p)
        {
            // A Type outside 0 to 3 matches no case and credits nothing.
            switch ((IapType)iapConfig.Type)
            {
                case IapType.PremiumCurrency:
                    AssignCurrency("premium", iapConfig, p);
                    break;
                case IapType.RegularCurrency:
                    AssignCurrency("regular", iapConfig, p);
                    break;
                case IapType.Bundle:
                    AssignBundle(iapConfig, p);
                    break;
                case IapType.Tickets:
                    AssignTickets(iapConfig, p);
                    break;
            }
        }

        private void AssignTickets(PBConfig.IAPConfig iapConfig, Product product)
        {
            // The analytics record is logged before anything is credited, even when no tickets are
            // configured.
            MinoVo.Core.Analytics.LogTransaction(product.transactionID, iapConfig.Uid, "tickets", iapConfig.Amount, iapConfig.PriceUSD, product.receipt);
            if(iapConfig.Reward != null) {
                if(iapConfig.Reward.Tickets != null) {
                    foreach( KeyValuePair<String, String> pair  in iapConfig.Reward.Tickets ) {
                        // Keys are matched by substring in the order gold, silver, bronze, so a
                        // key containing both gold and silver credits gold tickets, and a key with
                        // none of them is skipped. int.Parse throws on a non-numeric amount.
                        if(pair.Key.Contains("gold")) {
                            _walletManager.IncBoughtAmount("gold_tickets", int.Parse(pair.Value));
                        } else if(pair.Key.Contains("silver")) {
                            _walletManager.IncBoughtAmount("silver_tickets", int.Parse(pair.Value));
                        } else if(pair.Key.Contains("bronze")) {
                            _walletManager.IncBoughtAmount("bronze_tickets", int.Parse(pair.Value));
                        } 
                    }
                } else {
                    Debug.LogErrorFormat("[IAPManager] AssignTickets Error No Tickets Configured For: {0}", iapConfig.Uid);
                }
            } else {
                 Debug.LogErrorFormat("[IAPManager] AssignTickets Error No Reward Configured For: {0}", iapConfig.Uid);
            }
        }

        private void AssignCurrency(String currency, PBConfig.IAPConfig iapConfig, Product product)
        {
            MinoVo.Core.Analytics.LogIapCurrency(product.transactionID, iapConfig.Uid, iapConfig.Amount, iapConfig.PriceUSD, currency, product.receipt);
            // The currency name, premium or regular, is the wallet key, and the config's full
            // Amount is credited.
            _walletManager.IncBoughtAmount(currency, iapConfig.Amount);
        }

        private void AssignBundle(PBConfig.IAPConfig iapConfig, Product product)
        {
            MinoVo.Core.Analytics.LogTransaction(product.transactionID, iapConfig.Uid, "bundle", iapConfig.Amount, iapConfig.PriceUSD, product.receipt);
            if (iapConfig.Reward != null) {
                PBConfig.IAPReward reward = iapConfig.Reward;
                if(reward == null) {
                    Debug.LogErrorFormat("[IAPManager] AssignBundle Error No Reward Configured For: {0}", iapConfig.Uid);
                    return;
                }
                
                // Currency and medal entries are credited only when the wallet knows the key;
                // long.Parse throws on a non-numeric amount.
                if (reward.Currencies != null) {
                    foreach (string currency in reward.Currencies.Keys)
                    {
                        if (_walletManager.IsWalletCurrency(currency))
                        {
                            _walletManager.IncBoughtAmount(currency, long.Parse(reward.Currencies[currency]));
                        }
                    }
                }

                if (reward.Medals != null) {
                    foreach (string currency in reward.Medals.Keys)
                    {
                        if (_walletManager.IsWalletCurrency(currency)) {
                            Debug.Log("is wallet currency! " + currency + " " + reward.Medals[currency]);
                            _walletManager.IncBoughtAmount(currency, long.Parse(reward.Medals[currency]));
                        }
                    }
                }

                if( reward.Tickets != null ) {
                    foreach( KeyValuePair<String, String> pair  in reward.Tickets ) {
                        if(pair.Key.Contains("gold")) {
                            _walletManager.IncBoughtAmount("gold_tickets", int.Parse(pair.Value));
                        } else if(pair.Key.Contains("silver")) {
                            _walletManager.IncBoughtAmount("silver_tickets", int.Parse(pair.Value));
                        } else if(pair.Key.Contains("bronze")) {
                            _walletManager.IncBoughtAmount("bronze_tickets", int.Parse(pair.Value));
                        } 
                    }
                }

                if (reward.PowerUps != null) {
                    // An unparsable quantity leaves qty at 0, and the item is still added with
                    // that 0; "3" adds 3.
                    foreach( KeyValuePair<String, String> powerup in reward.PowerUps ) {
                        int qty = 0;
                        int.TryParse(powerup.Value, out qty);
                        _player.AddItemToInventory(powerup.Key, qty);
                    }
                }
            }
        }

        public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            _mStoreController = controller;
            _mStoreExtensionProvider = extensions; 

            // A product with no config entry makes the indexer throw; the catch logs the error and
            // goes on, so one bad product doesn't stop the others.
            foreach (Product p in _mStoreController.products.all) {
                try {
                    PBConfig.IAPConfig config = _platformIapConfigs[p.definition.id];
                    if(!_itemsByCategory.ContainsKey(config.Category)) {
                        _itemsByCategory[config.Category] = new List<Product>();
                    }
                    _itemsByCategory[config.Category].Add(p);
                    _items[p.definition.id] = p;
                } catch ( Exception e ) {
                    Debug.LogException(e);
                }
            }


            // Sorting looks up every listed product in _platformIapConfigs, which works because
            // only mapped products were added above.
            ComparePurchasableItem comparer = new ComparePurchasableItem(_platformIapConfigs);

            foreach(string category in _itemsByCategory.Keys) {
                _itemsByCategory[category].Sort(comparer);
            }

            // Ready is set only here, after the lists are complete, so listeners see fully built
            // data.
            _ready = true;
            if( OnIapManagerReady != null ) {
                OnIapManagerReady();
            }
        }

        /// <summary>
        /// This only logs: Ready stays false and OnIapManagerReady is never raised.
        /// </summary>
        public void OnInitializeFailed(InitializationFailureReason error) {
            Log(String.Format("Initialization failed: {0}", error));
        }

        /// <summary>
        /// Hides the dimmer and clears the in-progress flag so a new purchase can start.
        /// </summary>
        public void OnPurchaseFailed(Product i, PurchaseFailureReason p) {
            Log(String.Format("Purchase failed: {0}\nReason: {1}", i.definition.id, p));
            ActivityDimmer.Hide();
            _purchaseInProgress = false;
        }

        /// <summary>
        /// Adds one entry per reward key with its parsed amount; an unparsable value is logged and
        /// sent as 0, and a null map adds nothing. For example {"gems": "250"} adds type
        /// "currency", currency_type "gems" and amount 250.
        /// </summary>
        private void AddPurchaseItem(IList<IDictionary<String, object>> items, String type, Dictionary<String, String> rewards) {
            if( rewards == null ) {
                return;
            }
            foreach( String id in rewards.Keys ) {
                Int64 amount = 0;
                if( !Int64.TryParse(rewards[id], out amount) ) {
                    Debug.Log(rewards[id] + " can`t parse this");
                }
                items.Add(new Dictionary<string, object>() {
                    {"type", type },
                    {"currency_type", id },
                    {"amount", amount }
                });
            }
        }

        public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
            IList<IDictionary<String, object>> rewards = new List<IDictionary<String, object>>();
            // The purchased product must have a config entry, or this indexer throws before
            // verification starts.
            PBConfig.IAPConfig iapConfig = _platformIapConfigs[e.purchasedProduct.definition.id];
            // A non-bundle purchase sends one entry whose currency_type is the numeric Type from
            // config, not a currency name.
            if( iapConfig.Type != (int)IapType.Bundle) {
                rewards.Add(new Dictionary<string, object>() {
                    {"type", "currency" },
                     {"currency_type", iapConfig.Type },
                    {"amount", iapConfig.Amount }
                });
            } else {
                // A bundle sends its currencies and medals as currency entries and its power-ups
                // as powerups entries.
                if( iapConfig.Reward != null ) {
                    PBConfig.IAPReward reward = iapConfig.Reward;
                    AddPurchaseItem(rewards, "currency", reward.Currencies);
                    AddPurchaseItem(rewards, "currency", reward.Medals);
                    AddPurchaseItem(rewards, "powerups", reward.PowerUps);
                }
            }

            // In the editor, a response in the server's shape is built locally and handled at
            // once, with no network call.
            if (MinoVo.AppDefinesConverter.UnityEditor) {
                var response = new RPCResponse();
                response.Result = new Dictionary<string, object> {
                    {"products", new List<Dictionary<string, object>>(){
                        new Dictionary< string, object>() {
                            {"success", true},
                            {"product_id", e.purchasedProduct.definition.id}
                        }
                    } }
                };
                OnVerifyPurchase(response, e.purchasedProduct);
            } else {
                // The callback closure captures the purchased product so that OnVerifyPurchase can
                // credit it and then confirm it.
                _rpcService.AddRequest(RPCFactory.VerifyPurchase(e.purchasedProduct.receipt, rewards,
                    (RPCResponse response) => { OnVerifyPurchase(response, e.purchasedProduct); }));
                _rpcService.ExecuteRequests();
            }

            // Pending keeps the transaction open in Unity IAP until OnVerifyPurchase calls
            // ConfirmPendingPurchase.
            return PurchaseProcessingResult.Pending;
        }

        /// <summary>
        /// Writes with an [IAPManager] prefix only while Logging is true, and Logging starts out
        /// true.
        /// </summary>
        private void Log(String message)
        {
            if (Logging)
            {
                Debug.Log(String.Format("[IAPManager] {0}", message));
            }
        }
    }
}
