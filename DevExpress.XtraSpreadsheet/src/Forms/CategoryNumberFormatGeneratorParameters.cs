/*
 * Carries the state shared by the category format generators: the format being edited, the
 * workbook context used to parse codes, and the user's choices such as decimal places, calendar
 * and the selected list indexes. The constructor sets only NumberFormat and DataContext; every
 * other settable member keeps its default until a generator fills it.
 */
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class CategoryNumberFormatGeneratorParameters : ICategoryNumberFormatGeneratorParameters {
		public CategoryNumberFormatGeneratorParameters(NumberFormat numberFormat, WorkbookDataContext dataContext) {
			NumberFormat = numberFormat;
			DataContext = dataContext;
		}
		public NumberFormat NumberFormat { get; set; }
		public WorkbookDataContext DataContext { get; set; }
		/// <summary>
		/// Always null, as is CustomCaptions, so a generator that returns CustomCaptions directly,
		/// such as the custom one, hands back null.
		/// </summary>
		public Dictionary<INumberFormatCurrency, string> Currencies { get { return null; } }
		/// <summary>
		/// Null until a caller assigns it; the custom generator then sets its selected index to -1.
		/// </summary>
		public List<NumberFormat> CustomFormats { get; set; }
		public List<NumberFormatResult> CustomCaptions { get { return null; } }
		public bool UseThousandSeparator { get; set; }
		public CultureInfo Locale { get; set; }
		public NumberFormatCalendar Calendar { get; set; }
		public bool InputDates { get; set; }
		public int DecimalPlaces { get; set; }
		public INumberFormatCurrency Currency { get; set; }
		public int SelectedNumberIndex { get; set; }
		public int SelectedCustomIndex { get; set; }
		public int SelectedTypeIndex { get; set; }
		public string CustomFormatCode { get; set; }
	}
}
