/*
 * Currency choice for no symbol: it reports the default culture and adds no locale element, so Add
 * returns null. One shared instance is compared by reference, and the protected constructor lets
 * the string-based subclasses extend it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Localization;
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberFormatCurrencyNone : INumberFormatCurrency {
		public static NumberFormatCurrencyNone Instance = new NumberFormatCurrencyNone();
		protected NumberFormatCurrencyNone() {
		}
		public CultureInfo GetCulture(CultureInfo defaultCulture) {
			return defaultCulture;
		}
		public virtual NumberFormatDisplayLocale Add(List<INumberFormatElement> elements, string pattern, int currencyIndex, CultureInfo defaultCulture) {
			// Only when the symbol follows the number in the pattern, one underline element is
			// added for each character of the default culture's currency symbol.
			if (pattern.IndexOf('$') > pattern.IndexOf('n')) {
				string ss = defaultCulture.NumberFormat.CurrencySymbol;
				for (int i = 0; i < ss.Length; i++) {
					char ch = ss[i];
					elements.Add(new NumberFormatUnderline(ch));
				}
			}
			return null;
		}
		public override int GetHashCode() {
			return 0;
		}
		public override bool Equals(object obj) {
			return (this == obj);
		}
		public override string ToString() {
			return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CurrencySymbol_None);
		}
	}
}
