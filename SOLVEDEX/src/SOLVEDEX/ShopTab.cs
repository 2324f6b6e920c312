namespace SOLVEDEX
{
    /// <summary>
    /// Tabs of the shop screen.
    /// </summary>
    public enum ShopTab
    {
        Specials,
        Powerups
    }
}
