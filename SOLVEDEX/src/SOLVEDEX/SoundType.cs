namespace SOLVEDEX
{
    // Sounds a player makes in game (Player.PlaySound).
    public enum SoundType
    {
        None = 0,
        Jump,
        AirJump,
        Death,
        Stun,
        Spring,
        WaterJump,
        Acquisition
    }
}
