/*
 * Converts between the spreadsheet's CellValue and plain .NET objects in both directions.
 * ConvertToObject maps each cell value type to the matching CLR value and gives null for empty,
 * unknown or unrecognised types. TryConvertFromObject goes the other way by matching the exact
 * runtime type and relying on CellValue's implicit conversions from the listed types.
 */
using System;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	public class DefaultCellValueConverter : ICellValueConverter {
		public object ConvertToObject(CellValue value) {
			switch (value.Type) {
				case CellValueType.None:
					return null;
				case CellValueType.Unknown:
					return null;
				case CellValueType.Boolean:
					return value.BooleanValue;
				case CellValueType.Error:
					// Errors come back as their ErrorType member, not as the error value object,
					// so the result converts back through TryConvertFromObject's ErrorType branch.
					return value.ErrorValue.Type;
				case CellValueType.Text:
					return value.TextValue;
				case CellValueType.DateTime:
					return value.DateTimeValue;
				case CellValueType.Numeric:
					return value.NumericValue;
				default:
					return null;
			}
		}
		/// <summary>
		/// Null and DBNull become an empty value; types not listed return null rather than
		/// throwing.
		/// </summary>
		public CellValue TryConvertFromObject(object value) {
			if (value == null)
				return CellValue.Empty;
			if (Convert.IsDBNull(value))
				return CellValue.Empty;
			Type valueType = value.GetType();
			// Types are matched exactly, so inputs such as char, sbyte, ulong or any enum other
			// than ErrorType fall through to null.
			if (valueType == typeof(string))
				return (string)value;
			if (valueType == typeof(DateTime))
				return (DateTime)value;
			if (valueType == typeof(TimeSpan))
				return (TimeSpan)value;
			if (valueType == typeof(bool))
				return (bool)value;
			// Integer and decimal inputs are widened to double; decimal and long can lose
			// precision.
			if (valueType == typeof(double))
				return Convert.ToDouble(value);
			if (valueType == typeof(int))
				return Convert.ToDouble(value);
			if (valueType == typeof(long))
				return Convert.ToDouble(value);
			if (valueType == typeof(decimal))
				return Convert.ToDouble(value);
			// float is the only numeric input not widened to double before conversion.
			if (valueType == typeof(float))
				return Convert.ToSingle(value);
			if (valueType == typeof(ErrorType))
				return (ErrorType)value;
			if (valueType == typeof(short))
				return Convert.ToDouble(value);
			if (valueType == typeof(byte))
				return Convert.ToDouble(value);
			if (valueType == typeof(ushort))
				return Convert.ToDouble(value);
			if (valueType == typeof(uint))
				return Convert.ToDouble(value);
			return null;
		}
	}
}
