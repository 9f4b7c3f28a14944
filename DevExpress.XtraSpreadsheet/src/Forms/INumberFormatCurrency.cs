/*
 * Declares a currency option for number formats. It resolves a culture from a default culture, and
 * Add takes an element list, a pattern and a currency index and returns a display locale.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using System.Collections.Generic;
using System.Globalization;
namespace DevExpress.XtraSpreadsheet.Forms {
	#region INumberFormatCurrency
	public interface INumberFormatCurrency {
		CultureInfo GetCulture(CultureInfo defaultCulture);
		NumberFormatDisplayLocale Add(List<INumberFormatElement> elements, string pattern, int currencyIndex, CultureInfo defaultCulture);
	}
	#endregion
}
