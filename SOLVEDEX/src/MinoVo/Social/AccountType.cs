namespace MinoVo.Social
{
    /// <summary>
    /// Accounts a player can link; the int value is the key of RPCFactory's provider names
    /// (same values as MinoVo.Types.SocialProvider). None means no account.
    /// </summary>
    public enum AccountType
    {
        None = 0,
        GameCenter = 1,
        Google = 2,
        Facebook = 3,
        Line = 4
    }
}
