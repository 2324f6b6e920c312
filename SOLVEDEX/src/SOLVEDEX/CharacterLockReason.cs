namespace SOLVEDEX
{
    /// <summary>
    /// Why a character can't be picked yet (Character.LockReason).
    /// </summary>
    public enum CharacterLockReason
    {
        None,
        ByLevel,
        ByCharCount
    }
}
