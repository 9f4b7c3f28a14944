/*
 * Converts between .NET objects and spreadsheet VariantValues in both directions.
 * TryConvertFromObject maps incoming objects to text, errors, booleans, date serials or doubles.
 * ConvertToObject goes the other way: it dispatches on the stored value's kind, then on the
 * requested type. Any case it cannot serve ends in CreateEmptyObject, whose result depends on
 * AllowUseNull. The static conversion table and isNumeric cover the same eleven numeric types.
 * CellValueConverterProxy puts the same interface over an IBindingRangeValueConverter.
 */
using System;
using System.Collections.Generic;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using System.Globalization;
using DevExpress.XtraSpreadsheet.Localization;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation
{
	#region DefaultVariantValueConverter
	public class DefaultVariantValueConverter : IVariantValueConverter {
		#region static
		/// <summary>
		/// Shared by all instances and built once; each entry turns a double into one numeric type.
		/// Convert.ToInt32 and the other integer conversions round to the nearest value with ties
		/// to even, so 2.5 becomes 2, and they throw OverflowException when the value is out of
		/// range.
		/// </summary>
		static Dictionary<Type, Func<double, object>> conversionTable = CreateConversionTable() ;
		static Dictionary<Type, Func<double, object>> CreateConversionTable() {
			Dictionary<Type, Func<double, object>> result = new Dictionary<Type, Func<double, object>>();
			result.Add(typeof(double), (value) => Convert.ToDouble(value));
			result.Add(typeof(float), (value) => Convert.ToSingle(value));
			result.Add(typeof(decimal), (value) => Convert.ToDecimal(value));
			result.Add(typeof(int), (value) => Convert.ToInt32(value));
			result.Add(typeof(uint), (value) => Convert.ToUInt32(value));
			result.Add(typeof(long), (value) => Convert.ToInt64(value));
			result.Add(typeof(ulong), (value) => Convert.ToUInt64(value));
			result.Add(typeof(short), (value) => Convert.ToInt16(value));
			result.Add(typeof(ushort), (value) => Convert.ToUInt16(value));
			result.Add(typeof(byte), (value) => Convert.ToByte(value));
			result.Add(typeof(sbyte), (value) => Convert.ToSByte(value));
			return result;
		}
		#endregion
		#region P:AllowUseNull
		/// <summary>
		/// When true, conversions that fail produce null for every type except string; the
		/// constructor sets it to false, so by default type defaults such as 0 or false are used
		/// instead.
		/// </summary>
		public bool AllowUseNull{get;set;}
		#endregion
		/// <summary>
		/// Returns null for types without an entry, such as bool or DateTime.
		/// </summary>
		Func<double, object> FindConvertFunction(Type requiredType) {
			Func<double, object> result;
			if(conversionTable.TryGetValue(requiredType, out result))
				return result;
			return null;
		}
		WorkbookDataContext context;
		public DefaultVariantValueConverter(WorkbookDataContext context) {
			this.context = context;
			this.AllowUseNull = false;
		}
		#region IVariantValueConverter implementation
		/// <summary>
		/// Null and DBNull both become an empty value. Strings are first checked against the
		/// invariant error names, so a matching string becomes an error value rather than text.
		/// </summary>
		public VariantValue TryConvertFromObject(object value) {
			if (value == null)
				return VariantValue.Empty;
			if (Convert.IsDBNull(value))
				return VariantValue.Empty;
			Type type = value.GetType();
			if (type == typeof(string)) {
				string stringValue = (string)value;
				VariantValue errorValue;
				if (TryParseErrorValue(stringValue, out errorValue))
					return errorValue;
				return stringValue;
			}
			if (type == typeof(DateTime))
				return SetDateTime((DateTime)value, context.DateSystem);
			// A TimeSpan is stored as fractional days, so six hours becomes 0.25.
			if (type == typeof(TimeSpan))
				return ((TimeSpan)value).TotalDays;
			if (type == typeof(bool))
				return (bool)value;
			if (type == typeof(double))
				return Convert.ToDouble(value);
			if (type == typeof(int))
				return Convert.ToDouble(value);
			if (type == typeof(long))
				return Convert.ToDouble(value);
			if (type == typeof(decimal))
				return Convert.ToDouble(value);
			// A float goes through decimal, which keeps about seven significant digits, so 0.1f is
			// stored as 0.1 rather than 0.100000001490116. NaN, infinities and values too large
			// for decimal throw OverflowException and are stored as empty.
			if (type == typeof(float)) {
				try {
					return Convert.ToDouble(Convert.ToDecimal(value));
				}
				catch (OverflowException) {
					return VariantValue.Empty;
				}
			}
			if (type == typeof(short))
				return Convert.ToDouble(value);
			if (type == typeof(byte))
				return Convert.ToDouble(value);
			if (type == typeof(ushort))
				return Convert.ToDouble(value);
			if (type == typeof(uint))
				return Convert.ToDouble(value);
			// A Guid is stored as its string form.
			if (type == typeof(Guid))
				return value.ToString();
			// Any other type, including ulong, sbyte and char, is not converted and yields an
			// empty value.
			return VariantValue.Empty;
		}
		bool TryParseErrorValue(string value, out VariantValue errorValue) {
			errorValue = default(VariantValue);
			ICellError error;
			if (!CellErrorFactory.TryCreateErrorByInvariantName(value, out error))
				return false;
			errorValue = error.Value;
			return true;
		}
		/// <summary>
		/// Dates earlier than the DateSystem can represent as a serial number are returned as text
		/// formatted with the context culture. The "d" pattern is used when there is no time part
		/// and "G" otherwise; every other date becomes a serial double.
		/// </summary>
		public VariantValue SetDateTime(DateTime value, DateSystem dateSystem) {
			if ((dateSystem == DateSystem.Date1900 && (value < VariantValue.BaseDate.AddDays(2))) || (dateSystem == DateSystem.Date1904 && (value < VariantValue.BaseDate1904))) {
				string format = "G";
				if (value.TimeOfDay == TimeSpan.Zero)
					format = "d";
				return value.ToString(format, context.Culture);
			}
			else {
				return new VariantValue() { NumericValue = WorkbookDataContext.ToDateTimeSerialDouble(value, dateSystem) };
			}
		}
		/// <summary>
		/// Nullable targets are unwrapped first, so int? is served as int. isDateTime only affects
		/// numeric values, sending them down the date path, and a value kind not matched by the
		/// switch is treated like None.
		/// </summary>
		public object ConvertToObject(VariantValue value, Type requiredType, int columnIndex, bool isDateTime) {
			Type nullableUnderlyingType = Nullable.GetUnderlyingType(requiredType);
			if (nullableUnderlyingType != null)
				requiredType = nullableUnderlyingType;
			switch(value.Type) {
				case VariantValueType.None:
					return ConvertNoneToObject(requiredType);
				case VariantValueType.Error:
					return ConvertErrorToObject(value.ErrorValue.Name, requiredType);
				case VariantValueType.Boolean:
					return ConvertBooleanToObject(value, requiredType);
				case VariantValueType.InlineText:
					return ConvertStringToObject(value.InlineTextValue, requiredType);
				case VariantValueType.SharedString:
					return ConvertStringToObject(value.GetTextValue(context.StringTable), requiredType);
				case VariantValueType.Numeric:
					if (isDateTime) {
						return ConvertDateTimeToObject(value, requiredType);
					}
					else {
						return ConvertNumericToObject(value, requiredType);
					}
			}
			return ConvertNoneToObject(requiredType);
		}
		#endregion
		/// <summary>
		/// For a string target, a boolean becomes the spreadsheet's TRUE or FALSE constant; for
		/// numeric targets it goes through ConvertNumericToNumeric.
		/// </summary>
		object ConvertBooleanToObject(VariantValue value, Type requiredType) {
			bool valueLogical = value.BooleanValue;
			if (requiredType == typeof(bool))
				return valueLogical;
			if (requiredType == typeof(string)) {
				if (!valueLogical)
					return VariantValue.FalseConstant;
				else
					return VariantValue.TrueConstant;
			}
			if (isNumeric(requiredType))
				return ConvertNumericToNumeric(value.NumericValue, requiredType);
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// Numeric targets get the raw serial number. For a string target, values below 1 are
		/// formatted as a time only ("T"), whole numbers as a date only ("d"), and everything else
		/// as date and time ("G"). For example, 0.5 gives a time, 45000 a date, and 45000.5 both.
		/// </summary>
		object ConvertDateTimeToObject(VariantValue value, Type requiredType) {
			double valueNumeric = value.NumericValue;
			if (isNumeric(requiredType))
				return ConvertNumericToNumeric(valueNumeric, requiredType);
			DateTime valueDateTime = value.ToDateTime(context);
			if (requiredType == typeof(DateTime))
				return valueDateTime;
			if (requiredType == typeof(TimeSpan))
				return TimeSpan.FromDays(valueNumeric);
			if (requiredType == typeof(string)) {
				if (valueNumeric < 1) {
					return valueDateTime.ToString("T", context.Culture);
				}
				else {
					if ((int)valueNumeric == valueNumeric)
						return valueDateTime.ToString("d", context.Culture);
					return valueDateTime.ToString("G", context.Culture);
				}
			}
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// Only string, DateTime (parsed with the context culture) and Guid are served. Numeric
		/// text is not parsed into numbers, so asking for int gets the empty result.
		/// </summary>
		object ConvertStringToObject(string value, Type requiredType) {
			if (requiredType == typeof(string))
				return value;
			DateTime outDateTime;
			if (requiredType == typeof(DateTime)
				&& DateTime.TryParse(value, context.Culture, DateTimeStyles.None, out outDateTime))
				return outDateTime;
			Guid outValue;
			if (requiredType == typeof(Guid)
				&& Guid.TryParse(value, out outValue))
				return outValue;
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// Strings are formatted with the context culture; DateTime and TimeSpan read the number as
		/// a serial or as a count of days.
		/// </summary>
		object ConvertNumericToObject(VariantValue value, Type requiredType) {
			double valueNumeric = value.NumericValue;
			if (isNumeric(requiredType))
				return ConvertNumericToNumeric(valueNumeric, requiredType);
			if (requiredType == typeof(bool))
				return value.BooleanValue;
			if (requiredType == typeof(string))
				return valueNumeric.ToString(context.Culture);
			if (requiredType == typeof(DateTime))
				return value.ToDateTime(context);
			if (requiredType == typeof(TimeSpan))
				return TimeSpan.FromDays(valueNumeric);
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// A double target returns the value unchanged. Failed conversions are swallowed and give
		/// the empty result, so 300 asked for as byte overflows and returns 0, or null when
		/// AllowUseNull is set.
		/// </summary>
		object ConvertNumericToNumeric(double value, Type requiredType) {
			if (requiredType == typeof(double))
				return value;
			Func<double, object> convert = FindConvertFunction(requiredType);
			try {
				if (convert != null)
					return convert(value);
			}
			catch {
			}
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// Only a string target keeps the error's name; any other target gets the empty result.
		/// </summary>
		object ConvertErrorToObject(string errorName, Type requiredType) {
			if (requiredType == typeof(string))
				return errorName;
			return CreateEmptyObject(requiredType);
		}
		object ConvertNoneToObject(Type requiredType) {
			return CreateEmptyObject(requiredType);
		}
		/// <summary>
		/// A string target always gets an empty string, even when AllowUseNull is true.
		/// </summary>
		object CreateEmptyObject(Type requiredType) {
			if (requiredType == typeof(string))
				return string.Empty;
			if(AllowUseNull)
				return null;
			return CreateDefaultObject(requiredType);
		}
		/// <summary>
		/// Returns a typed zero for the listed primitives, so boxed results match the requested
		/// type exactly. Other value types are built by Activator, giving for example Guid.Empty,
		/// and reference types get DBNull.Value.
		/// </summary>
		public static object CreateDefaultObject(Type requiredType) {
			if (requiredType == typeof(string))
				return string.Empty;
			if (requiredType == typeof(bool))
				return false;
			if (requiredType == typeof(DateTime))
				return default(DateTime);
			if (requiredType == typeof(TimeSpan))
				return default(TimeSpan);
			if (requiredType == typeof(decimal))
				return decimal.Zero;
			if(requiredType == typeof(double))
				return (double)0;
			if(requiredType == typeof(float))
				return (float)0;
			if(requiredType == typeof(int))
				return (int)0;
			if(requiredType == typeof(long))
				return (long)0;
			if(requiredType == typeof(short))
				return (short)0;
			if(requiredType == typeof(ushort))
				return (ushort)0;
			if(requiredType == typeof(uint))
				return (uint)0;
			if(requiredType == typeof(ulong))
				return (ulong)0;
			if(requiredType == typeof(byte))
				return (byte)0;
			if(requiredType == typeof(sbyte))
				return (sbyte)0;
			if(requiredType.IsValueType)
				return Activator.CreateInstance(requiredType);
			return DBNull.Value;
		}
		/// <summary>
		/// Lists the same eleven types as the conversion table, so every type this accepts has a
		/// conversion entry.
		/// </summary>
		static bool isNumeric(Type type) {
			if(
				type == typeof(byte) ||
				type == typeof(short) ||
				type == typeof(int) ||
				type == typeof(long) ||
				type == typeof(sbyte) ||
				type == typeof(ushort) ||
				type == typeof(uint) ||
				type == typeof(ulong) ||
				type == typeof(decimal) ||
				type == typeof(double) ||
				type == typeof(float))
				return true;
			return false;
		}
	}

	/// <summary>
	/// Wraps a user-supplied IBindingRangeValueConverter. Each VariantValue is wrapped in a
	/// CellValue along with isDateTime and the context, and a null result from the wrapped
	/// converter becomes an empty value.
	/// </summary>
	public class CellValueConverterProxy : IVariantValueConverter {
		IBindingRangeValueConverter converter;
		WorkbookDataContext context;
		public CellValueConverterProxy(IBindingRangeValueConverter converter, WorkbookDataContext context) {
			this.converter = converter;
			this.context = context;
		}
		#region IVariantValueConverter Members
		public object ConvertToObject(VariantValue value, Type type, int columnIndex, bool isDateTime) {
			CellValue resultValue = new CellValue(value, isDateTime, context);
			return converter.ConvertToObject(resultValue, type, columnIndex);
		}
		public VariantValue TryConvertFromObject(object value) {
			CellValue converted = converter.TryConvertFromObject(value);
			return converted == null ? VariantValue.Empty : converted.ModelVariantValue;
		}
		#endregion
	}
	#endregion
}
