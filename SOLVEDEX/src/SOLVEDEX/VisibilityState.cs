namespace SOLVEDEX
{
    public enum VisibilityState
    {
        Hidden,
        TurningVisible,
        Visible,
        TurningHidden
    }
}
