namespace MinoVo.Core.Ads
{
    /// <summary>
    /// Ad formats, as reported in the placements' analytics info.
    /// </summary>
    public enum AdsType
    {
        FullScreen
    }
}
