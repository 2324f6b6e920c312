/// <summary>
/// What a LockItemConfig locks (LockItemConfig.TargetType).
/// </summary>
public enum LockTargetType
{
    Arena
}
