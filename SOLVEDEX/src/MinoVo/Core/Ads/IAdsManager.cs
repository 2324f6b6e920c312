namespace MinoVo.Core.Ads
{
    /// <summary>
    /// Holds the ad services and fans their events out to listeners (implemented by AdsManager).
    /// </summary>
    public interface IAdsManager
    {
        void AddService(IAdsService service);
        void AddListener(IAdsListener listener);
        void RemoveListener(IAdsListener listener);
        void Initialize(SOLVEDEX.AppController app);
        IAdsPlacement CreatePlacement(string name, string currency = "");
    }
}
