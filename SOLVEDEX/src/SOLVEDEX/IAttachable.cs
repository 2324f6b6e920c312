namespace SOLVEDEX
{
    // Something a player carries (flag, ball).
    public interface IAttachable
    {
        Player Carrier { get; }
        void AttachCarrier(Player carrier, GameState state);
        void DetatchCarrier(GameState state);
    }
}
