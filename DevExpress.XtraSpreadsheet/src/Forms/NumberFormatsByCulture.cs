/*
 * Holds one culture's format lists: date formats keyed by calendar and a single time-format list,
 * which the time generator reads through TimeFormats.
 */
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NumberFormatsByCulture {
		readonly Dictionary<NumberFormatCalendar, NumberFormatsList> dateFormatsByCalendar = new Dictionary<NumberFormatCalendar, NumberFormatsList>();
		NumberFormatsList timeFormats = new NumberFormatsList();
		public Dictionary<NumberFormatCalendar, NumberFormatsList> DateFormatsByCalendar { get { return dateFormatsByCalendar; } }
		public NumberFormatsList TimeFormats { get { return timeFormats; } set { timeFormats = value; } }
	}
}
