namespace MinoVo.Social
{
    /// <summary>
    /// Handles one kind of event received from another player's inbox message.
    /// </summary>
    public interface IPlayerComEventHandler
    {
        void HandleEvent(PlayerComEventBase playerComEvent);
    }
}
