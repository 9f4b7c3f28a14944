/*
 * Currency choice tied to a culture: it emits that culture's currency symbol together with the
 * culture's hex locale code, and two choices are equal when their culture names match.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using DevExpress.XtraSpreadsheet.Localization;
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberFormatCurrencyCulture : INumberFormatCurrency {
		CultureInfo culture;
		public NumberFormatCurrencyCulture(CultureInfo culture) {
			this.culture = culture;
		}
		public CultureInfo GetCulture(CultureInfo defaultCulture) {
			return culture;
		}
		public NumberFormatDisplayLocale Add(List<INumberFormatElement> elements, string pattern, int currencyIndex, CultureInfo defaultCulture) {
			// The pattern, currency index and default culture are ignored here; the symbol and the
			// code come only from the stored culture.
			NumberFormatDisplayLocaleId d = new NumberFormatDisplayLocaleId(culture.NumberFormat.CurrencySymbol, NumberFormatDisplayLocaleId.GetHexCode(culture));
			elements.Add(d);
			return d;
		}
		public override int GetHashCode() {
			// Every instance has the same hash, so equality rests entirely on Equals.
			return 3;
		}
		public override bool Equals(object obj) {
			return (GetType() == obj.GetType() && culture.Name == ((NumberFormatCurrencyCulture)obj).culture.Name);
		}
		public override string ToString() {
			return culture.NumberFormat.CurrencySymbol + " " + culture.DisplayName;
		}
	}
}
