/*
 * Builds the specials tab from store products. Init caches the app's managers, takes the
 * platform's IAP configs keyed by product id, creates one cell per bundle product and per ticket
 * product under separate parents, and adds a swipe sound to child scroll views. GenerateBundles
 * sorts products by their config's Order and shows event products only on their configured day.
 * Each cell calls back into Purchase, which animates the cell, starts the store purchase and, on
 * success, passes the cell to the completion callback given to Init.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoVo.Core;
using DG.Tweening;
using PBConfig;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;
using Assets.GameAssets.Scripts.Context.Audio.Generic;

namespace SOLVEDEX
{
    public class ShopSpecialsController : MonoBehaviour
    {
        [SerializeField]
        private Transform _specialBundlesParent;
        [SerializeField]
        private Transform _specialTicketsParent;
        [SerializeField]
        private BundleCellController _bundlePrefab;
        [SerializeField]
        private TicketCellController _ticketPrefab;

        private AppController _appController;
        private PopupManager _popupManager;
        private readonly string BUNDLES_CATEGORY_NAME = "bundle";
        private readonly string TICKETS_CATEGORY_NAME = "tickets";
        private IDictionary<string, IAPConfig> _iapConfigs;
        private System.Action<Transform> _onPurchaseCompleted;
        private TimeManager _time;
        /// <summary>
        /// Scratch state for GetRewardText, reset at the start of each call.
        /// </summary>
        private int _currentRewardSubStringsCount;
        private string _rewardString;

        /// <summary>
        /// Maps reward keys to localisation ids; reward keys absent here are logged and left out of
        /// the reward text.
        /// </summary>
        private readonly Dictionary<string, string> _texts = new Dictionary<string, string>()
                                                                 {
                                                                     {"premium", "GEMS_LOW"},
                                                                     {"regular", "COINS_LOW"},
                                                                     {"gold_medals", "GOLD_MEDALS"},
                                                                     {"silver_medals", "SILVER_MEDALS"},
                                                                     {"bronze_medals", "BRONZE_MEDALS"},

                                                                     {"bronze_tickets", "BRONZE_TICKETS"},
                                                                     {"silver_tickets", "SILVER_TICKETS"},
                                                                     {"gold_tickets", "GOLD_TICKETS"},

                                                                     {"chicken","CHICKEN_POWERUP" }
                                                                 };

        public void Init(AppController appController, Action<Transform> onPurchaseCompleted = null)
        {
            _appController = appController;
            // The callback is optional; ShopScreenController calls Init without one.
            _onPurchaseCompleted = onPurchaseCompleted;
            _popupManager = _appController.PopupManager;

            _iapConfigs = _appController.IAPManager.GetPlatformIapConfigs();
            _time = _appController.TimeManager;

            GenerateBundles(BUNDLES_CATEGORY_NAME, _specialBundlesParent, _bundlePrefab);
            GenerateBundles(TICKETS_CATEGORY_NAME, _specialTicketsParent, _ticketPrefab);

            InitSounds();
        }

        private void InitSounds()
        {
            ScrollRect[] scrolls = GetComponentsInChildren<ScrollRect>();
            for (int i = 0; i < scrolls.Length; i++)
            {
                // This runs after the cells are generated, so every ScrollRect below this object,
                // including any inside the new cells, plays the swipe sound when a drag begins.
                scrolls[i].OnBeginDragAsObservable().Subscribe(new PlaySound());
            }
        }

        /// <summary>
        /// Observer whose only effect is the swipe sound on each drag start; completion and errors
        /// are ignored.
        /// </summary>
        private class PlaySound : UniRx.IObserver<PointerEventData>
        {
            public void OnCompleted()
            {
            }

            public void OnError(Exception error)
            {
            }

            public void OnNext(PointerEventData value)
            {
                GenericContext.SendPlayMessage(GenericContext.SoundType.Swipe);
            }
        }

        public void GenerateBundles(string category, Transform parent, SpecialsCellController prefab)
        {          
            var storeItemList = _appController.IAPManager.GetPurchasableItems(category);
            // With a null list no cells are created for this category.
            if(storeItemList == null)
            {
                return;
            }

            // Products are sorted by ascending Order; every product must have a config under its
            // id, since the indexer throws otherwise.
            var sortedStoreItemList = storeItemList.OrderBy(item => _iapConfigs[item.definition.id].Order);

            foreach (var item in sortedStoreItemList)
            {
                var conf = _iapConfigs[item.definition.id];
                // EventStartTime holds "day|month": "14|2" shows the product only when the current
                // date is 14 February, in any year; a non-numeric part makes int.Parse throw.
                if (!string.IsNullOrEmpty(conf.EventStartTime))
                {
                    int day = int.Parse(conf.EventStartTime.Split('|')[0]);
                    int month = int.Parse(conf.EventStartTime.Split('|')[1]);

                    if(month == _time.GetCurrentDateTime().Date.Month)
                    {
                        if (day == _time.GetCurrentDateTime().Date.Day)
                        {
                            var cell = Instantiate(prefab, parent);
                            cell.Init(item, _iapConfigs[item.definition.id], Purchase);
                        }
                    }
                }
                else
                {
                    var cell = Instantiate(prefab, parent);
                    cell.Init(item, _iapConfigs[item.definition.id], Purchase);
                }
            }
        }

        void Purchase(string productId, Transform cell, IAPConfig config)
        {
            // The punch animation gives feedback on tap, before the store answers.
            cell.DOPunchScale(Vector3.one * 0.3f, 0.4f, 8);

            _appController.IAPManager.InitiatePurchase(productId, (success) =>
            {
                // The select sound plays on failure as well; only success reaches the completion
                // callback.
                GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                if (success)
                {
                    _onPurchaseCompleted.SafeInvoke(cell);
                }
            });
        }

        private string GetRewardText(IAPConfig config)
        {
            // Reset so each call builds a fresh string from the four categories in order:
            // currencies, medals, tickets, power-ups.
            _rewardString = string.Empty;
            _currentRewardSubStringsCount = 0;

            GetCategoryRewardString(config.Reward.Currencies);
            GetCategoryRewardString(config.Reward.Medals);
            GetCategoryRewardString(config.Reward.Tickets);
            GetCategoryRewardString(config.Reward.PowerUps);

            return _rewardString;
        }

        private void GetCategoryRewardString(Dictionary<string, string> reward)
        {
            if (reward == null)
            {
                return;
            }

            foreach (var power in reward)
            {
                // int.Parse throws on a non-numeric amount, and zero or negative amounts are
                // skipped. Example: premium "100" then gold_medals "2" gives " 100 <gems text>, 2
                // <gold medals text>", each part with a leading space and a comma before every
                // part but the first.
                var value = int.Parse(power.Value);
                if (value > 0)
                {
                    if (!_texts.ContainsKey(power.Key))
                    {
                        print("no " + power.Key);
                        continue;
                    }

                    if (_currentRewardSubStringsCount != 0)
                    {
                        _rewardString += ",";
                    }

                    _rewardString += " " + value + " " + _appController.LocalizationManager.getLocalizedText(_texts[power.Key]);
                    _currentRewardSubStringsCount++;
                }
            }
        }
    }
}
