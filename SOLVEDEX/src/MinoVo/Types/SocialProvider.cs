namespace MinoVo.Types
{
    /// <summary>
    /// Social providers by the int the server requests carry (same values as MinoVo.Social.AccountType).
    /// </summary>
    public enum SocialProvider
    {
        GameCenter = 1,
        GooglePlayGames = 2,
        Facebook = 3,
        Line = 4
    }
}
