// Stand-in for the vendor's private ads SDK (Mc.Ads: Configurator, RewardedVideos, placements,
// listener; not on NuGet): off-device no ad ever fills. A placement never becomes ready, so
// Preload finds nothing; Show (and ShowAsync once its predicate holds) reports to the listener
// that nothing was shown.
using System;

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

        public static void SetListener(RewardedVideosListener listener)
        {
            Listener = listener;
        }

        public static RewardedVideoPlacement CreateFyberPlacement(string name, string currency)
        {
            return new RewardedVideoPlacement(name, currency);
        }
    }

    public abstract class Placement
    {
    }

    public class RewardedVideoPlacement : Placement
    {
        internal RewardedVideoPlacement(string name, string currency) { }

        public void Preload() { }

        public bool IsReady()
        {
            return false;
        }

        public void Show()
        {
            RewardedVideos.Listener?.OnShown(this, new RequestResult(false, "No ad available"));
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
