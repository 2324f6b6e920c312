/// <summary>
/// The condition that unlocks a locked item (LockItemConfig.LockType).
/// </summary>
public enum LockItemType
{
    PlayerLevel,
    PlayerRank,
    Predicate
}
