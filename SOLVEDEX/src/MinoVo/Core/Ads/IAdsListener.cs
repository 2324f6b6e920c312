namespace MinoVo.Core.Ads
{
    /// <summary>
    /// Receives the events of ad placements.
    /// </summary>
    public interface IAdsListener
    {
        void OnLoaded(IAdsPlacement placement, IAdsRequestResult result);
        void OnStarted(IAdsPlacement placement);
        void OnShown(IAdsPlacement placement, IAdsRequestResult result);
        void OnDismissed(IAdsPlacement placement);
        void OnRewarded(IAdsPlacement placement, string currency, double amount);
        void OnPreLoading(IAdsPlacement placement);
        void OnPreLoadingFinished(IAdsPlacement placement);
    }
}
