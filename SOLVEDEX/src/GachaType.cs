/// <summary>
/// The three gacha lockers; the name prefixes localisation keys ("BRONZE_LOCKER_ROLL").
/// </summary>
public enum GachaType
{
    BRONZE,
    SILVER,
    GOLDEN
}
