/// <summary>
/// Names the eight currency kinds and maps each to a lowercase key and a localization id;
/// declaration order doubles as the priority order that price code sorts by.
/// </summary>
public enum CurrencyTypes
{
  Regular,
  Premium,
  Bronze_Medals,
  Silver_Medals,
  Gold_Medals,
  bronze_tickets,
  silver_tickets,
  gold_tickets
}

public static class CurrenciesExtensions
{
  public static string ToKeyString(this CurrencyTypes type)
  {
    // For example, Bronze_Medals gives "bronze_medals", which matches the wallet key constants.
    return type.ToString().ToLower();
  }


  public static string LocalizedID(this CurrencyTypes type)
  {
    switch (type)
    {
      case CurrencyTypes.Regular:
        return "CURRENCY_REGULAR";
      case CurrencyTypes.Premium:
        return "CURRENCY_PREMIUM";
      case CurrencyTypes.Bronze_Medals:
        return "BRONZE_MEDALS";
      case CurrencyTypes.Silver_Medals:
        return "SILVER_MEDALS";
      case CurrencyTypes.Gold_Medals:
        return "GOLD_MEDALS";
      case CurrencyTypes.bronze_tickets:
        return "BRONZE_TICKETS";
      case CurrencyTypes.silver_tickets:
        return "SILVER_TICKETS";
      case CurrencyTypes.gold_tickets:
        return "GOLD_TICKETS";
    }

    return string.Empty;
  }
}
