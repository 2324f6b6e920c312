/*
 * Specials cell that runs the base setup with the product, IAP config and purchase callback, then
 * fills its reward list from the config's reward.
 */
using UnityEngine.Purchasing;
using PBConfig;
using System;
using UnityEngine;

namespace SOLVEDEX
{
    public class BundleCellController : SpecialsCellController
    {
        [SerializeField]
        private BundleRewardList _bundleRewardItems;
        public override void Init(Product product, IAPConfig conf, Action<string, Transform, IAPConfig> onPurchase)
        {
            base.Init(product, conf, onPurchase);
            _bundleRewardItems.Init(conf.Reward);
        }
    }
}
