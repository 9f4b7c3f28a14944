/*
 * Declares a delegate that maps a DateTime to an int, and the parameter contract that a number
 * format generator reads and writes. Read-only members supply the source format, the workbook
 * context, the currency table and the custom format lists. Settable members hold the current
 * choices, such as decimal places, locale, calendar, currency, selected indexes and the custom
 * format code.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using System.Globalization;
namespace DevExpress.XtraSpreadsheet.Forms {
	public delegate int GetDateGroupingSubValue(DateTime value);
	#region ICategoryNumberFormatGeneratorParameters
	public interface ICategoryNumberFormatGeneratorParameters {
		NumberFormat NumberFormat { get; }
		WorkbookDataContext DataContext { get; }
		Dictionary<INumberFormatCurrency, string> Currencies { get; }
		List<NumberFormat> CustomFormats { get; }
		List<NumberFormatResult> CustomCaptions { get; }
		bool UseThousandSeparator { get; set; }
		CultureInfo Locale { get; set; }
		NumberFormatCalendar Calendar { get; set; }
		bool InputDates { get; set; }
		int DecimalPlaces { get; set; }
		INumberFormatCurrency Currency { get; set; }
		int SelectedNumberIndex { get; set; }
		int SelectedCustomIndex { get; set; }
		int SelectedTypeIndex { get; set; }
		string CustomFormatCode { get; set; }
	}
	#endregion
}
