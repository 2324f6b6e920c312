// Stand-in for the vendor's private ads SDK (Mc.Ads: Configurator, RewardedVideos, placements,
// listener; not on NuGet): every placement fills at once with a blank rewarded video (nothing is
// drawn). A placement is always ready. As the SDK does, it reports after the call returns, here on
// the player loop's next frame: Preload reports it loaded; Show (and ShowAsync once its predicate
// holds) plays the video through at once and reports in the SDK's order: started, shown (completed),
// then rewarded with the placement's currency and one unit of it.
using System;
using System.Collections.Generic;

namespace Mc.Ads
{
    public class RuntimeSettings
    {
    }

    public static class Configurator
    {
        public static void Init(string userId, RuntimeSettings settings) { }

        public static void UpdateUserId(string userId) { }
    }

    public class RequestResult
    {
        public RequestResult(bool success, string description)
        {
            Success = success;
            Description = description;
        }

        public bool Success { get; private set; }
        public string Description { get; private set; }
    }

    public abstract class RewardedVideosListener
    {
        public virtual void OnLoaded(RewardedVideoPlacement placement, RequestResult result) { }
        public virtual void OnStarted(RewardedVideoPlacement placement) { }
        public virtual void OnShown(RewardedVideoPlacement placement, RequestResult result) { }
        public virtual void OnDismissed(RewardedVideoPlacement placement) { }
        public virtual void OnRewarded(RewardedVideoPlacement placement, string currencyId, double amount) { }
    }

    public static class RewardedVideos
    {
        internal static RewardedVideosListener Listener;

        // What the SDK reports after a call returns; the player loop delivers it on its next frame.
        private static readonly List<Action<RewardedVideosListener>> Pending = new List<Action<RewardedVideosListener>>();
        private static bool _hooked;

        public static void SetListener(RewardedVideosListener listener)
        {
            Listener = listener;
        }

        public static RewardedVideoPlacement CreateFyberPlacement(string name, string currency)
        {
            return new RewardedVideoPlacement(currency);
        }

        internal static void Report(Action<RewardedVideosListener> report)
        {
            if (!_hooked)
            {
                _hooked = true;
                UnityEngine.StandIn.Engine.Updated += Deliver;
            }
            Pending.Add(report);
        }

        private static void Deliver()
        {
            var reports = Pending.ToArray();
            Pending.Clear();
            foreach (var report in reports)
            {
                if (Listener != null) report(Listener);
            }
        }
    }

    public abstract class Placement
    {
    }

    public class RewardedVideoPlacement : Placement
    {
        // What one watched video rewards, in the placement's currency.
        internal const double RewardAmount = 1;

        private readonly string _currency;

        internal RewardedVideoPlacement(string currency)
        {
            _currency = currency;
        }

        public void Preload()
        {
            RewardedVideos.Report(listener => listener.OnLoaded(this, new RequestResult(true, "Loaded")));
        }

        public bool IsReady()
        {
            return true;
        }

        // The blank video plays through at once.
        public void Show()
        {
            RewardedVideos.Report(listener =>
            {
                listener.OnStarted(this);
                listener.OnShown(this, new RequestResult(true, "Completed"));
                listener.OnRewarded(this, _currency, RewardAmount);
            });
        }

        public void ShowAsync(Func<bool> predicate)
        {
            if (predicate == null || predicate()) Show();
        }
    }
}

namespace FyberPlugin
{
    // The ads integration test suite is an on-device screen; off-device there is nothing to show.
    public static class IntegrationAnalyzer
    {
        public static void ShowTestSuite() { }
    }
}
