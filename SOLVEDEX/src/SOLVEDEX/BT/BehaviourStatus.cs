namespace SOLVEDEX.BT
{
    public enum BehaviourStatus
    {
        Invalid = 0,
        Running,
        Success,
        Failure,
        Aborted
    }
}
