/*
 * Fans ad events from the registered ad services out to listeners, and logs video analytics when
 * an ad starts and when it is shown. Initialize gives each service this manager as its listener.
 * Each event method forwards to the listeners while a lock flag is set. Listeners added or removed
 * during that dispatch wait in pending sets until the outermost dispatch ends, so callbacks may
 * subscribe or unsubscribe themselves.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace MinoVo.Core.Ads
{
    /// <summary>
    /// Plain result passed to listeners, holding a success flag and a description.
    /// </summary>
    public class BaseAdsRequest : IAdsRequestResult
    {
        public bool Success { get; private set; }
        public string Description { get; private set; }

        public BaseAdsRequest(bool success, string description)
        {
            Success = success;
            Description = description;
        }
    }

    /// <summary>
    /// Analytics fields that a placement reports; this manager logs only VideoRank and Placement.
    /// </summary>
    public struct AnalyticsInfo
    {
        public readonly string RewardType;
        public readonly int RewardAmount;
        public readonly int VideoRank;
        public readonly string Placement;

        public AnalyticsInfo(string rewardType, int rewardAmount, int videoRank, string placement)
        {
            RewardType = rewardType;
            RewardAmount = rewardAmount;
            VideoRank = videoRank;
            Placement = placement;
        }
    }

    public sealed class AdsManager : IAdsManager, IAdsListener
    {
        private readonly HashSet<IAdsService> _services = new HashSet<IAdsService>();
        private readonly HashSet<IAdsListener> _listeners = new HashSet<IAdsListener>();
        
        /// <summary>
        /// True while listeners are being notified; it is set and restored around each dispatch
        /// below.
        /// </summary>
        private bool _lockList = false;

        private readonly HashSet<IAdsListener> _pendingToAdd = new HashSet<IAdsListener>();
        private readonly HashSet<IAdsListener> _pendingToRemove = new HashSet<IAdsListener>();

        private TimeManager _timeManager;

        public void AddService(IAdsService service)
        {
            _services.Add(service);
        }

        public void AddListener(IAdsListener listener)
        {
            // During a dispatch the change is deferred, because the listener set is being
            // enumerated.
            if (!_lockList)
            {
                _listeners.Add(listener);
            }
            else
            {
                _pendingToAdd.Add(listener);
            }
        }

        public void RemoveListener(IAdsListener listener)
        {
            if (!_lockList)
            {
                _listeners.Remove(listener);
            }
            else
            {
                _pendingToRemove.Add(listener);
            }
        }

        public void Initialize(SOLVEDEX.AppController app)
        {
            _timeManager = app.TimeManager;
            // Each service is handed this manager, so its ad events come back through the methods
            // below.
            _services.Map(a => a.Initialize(this, app));
        }

        public IAdsPlacement CreatePlacement(string name, string currency = "")
        {
            // The filter accepts every service, so the first one the HashSet enumerates is used.
            // With several services, that choice follows HashSet order, which is not defined.
            // Returns null when no service was added.
            var candidates = _services.Where(PlacementFilterAdsServices);
            var service = candidates.FirstOrDefault();
            if (service != null)
            {
                IAdsPlacement placement = service.CreatePlacement(name, currency);
                return placement;
            }
            return null;
        }
        private bool PlacementFilterAdsServices(IAdsService arg)
        {
            return true;
        }

        public void OnLoaded(IAdsPlacement placement, IAdsRequestResult result)
        {
            // Saving the previous value handles nested events. If a listener triggers another
            // event, the inner call restores true and its ProcessPendings does nothing, which
            // leaves the pending changes to the outer call.
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnLoaded(placement, result));
            _lockList = wasLocked;

            ProcessPendings();
        }

        public void OnStarted(IAdsPlacement placement)
        {
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnStarted(placement));
            _lockList = wasLocked;

            ProcessPendings();

            // The "request" step is logged after the listeners have run.
            var analyticsParams = GetDefaultAnalyticsParams(placement);
            // Custom event params
            analyticsParams["video_step"] = "request";
            Analytics.LogEvent("video_ads", analyticsParams);
        }

        Dictionary<string, object> GetDefaultAnalyticsParams(IAdsPlacement placement)
        {
            AnalyticsInfo info = placement.GetAnalyticsInfo();

            var analyticsParams = new Dictionary<string, object>
            {
                { "video_rank", info.VideoRank },
                { "placement", info.Placement }
            };
            return analyticsParams;
        }

        public void OnShown(IAdsPlacement placement, IAdsRequestResult result)
        {
            // Unlike the other events, the "show" step is logged before the listeners are
            // notified.
            var analyticsParams = GetDefaultAnalyticsParams(placement);
            // Custom event params
            analyticsParams["video_step"] = "show";
            Analytics.LogEvent("video_ads", analyticsParams);

            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnShown(placement, result));
            _lockList = wasLocked;

            ProcessPendings();
        }

        public void OnDismissed(IAdsPlacement placement)
        {
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnDismissed(placement));
            _lockList = wasLocked;

            ProcessPendings();
        }

        public void OnRewarded(IAdsPlacement placement, string currency, double amount)
        {
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnRewarded(placement, currency, amount));
            _lockList = wasLocked;

            ProcessPendings();
        }

        public void OnPreLoading(IAdsPlacement placement)
        {
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnPreLoading(placement));
            _lockList = wasLocked;

            ProcessPendings();
        }
        public void OnPreLoadingFinished(IAdsPlacement placement)
        {
            var wasLocked = _lockList;
            _lockList = true;
            _listeners.Map(a => a.OnPreLoadingFinished(placement));
            _lockList = wasLocked;

            ProcessPendings();
        }

        private void ProcessPendings()
        {
            // Still inside an outer dispatch, so the outer call applies the pending sets.
            if (_lockList) return;
            // Adds are applied before removes, so a listener both added and removed during one
            // dispatch ends up absent. For example, a listener that calls RemoveListener on itself
            // in OnShown is dropped right after that dispatch.
            foreach (var listener in _pendingToAdd)
            {
                _listeners.Add(listener);
            }
            _pendingToAdd.Clear();
            foreach (var listener in _pendingToRemove)
            {
                _listeners.Remove(listener);
            }
            _pendingToRemove.Clear();
        }
    }
}
