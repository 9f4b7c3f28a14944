/*
 * Four filter value kinds: numeric, text, Boolean and error.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System;
	public enum FilterValueType { Numeric, Text, Boolean, Error }
}
