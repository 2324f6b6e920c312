namespace SOLVEDEX
{
    /// <summary>
    /// Kinds of popups queued for the main screen.
    /// </summary>
    public enum PopupType
    {
        GoToRoom,
        AcceptFriendship,
        SocialRewards
    }
}
