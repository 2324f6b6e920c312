/*
 * Formats any value with thousands separators and no decimals in the current culture; under an
 * English culture 1234567 gives 1,234,567.
 */
using UnityEngine;
using System;



public static class CurrencyExtensions
{
    public static string ToCurrency(this object val)
    {
        return String.Format("{0:#,##0}", val);
    }
}
