namespace MinoVo.Social
{
    /// <summary>
    /// Kinds of player-to-player events; the name is sent as event_type and read back from "INBOX.name".
    /// </summary>
    public enum PlayerComEventType
    {
        FriendshipAccepted,
        MatchInvitation,
        Gift
    }
}
