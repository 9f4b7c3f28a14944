/*
 * Writes a fixed currency string as a display-locale element, adding a backslashed space between
 * it and the number when the culture pattern has no space there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Localization;
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Forms {
    public class NumberFormatCurrency : NumberFormatCurrencyString {
        public NumberFormatCurrency(string currency)
            : base(currency) {
        }
        public override NumberFormatDisplayLocale Add(List<INumberFormatElement> elements, string pattern, int currencyIndex, CultureInfo defaultCulture) {
            int positionOfN = pattern.IndexOf('n');
            int position = Math.Min(currencyIndex, positionOfN);
            // Text strictly between '$' and 'n': for "$n" it is empty, so a space is added after
            // the symbol; for "n $" it is a single space, so none is added.
            string separator = pattern.Substring(position + 1, currencyIndex + positionOfN - position * 2 - 1);
            bool onlyOneSeparator = !separator.Contains(" ");
            if (onlyOneSeparator && position == positionOfN)
                elements.Add(new NumberFormatBackslashedText(' '));
            NumberFormatDisplayLocale d = new NumberFormatDisplayLocale(Currency);
            elements.Add(d);
            if (onlyOneSeparator && position == currencyIndex)
                elements.Add(new NumberFormatBackslashedText(' '));
            return d;
        }
        public override int GetHashCode() {
            return 2;
        }
    }
}
