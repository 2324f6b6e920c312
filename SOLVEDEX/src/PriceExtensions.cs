using System.Collections.Generic;
using System.Linq;
using PBConfig;

public static class PriceExtensions
{
  public static Price Aggregate(this Price price, params Price[] pricesToAdd)
  {
    var aggregateResult = new Price();
    aggregateResult.Currencies = new Dictionary<string, long>();

    if (price != null && price.Currencies != null)
    {
      Merge(aggregateResult, price);
    }

    foreach (var priceToAdd in pricesToAdd)
    {
      if (priceToAdd == null || priceToAdd.Currencies == null)
      {
        continue;
      }

      Merge(aggregateResult, priceToAdd);
    }

    return aggregateResult;
  }

  static void Merge(Price first, Price second)
  {
    foreach (var currency in second.Currencies)
    {
      if (first.Currencies.ContainsKey(currency.Key))
      {
        first.Currencies[currency.Key] += currency.Value;
      }
      else
      {
        first.Currencies[currency.Key] = currency.Value;
      }
    }
  }

  public static string ToText(this Price source)
  {
    if (ReferenceEquals(source, null) || ReferenceEquals(source.Currencies, null))
    {
      return "null";
    }

    return source.Currencies.Aggregate(string.Empty, (current, kvp) => current + kvp.Key + ": " + kvp.Value);
  }

  /// <summary>
  /// Gets multiple currency types associated with this price.
  /// </summary>
  /// <param name="price">The price configuration.</param>
  /// <returns>Sequence of CurrencyTypes.</returns>
  private static IEnumerable<CurrencyTypes> GetCurrencyTypes(this Price price)
  {
    return
    price.Currencies.Keys
    .Select(key => (CurrencyTypes)System.Enum.Parse(typeof(CurrencyTypes), key, ignoreCase: true));
  }

  public static CurrencyTypes GetHighestPriorityCurrencyType(this Price price)
  {
    return
    price.GetCurrencyTypes()
    .OrderBy(a => (int)a)
    .FirstOrDefault();
  }

  public static int GetHighestPriorityCurrencyTypeValue(this Price price)
  {
    var highestPriorityCurrencyType = price.GetHighestPriorityCurrencyType();

    if (price.Currencies.ContainsKey(highestPriorityCurrencyType.ToKeyString()))
    {
      return (int)price.Currencies[highestPriorityCurrencyType.ToKeyString()];
    }

    return 0;
  }

  /// <summary>
  /// Generates a child sprite tag.
  /// </summary>
  /// <param name="price">The price configuration.</param>
  /// <returns>Child sprite tag.</returns>
  public static string ToTypeTextPicString(this Price price)
  {
    var type = price.GetHighestPriorityCurrencyType().ToString().ToLower();

    return "<sprite name=\"" + type + "\">";
  }

  /// <summary>
  /// Generates a child sprite and a currency text based on the currency type and value.
  /// </summary>
  /// <param name="price">The price configuration.</param>
  /// <returns>Composition of a sprite tag and a currency text.</returns>
  public static string ToTextPicString(this Price price)
  {
    var type = price.GetHighestPriorityCurrencyType().ToString().ToLower();

    return "<sprite name=\"" + type + "\">" + price.Currencies[type].ToCurrency();
  }

  /// <summary>
  /// Composes a child sprite tag and a currency text.
  /// </summary>
  /// <param name="type">Sprite string representation of a currency type.</param>
  /// <param name="amount">Currency text.</param>
  /// <returns>Composition of a sprite tag and a text.</returns>
  public static string ToTextPicString(string type, string amount)
  {
    return "<sprite name=\"" + type + "\">" + amount;
  }

  public static bool IsFree(this Price source)
  {
    if (source == null || ReferenceEquals(source.Currencies, null))
    {
      return true;
    }

    return source.Currencies.All(currency => currency.Value <= 0);
  }
}
