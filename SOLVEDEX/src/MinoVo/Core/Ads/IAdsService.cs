namespace MinoVo.Core.Ads
{
    /// <summary>
    /// One ad network (FakeAdsService off-device, NorronorAdsWrapper on device).
    /// </summary>
    public interface IAdsService
    {
        void Initialize(IAdsManager adsManager, SOLVEDEX.AppController app);
        IAdsPlacement CreatePlacement(string name, string currency);
    }
}
