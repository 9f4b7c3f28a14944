/*
 * Wraps a parsed number format so that cell values can be classified, formatted to text, rounded
 * and turned back into a format string. Equality and hashing are delegated to the inner format, so
 * wrappers around equal formats compare equal. Format checks numeric values for infinity, NaN and
 * hidden zeros before the inner format writes into a NumberFormatResult, which collects the text
 * and a ContainsWideChars flag. IncreaseDecimal and DecreaseDecimal parse a format string, turn
 * culture-dependent formats into plain ones, edit the parsed format and render it back with the
 * invariant culture. NumberFormatCollection fills a workbook's list with the built-in formats at
 * fixed positions and records how many there are.
 */
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
namespace DevExpress.XtraSpreadsheet.Model {
	public class NumberFormat : ICloneable<NumberFormat>, ISupportsCopyFrom<NumberFormat>, ISupportsSizeOf {
		INumberFormat format;
		internal NumberFormat(INumberFormat format) {
			this.format = format;
		}
		protected internal INumberFormat InnerFormat { get { return format; } set { format = value; } }
		public NumberFormatType Type { get { return format.Type; } }
		public bool IsGeneral { get { return Type == NumberFormatType.General; } }
		public bool IsDateTime { get { return Type == NumberFormatType.DateTime; } }
		public bool IsNumeric { get { return Type == NumberFormatType.Numeric; } }
		public bool IsText { get { return Type == NumberFormatType.Text; } }
		/// <summary>
		/// This is a reference check against the inner format of the shared Generic instance, so a
		/// format whose inner object is a different instance reports false even when Equals would
		/// return true.
		/// </summary>
		public bool IsGeneric { get { return format == Generic.format; } }
		protected internal bool IsTime { get { return format.IsTimeFormat; } }
		internal NumberFormatDesignator GetDesignators(WorkbookDataContext context) {
			return format.GetDesignators(context);
		}
		public NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
			return format.GetType(value, context);
		}
		/// <summary>
		/// The culture is pushed and popped around the call so the string comes out in invariant
		/// form; the finally keeps the context's culture stack balanced if appending throws.
		/// </summary>
		public string GetFormatString(WorkbookDataContext context) {
			context.PushCulture(CultureInfo.InvariantCulture);
			try {
				return GetFormatStringLocal(context);
			}
			finally {
				context.PopCulture();
			}
		}
		/// <summary>
		/// The localizer is pointed at the context's current culture first, so GetFormatString gets
		/// invariant text while direct callers get text in whatever culture is current.
		/// </summary>
		public string GetFormatStringLocal(WorkbookDataContext context) {
			context.NumberFormatLocalizer.SetCulture(context.Culture, context);
			StringBuilder builder = new StringBuilder();
			format.AppendFormat(builder, context);
			return builder.ToString();
		}
		/// <summary>
		/// Each overload builds a NumberFormatContext from its options, and all of them end in
		/// Format(VariantValue, NumberFormatContext).
		/// </summary>
		public NumberFormatResult Format(VariantValue value, WorkbookDataContext context) {
			return Format(value, context, NumberFormatParameters.Empty);
		}
		public NumberFormatResult Format(VariantValue value, WorkbookDataContext context, NumberFormatParameters parameters) {
			NumberFormatContext formatContext = new NumberFormatContext(context, parameters);
			return Format(value, formatContext);
		}
		public NumberFormatResult Format(VariantValue value, WorkbookDataContext context, NumberFormatParameters parameters, bool showZeroValues, bool inplaceEditorMode) {
			NumberFormatContext formatContext = new NumberFormatContext(context, parameters, showZeroValues, inplaceEditorMode);
			return Format(value, formatContext);
		}
		public NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
			if (value.IsNumeric) {
				// Infinity and NaN never reach the inner format; they yield an error result
				// carrying the not-enough-space text.
				if (Double.IsInfinity(value.NumericValue) || Double.IsNaN(value.NumericValue))
					return new NumberFormatResult(true, SimpleNumberFormat.CalculateNotEnoughSpaceText(context));
				// When zeros are hidden and the cell is not being edited in place, a zero gives an
				// empty result unless there is a third simple format that is not Text. For
				// example, a format with two simple formats returns empty here, while one whose
				// third is numeric falls through to the inner format.
				if (!context.ShowZeroValues && !context.InplaceEditorMode && value.NumericValue == 0.0) {
					if (format.SimpleFormatCount < 3 || format[2].Type == NumberFormatType.Text)
						return new NumberFormatResult();
				}
			}
			// The localizer is reset to this context's culture on every call, because other
			// methods here also change its culture.
			context.DataContext.NumberFormatLocalizer.SetCulture(context.Culture, context);
			return format.Format(value, context);
		}
		public VariantValue Round(VariantValue value, WorkbookDataContext context) {
			return format.Round(value, context);
		}
		/// <summary>
		/// Null or empty input starts from a fresh numeric format of digit zero, decimal separator,
		/// digit zero, giving a one-decimal pattern such as 0.0. Any other input is parsed, has a
		/// decimal added in place and is written back in invariant form.
		/// </summary>
		public static string IncreaseDecimal(string formatString, WorkbookDataContext context) {
			if (String.IsNullOrEmpty(formatString)) {
				NumericNumberFormatSimple format = new NumericNumberFormatSimple(new INumberFormatElement[] { }, null, 0, 1, 1, 0, 1, false, false);
				format.Add(NumberFormatDigitZero.Instance);
				format.Add(NumberFormatDecimalSeparator.Instance);
				format.Add(NumberFormatDigitZero.Instance);
				NumberFormat numberFormat = new NumberFormat(format);
				return numberFormat.GetFormatString(context);
			}
			else {
				NumberFormat numberFormat = GetNonVolatileFormat(formatString, context);
				numberFormat.format.IncreaseDecimal();
				return numberFormat.GetFormatString(context);
			}
		}
		/// <summary>
		/// Unlike IncreaseDecimal there is no empty-string branch here, so the string goes straight
		/// to parsing.
		/// </summary>
		public static string DecreaseDecimal(string formatString, WorkbookDataContext context) {
			NumberFormat numberFormat = GetNonVolatileFormat(formatString, context);
			numberFormat.format.DecreaseDecimal();
			return numberFormat.GetFormatString(context);
		}
		/// <summary>
		/// A culture-dependent format is rendered in the context's current culture and parsed again
		/// from that local text, so the result is an ordinary format whose decimals can be edited.
		/// SuppressSameNumberFormatChecks is raised only for that reparse, and the finally clears
		/// it even if parsing throws. Other formats are returned exactly as parsed.
		/// </summary>
		static NumberFormat GetNonVolatileFormat(string formatString, WorkbookDataContext context) {
			NumberFormat result = context.ParseNumberFormat(formatString);
			if (result.format is CultureDependentNumericNumberFormat) {
				string formatStringLocal = result.GetFormatStringLocal(context);
				context.SuppressSameNumberFormatChecks = true;
				try {
					result = context.ParseNumberFormatLocal(formatStringLocal);
				}
				finally {
					context.SuppressSameNumberFormatChecks = false;
				}
			}
			return result;
		}
		/// <summary>
		/// Shared instance that the collection uses as its default item and as filler for unused
		/// built-in positions.
		/// </summary>
		public static NumberFormat Generic = new NumberFormat(GenericNumberFormat.Instance);
		public bool HasColorForPositiveOrNegative() {
			return format.HasColorForPositiveOrNegative();
		}
		public bool EnclosedInParenthesesForPositive() {
			return format.EnclosedInParenthesesForPositive();
		}
		/// <summary>
		/// The hash comes from the inner format, matching Equals and ==, so wrappers with equal
		/// inner formats hash alike.
		/// </summary>
		public override int GetHashCode() {
			return format.GetHashCode();
		}
		public override bool Equals(object obj) {
			NumberFormat other = obj as NumberFormat;
			if (other == null)
				return false;
			return format.Equals(other.format);
		}
		/// <summary>
		/// The reference check makes two nulls equal; if only one side is null the result is false
		/// before the inner formats are compared.
		/// </summary>
		public static bool operator ==(NumberFormat left, NumberFormat right) {
			if (ReferenceEquals(left, right))
				return true;
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
				return false;
			return left.format.Equals(right.format);
		}
		public static bool operator !=(NumberFormat left, NumberFormat right) {
			return !(left == right);
		}
		/// <summary>
		/// Both CopyFrom and Clone take a clone of the source's inner format instead of its
		/// reference, so an in-place edit such as IncreaseDecimal on one wrapper does not reach the
		/// other through a shared reference.
		/// </summary>
		public void CopyFrom(NumberFormat value) {
			format = value.format.Clone();
		}
		public NumberFormat Clone() {
			return new NumberFormat(format.Clone());
		}
		int ISupportsSizeOf.SizeOf() {
			return ObjectSizeHelper.CalculateApproxObjectSize32(this, true);
		}
		/// <summary>
		/// Returns true for 5–8, 23–26, 41–44, 63–66 and every index from 164 up. For example, 7
		/// and 200 give true, while 9 and 163 give false.
		/// </summary>
		internal static bool IsVolatile(int index) {
			return
					((index >= 5) && (index <= 8)) ||
					((index >= 23) && (index <= 26)) ||
					((index >= 41) && (index <= 44)) ||
					((index >= 63) && (index <= 66)) ||
					(index >= 164);
		}
	}
	/// <summary>
	/// DefaultItemCount is the number of built-in entries appended by InitItems; formats appended
	/// later get indexes at or above it.
	/// </summary>
	public class NumberFormatCollection : UniqueItemsCache<NumberFormat> {
		public const int DefaultItemIndex = 0;
		int defaultItemCount;
		public NumberFormatCollection(IDocumentModelUnitConverter unitConverter, IDocumentModel documentModel)
			: base(unitConverter, documentModel) {
		}
		public int DefaultItemCount { get { return defaultItemCount; } }
		internal int Append(NumberFormat item) {
			return AppendItem(item);
		}
		protected override NumberFormat CreateDefaultItem(IDocumentModelUnitConverter unitConverter) {
			return NumberFormat.Generic;
		}
		/// <summary>
		/// The order of the calls below matters, because each entry's position is its built-in
		/// index. After positions 0 to 22, the first loop appends 14 Generic entries for 23 to 36,
		/// so the CultureDependentNumericNumberFormat37 entry lands at 37.
		/// </summary>
		protected override void InitItems(IDocumentModelUnitConverter unitConverter) {
			WorkbookDataContext context = ((DocumentModel)workbook).DataContext;
			CultureDependentSystemLongDateNumberFormat.Initialize(context.NumberFormatLocalizer);
			CultureDependentSystemLongTimeNumberFormat.Initialize(context.NumberFormatLocalizer);
			AppendItem(NumberFormat.Generic);
			AppendItem(context.ParseNumberFormat("0"));
			AppendItem(context.ParseNumberFormat("0.00"));
			AppendItem(context.ParseNumberFormat("#,##0"));
			AppendItem(context.ParseNumberFormat("#,##0.00"));
			// Positions 5 to 8 here, and 37 to 44 below, are built from the context's culture
			// instead of being parsed from fixed strings.
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat5.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat6.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat7.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat8.Initialize(context)));
			AppendItem(context.ParseNumberFormat("0%"));
			AppendItem(context.ParseNumberFormat("0.00%"));
			AppendItem(context.ParseNumberFormat("0.00E+00"));
			AppendItem(context.ParseNumberFormat("# ?/?"));
			AppendItem(context.ParseNumberFormat("# ??/??"));
			AppendItem(new NumberFormat(ShortDateNumberFormat.Initialize(context.NumberFormatLocalizer)));
			AppendItem(new NumberFormat(DayMonthYearNumberFormat.Instance));
			AppendItem(new NumberFormat(DayMonthNumberFormat.Instance));
			AppendItem(new NumberFormat(MonthYearNumberFormat.Instance));
			AppendItem(new NumberFormat(ShortTimeAmPmNumberFormat.Instance));
			AppendItem(new NumberFormat(LongTimeAmPmNumberFormat.Instance));
			AppendItem(new NumberFormat(ShortTimeNumberFormat.Instance));
			AppendItem(new NumberFormat(LongTimeNumberFormat.Instance));
			AppendItem(new NumberFormat(FullDateTimeNumberFormat.Instance));
			const int unusedFormatBegin = 23;
			const int unusedFormatEnd = 36;
			for (int i = unusedFormatBegin; i <= unusedFormatEnd; i++) {
				AppendItem(NumberFormat.Generic);
			}
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat37.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat38.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat39.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat40.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat41.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat42.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat43.Initialize(context)));
			AppendItem(new NumberFormat(CultureDependentNumericNumberFormat44.Initialize(context)));
			AppendItem(context.ParseNumberFormat("mm:ss"));
			AppendItem(context.ParseNumberFormat("[h]:mm:ss"));
			AppendItem(context.ParseNumberFormat("mm:ss.0"));
			AppendItem(context.ParseNumberFormat("##0.0E+0"));
			AppendItem(context.ParseNumberFormat("@"));
			const int unusedSecondFormatBegin = 50;
			const int unusedSecondFormatEnd = 81;
			for (int i = unusedSecondFormatBegin; i <= unusedSecondFormatEnd; i++) {
				AppendItem(NumberFormat.Generic);
			}
			// Unlike the two loops above, this one has an exclusive end and appends 82 entries for
			// 82 to 163. That makes Count 164 when defaultItemCount is taken, the index where
			// IsVolatile's open range starts.
			const int unusedCustomFormatBegin = 82;
			const int unusedCustomFormatEnd = 164;
			for (int i = unusedCustomFormatBegin; i < unusedCustomFormatEnd; i++) {
				AppendItem(NumberFormat.Generic);
			}
			defaultItemCount = Count;
		}
	}
	/// <summary>
	/// Empty has a null Measurer and an AvailableSpaceWidth of 0; it is the only instance built by
	/// the private constructor.
	/// </summary>
	public class NumberFormatParameters {
		public static NumberFormatParameters Empty { get { return empty; } }
		static readonly NumberFormatParameters empty = new NumberFormatParameters();
		NumberFormatParameters() {
		}
		public NumberFormatParameters(INumberFormatStringMeasurer measurer) {
			Measurer = measurer;
		}
		public NumberFormatParameters(INumberFormatStringMeasurer measurer, int availableSpaceWidth)
			: this(measurer) {
			AvailableSpaceWidth = availableSpaceWidth;
		}
		public INumberFormatStringMeasurer Measurer { get; private set; }
		public int AvailableSpaceWidth { get; private set; }
	}
	/// <summary>
	/// ContainsWideChars becomes true through the string constructor or any AppendText overload,
	/// and it is carried over when another result is inserted or appended. Plain Append calls and
	/// Insert(char) leave it unchanged.
	/// </summary>
	public class NumberFormatResult {
		bool containsWideChars = false;
		readonly StringBuilder builder = new StringBuilder();
		public NumberFormatResult() {
		}
		public NumberFormatResult(bool isError) {
			IsError = isError;
		}
		public NumberFormatResult(string text) {
			builder.Append(text);
			containsWideChars = true;
		}
		public NumberFormatResult(bool isError, string spaceText) {
			IsError = true;
			builder.Append(spaceText);
		}
		public Color Color { get; set; }
		public bool IsError { get; set; }
		public bool ContainsWideChars { get { return containsWideChars; } }
		public string Text { get { return builder.ToString(); } }
		/// <summary>
		/// The other result's text is put in front of this one's. Both merge methods OR in its
		/// flag, so once any part sets it the flag stays set; the other result's Color and IsError
		/// are not taken over.
		/// </summary>
		public void Insert(NumberFormatResult tempResult) {
			builder.Insert(0, tempResult.Text);
			containsWideChars |= tempResult.ContainsWideChars;
		}
		public void Append(NumberFormatResult tempResult) {
			builder.Append(tempResult.Text);
			containsWideChars |= tempResult.ContainsWideChars;
		}
		public void Insert(char c) {
			builder.Insert(0, c);
		}
		public void Append(int number) {
			builder.Append(number);
		}
		public void Append(string text) {
			builder.Append(text);
		}
		public void Append(char[] text) {
			builder.Append(text);
		}
		public void Append(char[] text, int startIndex, int count) {
			builder.Append(text, startIndex, count);
		}
		public void Append(char c, int count) {
			builder.Append(c, count);
		}
		public void Append(char c) {
			builder.Append(c);
		}
		public void AppendText(string text) {
			builder.Append(text);
			containsWideChars = true;
		}
		/// <summary>
		/// Appends only the first count characters of text.
		/// </summary>
		public void AppendText(string text, int count) {
			builder.Append(text, 0, count);
			containsWideChars = true;
		}
		public void AppendText(char c) {
			builder.Append(c);
			containsWideChars = true;
		}
		/// <summary>
		/// Empties the text but keeps ContainsWideChars, Color and IsError as they were.
		/// </summary>
		public void Clear() {
			builder.Clear();
		}
	}
}
