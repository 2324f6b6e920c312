/// <summary>
/// Text helpers for gacha lockers.
/// </summary>
public static class GachaTypeExtensions
{
    /// <summary>Sprite tag of the ticket that rolls this locker.</summary>
    public static string ToTextPicString(this GachaType gachaType)
    {
        switch (gachaType)
        {
            case GachaType.SILVER:
                return PriceExtensions.ToTextPicString(CurrencyTypes.silver_tickets.ToString(), string.Empty);
            case GachaType.GOLDEN:
                return PriceExtensions.ToTextPicString(CurrencyTypes.gold_tickets.ToString(), string.Empty);
            default:
                return PriceExtensions.ToTextPicString(CurrencyTypes.bronze_tickets.ToString(), string.Empty);
        }
    }
}
