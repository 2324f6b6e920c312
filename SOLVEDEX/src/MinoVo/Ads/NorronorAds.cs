using System.Collections;
using System.Collections.Generic;
using System.Linq;
using SOLVEDEX;
using MinoVo.Core;
using MinoVo.Core.Ads;
using Mc.Ads;
using RSG;
using UnityEngine;

using IAdsPlacement = MinoVo.Core.Ads.IAdsPlacement;
using IAdsService = MinoVo.Core.Ads.IAdsService;
using RuntimeSettings = Mc.Ads.RuntimeSettings;
using Placement = Mc.Ads.Placement;

namespace MinoVo.Ads
{

    public class NorronorAdsWrapper : RewardedVideosListener, IAdsService
    {
        private readonly List<NorronorAdsPlacementWrapper> _activePlacements;
        private IAdsManager _adsManager;
        private IAdsListener _adsListener;
        private SOLVEDEX.ICoroutineExecutor _coroutineExecutor;

        public NorronorAdsWrapper()
        {
            _activePlacements = new List<NorronorAdsPlacementWrapper>();
        }

        public void Initialize(IAdsManager adsManager, AppController app)
        {
            _adsManager = adsManager;
            _adsListener = adsManager as IAdsListener;
            _coroutineExecutor = app.DefaultCoroutineExecutor;

            Configurator.Init(MultiDevice.GetUserId(),(RuntimeSettings) null);
            Configurator.UpdateUserId(MultiDevice.GetUserId());
            RewardedVideos.SetListener(this);
        }

        public IAdsPlacement CreatePlacement(string name, string currency)
        {
            var placement = _activePlacements.FirstOrDefault(a => a.Name.Equals(name) && a.Currency.Equals(currency));
            if (placement == null)
            {
                placement = new NorronorAdsPlacementWrapper(this, _adsManager, _coroutineExecutor, name, currency);
                _activePlacements.Add(placement);
            }
            return placement;
        }

        #region override Video Listeners

        public override void OnLoaded(RewardedVideoPlacement norronorPlacement, RequestResult result)
        {
            IAdsPlacement placement = GetCachedPlacement(norronorPlacement);
            IAdsRequestResult r = new BaseAdsRequest(result.Success, result.Description);
            _adsListener.OnLoaded(placement, r);
        }

        public override void OnStarted(RewardedVideoPlacement norronorPlacement)
        {
            IAdsPlacement placement = GetCachedPlacement(norronorPlacement);
            _adsListener.OnStarted(placement);
        }

        public override void OnShown(RewardedVideoPlacement norronorPlacement, RequestResult result)
        {
            IAdsPlacement placement = GetCachedPlacement(norronorPlacement);
            IAdsRequestResult r = new BaseAdsRequest(result.Success, result.Description);
            _adsListener.OnShown(placement, r);
        }

        public override void OnDismissed(RewardedVideoPlacement norronorPlacement)
        {
            IAdsPlacement placement = GetCachedPlacement(norronorPlacement);
            _adsListener.OnDismissed(placement);
        }

        public override void OnRewarded(RewardedVideoPlacement norronorPlacement, string currencyId, double amount)
        {
            IAdsPlacement placement = GetCachedPlacement(norronorPlacement);
            _adsListener.OnRewarded(placement, currencyId, amount);
        }

        #endregion

        #region helpers

        private IAdsPlacement GetCachedPlacement(RewardedVideoPlacement norronorPlacement)
        {
            var placement = _activePlacements.FirstOrDefault(a => a.ComparePlacement(norronorPlacement));
            return placement;
        }

        #endregion

        public void RemovePlacement(NorronorAdsPlacementWrapper placement)
        {
            _activePlacements.Remove(placement);
        }
    }

