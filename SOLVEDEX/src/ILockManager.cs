/// <summary>
/// Tells whether content (a target of a type, at a level) is still locked by the config's lock
/// items, and why.
/// </summary>
public interface ILockManager
{
    bool IsLocked(string Id, LockTargetType targetType, int Level = 0);

    PBConfig.LockItemConfig LockedReason(string Uid, LockTargetType targetType, int Level = 0);

    string LockedReasonText(string Uid, LockTargetType targetType, int Level = 0);

    string LockedReasonText(PBConfig.LockItemConfig lItem);

    void UnlockEverything();
}
