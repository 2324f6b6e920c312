namespace MinoVo.Core.Ads
{
    /// <summary>
    /// Outcome of loading or showing an ad (implemented by BaseAdsRequest).
    /// </summary>
    public interface IAdsRequestResult
    {
        bool Success { get; }
        string Description { get; }
    }
}
