using System.Globalization;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Number formatting for display.
    /// </summary>
    public static class RenvivikNumericUtils
    {
        /// <summary>
        /// An amount in the $0.00 format (RenvivikStringUtils.CurrencyToString); text that is not a
        /// number counts as 0, e.g. "12.5" gives "$12.50" and "" gives "$0.00".
        /// </summary>
        public static string FormatAsCurrency(string amount)
        {
            decimal value;
            decimal.TryParse(amount, NumberStyles.Number, CultureInfo.CurrentCulture, out value);
            return RenvivikStringUtils.CurrencyToString(value);
        }

        public static string FormatAsCurrency(decimal amount)
        {
            return RenvivikStringUtils.CurrencyToString(amount);
        }
    }
}
