namespace MinoVo
{
    /// <summary>
    /// State of a client-side async command; a new command is NotStarted.
    /// </summary>
    public enum CommandStatus
    {
        NotStarted,
        Running,
        Success,
        Failure
    }
}
