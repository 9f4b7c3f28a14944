/*
 * Exception that carries, besides its message, the number format string that caused it, readable
 * through FormatString.
 */
using System;

namespace DevExpress.XtraSpreadsheet.Model {
	public class InvalidNumberFormatException : Exception {
		public InvalidNumberFormatException(string message, string formatString): base(message) {
			FormatString = formatString;
		}
		public string FormatString { get; private set; }
	}
}
