/// <summary>
/// What a gacha prize gives (from GachaPrizeConfig.Category).
/// </summary>
public enum GachaPrizeType
{
    None,
    Regular,
    Premium,
    Tickets,
    Characters,
    Powerups,
    Medals
}
