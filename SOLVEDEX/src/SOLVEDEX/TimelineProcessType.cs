namespace SOLVEDEX
{
    /// <summary>
    /// Kinds of timed processes (TimelineProcessState.Type); the name is part of a process uid.
    /// </summary>
    public enum TimelineProcessType
    {
        None,
        SpeedUpgrade,
        InvulnerabilityUpgrade,
        CooldownUpgrade,
        TierUpgrade
    }
}
