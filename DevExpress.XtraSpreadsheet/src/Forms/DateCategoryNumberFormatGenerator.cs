/*
 * Builds the date formats for the chosen calendar. The culture's format table supplies the
 * calendar list and, per calendar, the format codes. Initialize picks the calendar and the
 * input-dates flag from the current format's locale. AddVolatileFormats then marks the list for
 * input dates and, for the localized Gregorian calendar, puts two fixed formats at its head.
 * DefaultFormats builds a list from fixed patterns and the culture's .NET date patterns.
 */
using System.Collections.Generic;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class DateCategoryNumberFormatGenerator : TimeCategoryNumberFormatGenerator {
		public DateCategoryNumberFormatGenerator(ICategoryNumberFormatGeneratorParameters parameters) : base(parameters) {
		}
		public override FormatNumberCategory Category { get { return FormatNumberCategory.Date; } }
		public override string CategoryCaption { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_FormatNumberDate); } }
		/// <summary>
		/// Empty when the culture has no format table, which also keeps CalendarVisible false.
		/// </summary>
		public override List<NumberFormatCalendar> Calendars {
			get {
				NumberFormatsByCulture formatsByCulture = GetCultureFormats();
				List<NumberFormatCalendar> result = new List<NumberFormatCalendar>();
				if (formatsByCulture != null) {
					result.AddRange(formatsByCulture.DateFormatsByCalendar.Keys);
				}
				return result;
			}
		}
		public override string CategoryDescription { get { return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.FormatCellsForm_CategoryDescription_Date); } }
		public override bool CalendarVisible { get { return Calendars.Count > 1; } }
		/// <summary>
		/// The input-dates option is offered only for these four calendars.
		/// </summary>
		public override bool InputDatesVisible {
			get {
				return Parameters.Calendar == Model.NumberFormatting.NumberFormatCalendar.Hijri ||
					   Parameters.Calendar == Model.NumberFormatting.NumberFormatCalendar.Japanese ||
					   Parameters.Calendar == Model.NumberFormatting.NumberFormatCalendar.ThaiBuddhist ||
					   Parameters.Calendar == Model.NumberFormatting.NumberFormatCalendar.UmAlQura;
			}
		}
		/// <summary>
		/// Gives 2 only for the localized Gregorian calendar, matching the two formats
		/// AddVolatileFormats inserts at the list's head for that calendar; other calendars get
		/// none.
		/// </summary>
		protected override int AsteriskCaptionCount {
			get { return Parameters.Calendar == Model.NumberFormatting.NumberFormatCalendar.GregorianLocalized ? 2 : 0; }
		}
		protected override void Initialize(NumberFormatDisplayLocaleId locale) {
			base.Initialize(locale);
			NumberFormatCalendar calendar = locale.Calendar;
			// A locale with no explicit calendar is treated as localized Gregorian, so a calendar
			// is always selected.
			if (calendar == NumberFormatCalendar.Default) {
				calendar = NumberFormatCalendar.GregorianLocalized;
			}
			Parameters.Calendar = calendar;
			Parameters.InputDates = locale.InputDates;
		}
		protected override List<string> GetFormats(NumberFormatsByCulture formatsByCulture) {
			NumberFormatsList formatsList;
			// A calendar without an entry in the culture's table yields null instead of an empty
			// list.
			if (!formatsByCulture.DateFormatsByCalendar.TryGetValue(Parameters.Calendar, out formatsList))
				return null;
			return formatsList;
		}
		protected override void AddVolatileFormats(List<NumberFormat> result) {
			ProcessInputDates(result);
			// Input dates are applied first, so the two formats inserted next are never flagged.
			if (ShouldAddVolatileFormats && Parameters.Calendar == NumberFormatCalendar.GregorianLocalized) {
				result.Insert(0, DataContext.ParseNumberFormat("[$-F800]dddd, mmmm dd, yyyy"));
				// Both inserts go to index 0, so the cached format ends up first and the parsed
				// one second.
				result.Insert(0, DataContext.Workbook.Cache.NumberFormatCache[14]);
			}
		}
		void ProcessInputDates(List<NumberFormat> list) {
			if (!Parameters.InputDates)
				return;
			foreach (NumberFormat numberFormat in list) {
				// Only the first inner format is checked. Setting the flag changes the format
				// objects held in the list itself.
				DateTimeNumberFormat dateTimeFormat = numberFormat.InnerFormat[0] as DateTimeNumberFormat;
				if (dateTimeFormat != null && dateTimeFormat.Locale != null) {
					dateTimeFormat.Locale.InputDates = true;
				}
			}
		}
		protected override List<NumberFormat> DefaultFormats() {
			DateTimeFormatInfo info = DataContext.Culture.DateTimeFormat;
			// Ten fixed day/month/year patterns come first, then five taken from the workbook
			// culture.
			return new List<NumberFormat>(17){
				DataContext.ParseNumberFormat("dd.mm.yyyy"),
				DataContext.ParseNumberFormat("dd/mm/yyyy"),
				DataContext.ParseNumberFormat("dd-mm-yyyy"),
				DataContext.ParseNumberFormat("mm.dd.yyyy"),
				DataContext.ParseNumberFormat("mm/dd/yyyy"),
				DataContext.ParseNumberFormat("mm-dd-yyyy"),
				DataContext.ParseNumberFormat("dd.mm.yy"),
				DataContext.ParseNumberFormat("dd/mm/yy"),
				DataContext.ParseNumberFormat("mm.dd.yy"),
				DataContext.ParseNumberFormat("mm/dd/yy"),
				DataContext.ParseNumberFormat(info.MonthDayPattern.Replace("'", "\"")),
				DataContext.ParseNumberFormat(info.YearMonthPattern.Replace("'", "\"")),
				DataContext.ParseNumberFormat(info.ShortDatePattern.Replace("'", "\"")),
				DataContext.ParseNumberFormat(info.LongDatePattern.Replace("'", "\"")),
				DataContext.ParseNumberFormat(info.FullDateTimePattern.Replace("'", "\"").Replace("tt", "AM/PM"))
			};
		}
	}
}
