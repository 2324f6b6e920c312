namespace MinoVo.Gacha.Commands
{
    /// <summary>
    /// The server's video timer: when a gacha video was last watched and when the next one is allowed.
    /// </summary>
    public class StartGachaAdsCommand : GachaCommand
    {
        private readonly double _lastAdsWatched;
        private readonly double _nextAdsTimestamp;

        public StartGachaAdsCommand(double lastAdsWatched, double nextAdsTimestamp)
        {
            _lastAdsWatched = lastAdsWatched;
            _nextAdsTimestamp = nextAdsTimestamp;
        }

        public override void Execute(SOLVEDEX.GachaManager instance)
        {
            instance.SetAds(_lastAdsWatched, _nextAdsTimestamp);
        }
    }
}
