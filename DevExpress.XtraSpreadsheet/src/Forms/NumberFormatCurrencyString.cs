/*
 * Currency choice for a literal string: Add writes it as quoted text and returns no locale
 * element, and two instances are equal when they have the same type and the same string.
 */
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using System.Collections.Generic;
using System.Globalization;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberFormatCurrencyString : NumberFormatCurrencyNone {
		string currency;
		public NumberFormatCurrencyString(string currency) {
			this.currency = currency;
		}
		protected string Currency { get { return currency; } }
		public override NumberFormatDisplayLocale Add(List<INumberFormatElement> elements, string pattern, int currencyIndex, CultureInfo defaultCulture) {
			// An empty string adds nothing, which leaves the format without currency text.
			if (currency.Length > 0)
				elements.Add(new NumberFormatQuotedText(currency));
			return null;
		}
		public override int GetHashCode() {
			return 1;
		}
		public override bool Equals(object obj) {
			return (GetType() == obj.GetType() && currency == ((NumberFormatCurrencyString)obj).currency);
		}
		public override string ToString() {
			return currency;
		}
	}
}
