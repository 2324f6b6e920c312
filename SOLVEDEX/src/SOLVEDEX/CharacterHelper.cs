/*
 * Static string mappings for characters: tier numbers to skin names and grades to medal currency
 * ids.
 */
using System;

namespace SOLVEDEX
{
    public static class CharacterHelper
    {
        public static string TierToSpineSkinName(int tier)
        {
            // Example: tier 3 gives "Tier_3".
            return "Tier_" + tier;
        }

        public static string GradeToCurrency(CharacterGrade grade)
        {
            switch (grade)
            {
                case CharacterGrade.Common:
                    return "bronze_medals";
                case CharacterGrade.Rare:
                    return "silver_medals";
                case CharacterGrade.Legendary:
                    return "gold_medals";
                default:
                    // Any grade other than the three listed throws instead of defaulting to a
                    // currency.
                    throw new ArgumentException(string.Format("Wrong character grade {0}", grade));
            }
        }
    }
}