    public class NorronorAdsPlacementWrapper : IAdsPlacement, IAdsListener
    {
        private readonly NorronorAdsWrapper _wrapper;
        private readonly IAdsManager _adsManager;
        private readonly RewardedVideoPlacement _placement;
        private readonly ICoroutineExecutor _coroutineExecutor;
        private readonly IAdsListener _adsListener;

        private Promise<IAdsRequestResult> _asyncInProgress;
        private AnalyticsInfo _analyticsInfo;

        public NorronorAdsPlacementWrapper(NorronorAdsWrapper wrapper, IAdsManager adsManager, ICoroutineExecutor coroutineExecutor, string name, string currency)
        {
            _wrapper = wrapper;
            _adsManager = adsManager;
            _adsListener = _adsManager as IAdsListener;
            _coroutineExecutor = coroutineExecutor;

            Name = name;
            Currency = currency;
            _placement = RewardedVideos.CreateFyberPlacement(name, currency);
        }

        public string Name { get; private set; }
        public string Currency { get; private set; }

        #region IAdsPlacement

        public void Preload()
        {
            _placement.Preload();
        }

        public bool IsReady()
        {
            return _placement.IsReady();
        }

        public void Show()
        {
            _placement.Show();
        }

        public IPromise<IAdsRequestResult> ShowAsync()
        {
            if (_asyncInProgress != null)
            {
                return _asyncInProgress;
            }
            _asyncInProgress = new Promise<IAdsRequestResult>();
            _adsManager.AddListener(this);

            if (_placement.IsReady())
            {
                _placement.Show();
            }
            else
            {
                _coroutineExecutor.StartCoroutine(WaitUntilVideoIsReady());
            }

            return _asyncInProgress;
        }

        private IEnumerator WaitUntilVideoIsReady()
        {
            _adsListener.OnPreLoading(this);
            int counter = 0;
            while ((!_placement.IsReady()) && counter < 5)
            {
                yield return new WaitForSeconds(1.0f);
                counter++;
            }

            _adsListener.OnPreLoadingFinished(this);
            if (_placement.IsReady())
            {
                _placement.Show();
            }
            else
            {
                var result = new BaseAdsRequest(false, "Not Loaded");
                _asyncInProgress.Resolve(result);
                _asyncInProgress = null;

                _adsManager.RemoveListener(this);
                _wrapper.RemovePlacement(this);
            }
        }

        public void ShowIf(System.Func<bool> predicate)
        {
            _placement.ShowAsync(predicate);
        }

        public void SetAnalyticsInfo(string rewardType, int rewardAmount, int videoRank)
        {
            _analyticsInfo = new AnalyticsInfo(rewardType, rewardAmount, videoRank, Name);
        }

        public AnalyticsInfo GetAnalyticsInfo()
        {
            return _analyticsInfo;
        }
        #endregion

        #region helpers

        public bool ComparePlacement(RewardedVideoPlacement placement)
        {
            return _placement == placement;
        }

        #endregion

        #region IAdsListener

        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {
        }

        public void OnStarted(IAdsPlacement placement)
        {
        }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result)
        {
            if (placement != this)
            {
                return;
            }
            _adsManager.RemoveListener(this);
            if (_asyncInProgress == null)
            {
                return;
            }
            _asyncInProgress.Resolve(result);
            _asyncInProgress = null;

        }

        public void OnDismissed(IAdsPlacement placement)
        {
            if (_asyncInProgress == null || placement != this)
            {
                return;
            }
            var result = new BaseAdsRequest(false, "Dismissed");
            _asyncInProgress.Resolve(result);
            _asyncInProgress = null;
            _adsManager.RemoveListener(this);
        }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {
            if (_asyncInProgress == null || placement != this)
            {
                return;
            }

            _asyncInProgress.Resolve(new BaseAdsRequest(true, "Rewarded"));
            _asyncInProgress = null;
        }

        public void OnPreLoading(IAdsPlacement placement)
        {
        }

        public void OnPreLoadingFinished(IAdsPlacement placement)
        {
        }

        #endregion

    }
}
