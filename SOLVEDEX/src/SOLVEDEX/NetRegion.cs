namespace SOLVEDEX
{
    /// <summary>
    /// Match server regions (NetRegionHelper maps them to the server's region tokens).
    /// </summary>
    public enum NetRegion
    {
        USE,
        USW,
        EU,
        ASIA,
        JAPAN,
        SA,
        CAE,
        CHINA_MAINLAND
    }
}
