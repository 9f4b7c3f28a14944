/*
 * Range and index checks for spreadsheet API arguments that throw ArgumentOutOfRangeException
 * carrying a localized message; the range check also formats both bounds into that message using
 * the given culture.
 */
using System;
using System.Text;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.Utils;
using System.Globalization;
using DevExpress.Office.Utils;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	using DevExpress.XtraSpreadsheet.Localization;
	public static class ApiValueChecker {
		public static void CheckValue(int value, int minValue, int maxValue) {
			// The int bounds widen to double and print with the invariant culture, so the message
			// shows them without culture-specific separators.
			CheckValue(value, minValue, maxValue, CultureInfo.InvariantCulture);
		}
		public static void CheckValue(double value, double minValue, double maxValue, CultureInfo culture) {
			if (value < minValue || value > maxValue) {
				string[] args = new string[] {
					minValue.ToString(culture), 
					maxValue.ToString(culture)
				};
				ThrowError(XtraSpreadsheetStringId.Msg_IncorrectNumberRange, args);
			}
		}
		public static void CheckIndex(int index, int maxValue) {
			// Both ends are inclusive, so callers pass the last valid index rather than the item
			// count.
			if (index < 0 || index > maxValue)
				ThrowError(XtraSpreadsheetStringId.Msg_ErrorIndexOutOfRange);
		}
		static void ThrowError(XtraSpreadsheetStringId id) {
			throw new ArgumentOutOfRangeException(String.Empty, XtraSpreadsheetLocalizer.GetString(id));
		}
		static void ThrowError(XtraSpreadsheetStringId id, string[] args) {
			string msg = String.Format(XtraSpreadsheetLocalizer.GetString(id), args);
			throw new ArgumentOutOfRangeException(String.Empty, msg);
		}
	}
}
