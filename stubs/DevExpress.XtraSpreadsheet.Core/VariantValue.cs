// Stand-in for the spreadsheet engine's VariantValue (DevExpress.XtraSpreadsheet core, not shipped and can't be had):
// one cell value - number, text, boolean, error, array, cell range or empty - with the conversions
// DevExpress.XtraSpreadsheet's worksheet functions call (ToNumeric, ToBoolean, ToText) following the spreadsheet rules, and the
// array values (VariantArray, TransposedVariantArray).
// Written from DevExpress.XtraSpreadsheet's callers; what only the rest of the engine would do stays plain.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace DevExpress.XtraSpreadsheet.Model {
	/// <summary>
	/// Holds one cell value as a struct tagged by VariantValueType, with arrays stored row by row
	/// and a transposed view that swaps the row and column indices on every read. Implicit
	/// conversions from double, int, bool and string build values, and FromObject maps other
	/// objects, turning a DateTime into its OLE Automation date number. ToNumeric, ToBoolean and
	/// ToText pass an error through unchanged, read an array through its first element, and turn an
	/// empty or missing value into zero, false or empty text. Text becomes a number by parsing it
	/// in the context's culture, with a trailing percent sign dividing the result by 100, and then,
	/// when a context is given, by parsing it as a date.
	/// </summary>
	public enum VariantValueType {
		None,
		Error,
		Boolean,
		InlineText,
		SharedString,
		Numeric,
		CellRange,
		Array,
		Empty,
		Missing,
	}

	// An array value, row by row: Count values in Height rows of Width.
	public partial interface IVariantArray {
		int Count { get; }
		VariantValue this[int index] { get; }
		int Width { get; }
		int Height { get; }
		VariantValue GetValue(int row, int column);
	}

	public partial class VariantArray : IVariantArray {
		public VariantArray() { Values = new List<VariantValue>(); }
		public static VariantArray Create(int width, int height) {
			VariantArray result = new VariantArray();
			result.SetValues(new List<VariantValue>(new VariantValue[width * height]), height, width);
			for (int i = 0; i < result.Values.Count; i++)
				result.Values[i] = VariantValue.Empty;
			return result;
		}
		public List<VariantValue> Values { get; set; }
		public int Width { get; set; }
		public int Height { get; set; }
		public int Count { get { return Values.Count; } }
		public VariantValue this[int index] { get { return Values[index]; } set { Values[index] = value; } }
		public VariantValue GetValue(int row, int column) { return Values[row * Width + column]; }
		public void SetValue(int row, int column, VariantValue value) { Values[row * Width + column] = value; }
		public void SetValues(List<VariantValue> values, int height, int width) {
			Values = values;
			Height = height;
			Width = width;
		}
	}

	// An array read with rows and columns swapped (TRANSPOSE).
	public partial class TransposedVariantArray : IVariantArray {
		readonly IVariantArray source;
		public TransposedVariantArray(IVariantArray source) { this.source = source; }
		public int Width { get { return source.Height; } }
		public int Height { get { return source.Width; } }
		public int Count { get { return source.Count; } }
		public VariantValue this[int index] { get { return GetValue(index / Width, index % Width); } }
		public VariantValue GetValue(int row, int column) { return source.GetValue(column, row); }
	}

	public enum ModelCellErrorType {
		Null,
		DivisionByZero,
		Value,
		Reference,
		Name,
		Number,
		NotAvailable,
		GettingData,
	}

	public partial interface ICellError {
		ModelCellErrorType Type { get; }
		string Name { get; }
		VariantValue Value { get; }
	}

	// One spreadsheet error (#DIV/0!, #VALUE!, ...).
	public class CellError : ICellError {
		readonly string name;
		readonly ModelCellErrorType type;
		public CellError(string name, ModelCellErrorType type) { this.name = name; this.type = type; }
		public string Name { get { return name; } }
		public ModelCellErrorType Type { get { return type; } }
		public VariantValue Value { get { return VariantValue.FromError(this); } }
		public override string ToString() { return name; }
	}

	public partial struct VariantValue {
		VariantValueType type;
		double numeric;
		string text;
		ICellError error;
		IVariantArray array;
		CellRangeBase range;

		public static readonly ICellError NullError = new CellError("#NULL!", ModelCellErrorType.Null);
		public static readonly ICellError DivisionByZeroError = new CellError("#DIV/0!", ModelCellErrorType.DivisionByZero);
		public static readonly ICellError InvalidValueError = new CellError("#VALUE!", ModelCellErrorType.Value);
		public static readonly ICellError ReferenceError = new CellError("#REF!", ModelCellErrorType.Reference);
		public static readonly ICellError NameError = new CellError("#NAME?", ModelCellErrorType.Name);
		public static readonly ICellError NumberError = new CellError("#NUM!", ModelCellErrorType.Number);
		public static readonly ICellError NotAvailableError = new CellError("#N/A", ModelCellErrorType.NotAvailable);
		public static readonly ICellError GettingDataError = new CellError("#GETTING_DATA", ModelCellErrorType.GettingData);

		public VariantValue(double value) : this() { type = VariantValueType.Numeric; numeric = value; }
		public VariantValue(object value) : this() { this = FromObject(value); }

		public static VariantValue FromError(ICellError error) { VariantValue v = new VariantValue(); v.type = VariantValueType.Error; v.error = error; return v; }
		static VariantValue FromObject(object value) {
			if (value == null) return Empty;
			if (value is VariantValue) return (VariantValue)value;
			if (value is string) return (string)value;
			if (value is bool) return (bool)value;
			if (value is ICellError) return FromError((ICellError)value);
			if (value is DateTime) return new VariantValue(((DateTime)value).ToOADate());
			if (value is IConvertible) return new VariantValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
			return Empty;
		}

		public static VariantValue Empty { get { VariantValue v = new VariantValue(); v.type = VariantValueType.Empty; return v; } }
		public static VariantValue Missing { get { VariantValue v = new VariantValue(); v.type = VariantValueType.Missing; return v; } }
		public static VariantValue ErrorNullIntersection { get { return FromError(NullError); } }
		public static VariantValue ErrorDivisionByZero { get { return FromError(DivisionByZeroError); } }
		public static VariantValue ErrorInvalidValueInFunction { get { return FromError(InvalidValueError); } }
		public static VariantValue ErrorReference { get { return FromError(ReferenceError); } }
		public static VariantValue ErrorName { get { return FromError(NameError); } }
		public static VariantValue ErrorNumber { get { return FromError(NumberError); } }
		public static VariantValue ErrorValueNotAvailable { get { return FromError(NotAvailableError); } }
		public static VariantValue ErrorGettingData { get { return FromError(GettingDataError); } }
		public static readonly string TrueConstant = "TRUE";
		public static readonly string FalseConstant = "FALSE";
		public static DateTime BaseDate { get { return new DateTime(1899, 12, 31); } }
		public static DateTime BaseDate1904 { get { return new DateTime(1904, 1, 1); } }

		public VariantValueType Type { get { return type; } }
		public bool IsNumeric { get { return type == VariantValueType.Numeric; } }
		public bool IsBoolean { get { return type == VariantValueType.Boolean; } }
		public bool IsInlineText { get { return type == VariantValueType.InlineText; } }
		public bool IsSharedString { get { return type == VariantValueType.SharedString; } }
		public bool IsText { get { return type == VariantValueType.InlineText || type == VariantValueType.SharedString; } }
		public bool IsError { get { return type == VariantValueType.Error; } }
		public bool IsArray { get { return type == VariantValueType.Array; } }
		public bool IsCellRange { get { return type == VariantValueType.CellRange; } }
		public bool IsEmpty { get { return type == VariantValueType.Empty || type == VariantValueType.None; } }
		public bool IsMissing { get { return type == VariantValueType.Missing; } }
		public double NumericValue { get { return numeric; } set { type = VariantValueType.Numeric; numeric = value; } }
		public bool BooleanValue { get { return numeric != 0; } set { type = VariantValueType.Boolean; numeric = value ? 1 : 0; } }
		public string InlineTextValue { get { return text; } set { type = VariantValueType.InlineText; text = value; } }
		public ICellError ErrorValue { get { return error; } set { type = VariantValueType.Error; error = value; } }
		public IVariantArray ArrayValue { get { return array; } set { type = VariantValueType.Array; array = value; } }
		public CellRangeBase CellRangeValue { get { return range; } set { type = VariantValueType.CellRange; range = value; } }

		public static VariantValue FromArray(IVariantArray value) { VariantValue v = new VariantValue(); v.ArrayValue = value; return v; }
		public static VariantValue Create(CellRangeBase value) { VariantValue v = new VariantValue(); v.CellRangeValue = value; return v; }

		public static implicit operator VariantValue(double value) { return new VariantValue(value); }
		public static implicit operator VariantValue(int value) { return new VariantValue((double)value); }
		public static implicit operator VariantValue(bool value) { VariantValue v = new VariantValue(); v.BooleanValue = value; return v; }
		public static implicit operator VariantValue(string value) { VariantValue v = new VariantValue(); v.InlineTextValue = value; return v; }

		public string GetTextValue(SharedStringTable stringTable) { return text; }

		public static bool operator ==(VariantValue left, VariantValue right) { return left.Equals(right); }
		public static bool operator !=(VariantValue left, VariantValue right) { return !left.Equals(right); }
		public override bool Equals(object obj) {
			if (!(obj is VariantValue)) return false;
			VariantValue other = (VariantValue)obj;
			return type == other.type && numeric == other.numeric && text == other.text && error == other.error && array == other.array && range == other.range;
		}
		public override int GetHashCode() { return type.GetHashCode() ^ numeric.GetHashCode() ^ (text != null ? text.GetHashCode() : 0); }

		// Text that a number converts to: up to 15 significant digits, as the spreadsheet shows it.
		static string NumberToText(double value, CultureInfo culture) {
			return value.ToString("G15", culture ?? CultureInfo.InvariantCulture);
		}

		public VariantValue ToNumeric(WorkbookDataContext context) {
			switch (type) {
				case VariantValueType.Numeric: return this;
				case VariantValueType.Boolean: return new VariantValue(numeric);
				case VariantValueType.Empty:
				case VariantValueType.None:
				case VariantValueType.Missing: return new VariantValue(0.0);
				case VariantValueType.Error: return this;
				case VariantValueType.InlineText:
				case VariantValueType.SharedString: return ConvertStringToDoubleCore(text, context, true);
				case VariantValueType.Array: return array != null && array.Count > 0 ? array[0].ToNumeric(context) : ErrorInvalidValueInFunction;
				default: return ErrorInvalidValueInFunction;
			}
		}
		public VariantValue ToNumeric(WorkbookDataContext context, bool allowDateTime) { return ToNumeric(context); }

		// A text converts to a number when it reads as one in the context's culture, or as a date or time.
		public static VariantValue ConvertStringToDoubleCore(string value, WorkbookDataContext context, bool allowDateTime) {
			CultureInfo culture = context != null ? context.Culture : CultureInfo.InvariantCulture;
			string s = (value ?? string.Empty).Trim();
			if (s.Length == 0)
				return ErrorInvalidValueInFunction;
			double result;
			bool percent = s.EndsWith("%");
			if (percent)
				s = s.Substring(0, s.Length - 1);
			if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, culture, out result))
				return new VariantValue(percent ? result / 100 : result);
			DateTime date;
			if (allowDateTime && context != null && DateTime.TryParse(s, culture, DateTimeStyles.None, out date))
				return new VariantValue(WorkbookDataContext.ToDateTimeSerialDouble(date, context.DateSystem));
			return ErrorInvalidValueInFunction;
		}

		public VariantValue ToBoolean(WorkbookDataContext context) {
			switch (type) {
				case VariantValueType.Boolean: return this;
				case VariantValueType.Numeric: return numeric != 0;
				case VariantValueType.Empty:
				case VariantValueType.None:
				case VariantValueType.Missing: return false;
				case VariantValueType.Error: return this;
				case VariantValueType.InlineText:
				case VariantValueType.SharedString:
					if (string.Equals(text, TrueConstant, StringComparison.OrdinalIgnoreCase)) return true;
					if (string.Equals(text, FalseConstant, StringComparison.OrdinalIgnoreCase)) return false;
					return ErrorInvalidValueInFunction;
				case VariantValueType.Array: return array != null && array.Count > 0 ? array[0].ToBoolean(context) : ErrorInvalidValueInFunction;
				default: return ErrorInvalidValueInFunction;
			}
		}

		public VariantValue ToText(WorkbookDataContext context) {
			switch (type) {
				case VariantValueType.InlineText:
				case VariantValueType.SharedString: return text ?? string.Empty;
				case VariantValueType.Numeric: return NumberToText(numeric, context != null ? context.Culture : null);
				case VariantValueType.Boolean: return numeric != 0 ? TrueConstant : FalseConstant;
				case VariantValueType.Empty:
				case VariantValueType.None:
				case VariantValueType.Missing: return string.Empty;
				case VariantValueType.Error: return this;
				case VariantValueType.Array: return array != null && array.Count > 0 ? array[0].ToText(context) : ErrorInvalidValueInFunction;
				default: return ErrorInvalidValueInFunction;
			}
		}

		public DateTime ToDateTime(WorkbookDataContext context) { return context.FromDateTimeSerial(ToNumeric(context).NumericValue); }
		public void SetDateTime(DateTime value, WorkbookDataContext context) { NumericValue = WorkbookDataContext.ToDateTimeSerialDouble(value, context.DateSystem); }

		public override string ToString() {
			switch (type) {
				case VariantValueType.Numeric: return NumberToText(numeric, CultureInfo.InvariantCulture);
				case VariantValueType.Boolean: return numeric != 0 ? TrueConstant : FalseConstant;
				case VariantValueType.InlineText:
				case VariantValueType.SharedString: return text;
				case VariantValueType.Error: return error != null ? error.Name : string.Empty;
				default: return string.Empty;
			}
		}
	}
}
