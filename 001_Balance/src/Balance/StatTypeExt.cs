/*
 * Formats stat types for display. The localization key is the enum name with its first letter
 * lowercased, and values show at most one decimal, with a percent sign for Dodge and HealthBuff.
 */
namespace Balance
{
    using UnityEngine;

    public static class StatTypeExt
    {

        public static string ToLocalizationKey(this StatType statType)
        {
            return statType.ToString().FirstCharacterToLower();
        }

        public static string StatValueToString(this StatType statType, double statValue)
        {
            switch (statType)
            {
                case StatType.Dodge:
                case StatType.HealthBuff:
                    return string.Format("{0:0.#}%", statValue);
                default:
                    return statValue.ToString("0.#");
            }
        }

        public static string BonusStatValueToString(this StatType statType, double statValue)
        {
            switch (statType)
            {
                case StatType.Dodge:
                case StatType.HealthBuff:
                    // Zero gives an empty string, and other values get an explicit sign: 12.5
                    // becomes "+12.5%" and -0.5 becomes "-0.5%".
                    return statValue == 0 ? string.Empty : string.Format("{0:+0.#;-0.#;}%", statValue);
                default:
                    // The same signed format without percent: 2.34 becomes "+2.3".
                    return statValue == 0
                        ? string.Empty
                        : statValue.ToString("+0.#;-0.#;");
            }
        }
    }
}
