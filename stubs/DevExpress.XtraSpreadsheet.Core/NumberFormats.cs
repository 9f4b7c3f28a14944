// Stand-in for the spreadsheet engine's number-format core (DevExpress.XtraSpreadsheet, not shipped and can't be had):
// the format context DevExpress.XtraSpreadsheet's NumberFormatting classes write through, the culture localization they read,
// the date/time and separator elements DevExpress.XtraSpreadsheet names but does not hold, and a small format-code parser
// (WorkbookDataContext.ParseNumberFormat) that builds DevExpress.XtraSpreadsheet's own format classes from a code such as
// "0.00", "#,##0.00" or "d-mmm-yyyy". Written from DevExpress.XtraSpreadsheet's callers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using DevExpress.XtraSpreadsheet.Model.NumberFormatting;

namespace DevExpress.XtraSpreadsheet.Model {
	[Flags]
	public enum NumberFormatDesignator {
		Default = 0,
		At = 0x1,
		Percent = 0x2,
		GroupSeparator = 0x4,
		DecimalSeparator = 0x8,
		DigitSpace = 0x10,
		DigitEmpty = 0x20,
		DigitZero = 0x40,
		Bracket = 0x80,
		Backslash = 0x100,
		Quote = 0x200,
		Asterisk = 0x400,
		Underline = 0x800,
		General = 0x1000,
		DateSeparator = 0x2000,
		TimeSeparator = 0x4000,
		FractionOrDateSeparator = 0x8000,
		AmPmChinese = 0x10000,
		EndOfPart = 0x20000,
		InvariantYear = 0x40000,
		Exponent = 0x80000,
		ThaiYear = 0x100000,
		AmPm = 0x200000,
		Year = 0x400000,
		Month = 0x800000,
		Minute = 0x1000000,
		Day = 0x2000000,
		Second = 0x4000000,
		JapaneseEra = 0x8000000,
		DayOfWeek = 0x10000000,
		Hour = 0x20000000,
		DateMask = AmPm | AmPmChinese | Year | InvariantYear | ThaiYear | Month | Minute | Day | Second | JapaneseEra | DayOfWeek | Hour,
	}

	// One localized designator letter of a culture (d for day, m for month or minute, ...).
	public partial class Designator {
		public Designator(char key, NumberFormatDesignator value) { Key = key; Value = value; }
		public char Key { get; private set; }
		public NumberFormatDesignator Value { get; private set; }
	}
	public partial class Designators {
		public Designators(string generalDesignator, Designator[] values) { GeneralDesignator = generalDesignator; Values = values; }
		public string GeneralDesignator { get; private set; }
		public Designator[] Values { get; private set; }
	}

	public static partial class CultureInfoExtensions {
		public static int GetLCID(this CultureInfo culture) { return culture.LCID; }
		public static CultureInfo CreateSpecificCulture(string name) { return CultureInfo.CreateSpecificCulture(name); }
		public static string GetDateSeparator(this CultureInfo culture) { return culture.DateTimeFormat.DateSeparator; }
		public static string GetTimeSeparator(this CultureInfo culture) { return culture.DateTimeFormat.TimeSeparator; }
	}

	// What every number format offers DevExpress.XtraSpreadsheet's callers: its kind, its sections, formatting and rounding of a value.
	public partial interface INumberFormat : DevExpress.Office.ICloneable<INumberFormat> {
		NumberFormatType Type { get; }
		bool IsTimeFormat { get; }
		int SimpleFormatCount { get; }
		SimpleNumberFormat this[int index] { get; }
		NumberFormatType GetType(VariantValue value, WorkbookDataContext context);
		NumberFormatDesignator GetDesignators(WorkbookDataContext context);
		void AppendFormat(StringBuilder builder, WorkbookDataContext context);
		NumberFormatResult Format(VariantValue value, NumberFormatContext context);
		VariantValue Round(VariantValue value, WorkbookDataContext context);
		void IncreaseDecimal();
		void DecreaseDecimal();
		bool HasColorForPositiveOrNegative();
		bool EnclosedInParenthesesForPositive();
	}

	// The designator letters and system formats of one culture, as DevExpress.XtraSpreadsheet's NumberFormatLocalizer builds them.
	public partial class NumberFormatLocalization {
		public NumberFormatLocalization(CultureInfo culture, CultureInfo specificCulture, string generalDesignator, Dictionary<char, NumberFormatDesignator> designators, Dictionary<NumberFormatDesignator, char> chars) {
			Culture = culture;
			SpecificCulture = specificCulture;
			GeneralDesignator = generalDesignator;
			Designators = designators;
			Chars = chars;
		}
		public CultureInfo Culture { get; private set; }
		public CultureInfo SpecificCulture { get; private set; }
		public string GeneralDesignator { get; private set; }
		public Dictionary<char, NumberFormatDesignator> Designators { get; private set; }
		public Dictionary<NumberFormatDesignator, char> Chars { get; private set; }
		public NumberFormat ShortDate { get; set; }
		public NumberFormat LongDate { get; set; }
		public NumberFormat LongTime { get; set; }
	}

	// What a format writes with: the data context (culture, date system) plus the display parameters.
	public partial class NumberFormatContext : WorkbookDataContext {
		readonly WorkbookDataContext dataContext;
		public NumberFormatContext(WorkbookDataContext dataContext, NumberFormatParameters parameters) : this(dataContext, parameters, true, false) { }
		public NumberFormatContext(WorkbookDataContext dataContext, NumberFormatParameters parameters, bool showZeroValues, bool inplaceEditorMode)
			: base(dataContext.Culture, dataContext.DateSystem) {
			this.dataContext = dataContext;
			StringTable = dataContext.StringTable;
			Measurer = parameters != null ? parameters.Measurer : null;
			AvailableSpaceWidth = parameters != null && parameters.Measurer != null ? parameters.AvailableSpaceWidth : int.MaxValue;
			ShowZeroValues = showZeroValues;
			InplaceEditorMode = inplaceEditorMode;
		}
		public WorkbookDataContext DataContext { get { return dataContext; } }
		public INumberFormatStringMeasurer Measurer { get; private set; }
		public int AvailableSpaceWidth { get; set; }
		public bool ShowZeroValues { get; set; }
		public bool InplaceEditorMode { get; set; }
		public NumberFormatDisplayLocaleId Locale { get; private set; }
		public override NumberFormatLocalizer NumberFormatLocalizer { get { return dataContext.NumberFormatLocalizer; } }
		public char DigitToChar(int digit) { return (char)('0' + digit); }
		public void SetLocale(NumberFormatDisplayLocaleId locale) { Locale = locale; }
	}

	public partial class WorkbookDataContext {
		NumberFormatLocalizer numberFormatLocalizer;
		// DevExpress.XtraSpreadsheet's localizer, set up for the context's culture on first use.
		public virtual NumberFormatLocalizer NumberFormatLocalizer {
			get {
				if (numberFormatLocalizer == null) {
					numberFormatLocalizer = new NumberFormatLocalizer();
					numberFormatLocalizer.Initialize(this);
				}
				numberFormatLocalizer.SetCulture(Culture, this);
				return numberFormatLocalizer;
			}
		}

		public NumberFormat ParseNumberFormatLocal(string formatCode) { return ParseNumberFormat(formatCode); }

		// Builds DevExpress.XtraSpreadsheet's format classes from a one-section format code: General, a numeric code
		// (0 # ? . , % and literals) or a date/time code (d m y h s AM/PM and separators).
		public NumberFormat ParseNumberFormat(string formatCode) {
			if (string.IsNullOrEmpty(formatCode) || string.Equals(formatCode, "General", StringComparison.OrdinalIgnoreCase))
				return NumberFormat.Generic;
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			bool isDate = false;
			for (int i = 0; i < formatCode.Length; i++) {
				char c = char.ToLowerInvariant(formatCode[i]);
				if (formatCode[i] == '"') {
					i = formatCode.IndexOf('"', i + 1);
					if (i < 0) break;
				}
				else if (formatCode[i] == '\\')
					i++;
				else if (c == 'd' || c == 'y' || c == 'h' || c == 's' || c == 'm')
					isDate = true;
			}
			return isDate ? ParseDateTime(formatCode) : ParseNumeric(formatCode);
		}
		/// <summary>
		/// Spreadsheet format codes allow up to four sections split by semicolons, bracketed colors
		/// and conditions, exponents such as E+00, and commas after the last digit that divide the
		/// value by 1000. This stub reads only one section. A semicolon, a bracket or an E is kept
		/// as literal text, and any comma only turns grouping on.
		/// </summary>
		NumberFormat ParseNumeric(string code) {
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			int percentCount = 0, integerCount = 0, decimalCount = 0, decimalSeparatorIndex = -1;
			bool grouping = false;
			for (int i = 0; i < code.Length; i++) {
				char c = code[i];
				switch (c) {
					case '0': elements.Add(NumberFormatDigitZero.Instance); break;
					case '#': elements.Add(NumberFormatDigitEmpty.Instance); break;
					case '?': elements.Add(NumberFormatDigitSpace.Instance); break;
					case '.':
						if (decimalSeparatorIndex < 0) { decimalSeparatorIndex = elements.Count; elements.Add(NumberFormatDecimalSeparator.Instance); }
						break;
					case ',': grouping = true; break;
					case '%': percentCount++; elements.Add(NumberFormatPercent.Instance); break;
					case '"': {
						int end = code.IndexOf('"', i + 1);
						if (end < 0) end = code.Length;
						elements.Add(new NumberFormatQuotedText(code.Substring(i + 1, end - i - 1)));
						i = end;
						break;
					}
					case '\\':
						if (i + 1 < code.Length) elements.Add(new NumberFormatBackslashedText(code[++i]));
						break;
					default: elements.Add(new NumberFormatBackslashedText(c)); break;
				}
				if (c == '0' || c == '#' || c == '?') {
					if (decimalSeparatorIndex < 0) integerCount++; else decimalCount++;
				}
			}
			return new NumberFormat(new NumericNumberFormatSimple(elements, null, percentCount, integerCount, decimalCount, 0, decimalSeparatorIndex, grouping, false));
		}
		/// <summary>
		/// Spreadsheet format codes show elapsed time for bracketed parts such as [h] or [mm], and
		/// A/P as a one-letter AM/PM marker. In this stub, brackets are written as literal
		/// characters, every part is built with elapsed false, and only the full AM/PM text
		/// switches hours to twelve-hour form.
		/// </summary>
		NumberFormat ParseDateTime(string code) {
			List<INumberFormatElement> elements = new List<INumberFormatElement>();
			bool hasAmPm = code.IndexOf("AM/PM", StringComparison.OrdinalIgnoreCase) >= 0;
			NumberFormatTimeBase lastTimePart = null;
			for (int i = 0; i < code.Length; i++) {
				char c = char.ToLowerInvariant(code[i]);
				if (string.Compare(code, i, "AM/PM", 0, 5, StringComparison.OrdinalIgnoreCase) == 0) {
					elements.Add(new NumberFormatTimeBase(NumberFormatDesignator.AmPm, 5, false, false));
					i += 4;
					continue;
				}
				if (c == 'd' || c == 'm' || c == 'y' || c == 'h' || c == 's') {
					int count = 1;
					while (i + count < code.Length && char.ToLowerInvariant(code[i + count]) == c)
						count++;
					NumberFormatDesignator designator = c == 'd' ? NumberFormatDesignator.Day : c == 'y' ? NumberFormatDesignator.Year : c == 'h' ? NumberFormatDesignator.Hour : c == 's' ? NumberFormatDesignator.Second : NumberFormatDesignator.Month;
					// m right after an hour or right before seconds is minutes.
					if (c == 'm' && count <= 2 && (lastTimePart != null && lastTimePart.Part == NumberFormatDesignator.Hour || NextPartIsSeconds(code, i + count)))
						designator = NumberFormatDesignator.Minute;
					NumberFormatTimeBase part = new NumberFormatTimeBase(designator, count, false, hasAmPm);
					elements.Add(part);
					lastTimePart = part;
					i += count - 1;
					continue;
				}
				if (c == '/') elements.Add(NumberFormatDateSeparator.Instance);
				else if (c == ':') elements.Add(NumberFormatTimeSeparator.Instance);
				else if (c == '"') {
					int end = code.IndexOf('"', i + 1);
					if (end < 0) end = code.Length;
					elements.Add(new NumberFormatQuotedText(code.Substring(i + 1, end - i - 1)));
					i = end;
				}
				else if (c == '\\') { if (i + 1 < code.Length) elements.Add(new NumberFormatBackslashedText(code[++i])); }
				else elements.Add(new NumberFormatBackslashedText(code[i]));
			}
			return new NumberFormat(new DateTimeNumberFormat(elements, false, null));
		}
		static bool NextPartIsSeconds(string code, int start) {
			for (int i = start; i < code.Length; i++) {
				char c = char.ToLowerInvariant(code[i]);
				if (c == 's') return true;
				if (char.IsLetter(c)) return false;
			}
			return false;
		}
	}

	// A date or time part of a format (d, mmm, yyyy, h, mm, ss, AM/PM): writes that part of the serial's date.
	public partial class NumberFormatTimeBase : NumberFormatElementBase {
		readonly NumberFormatDesignator part;
		readonly int count;
		readonly bool elapsed;
		readonly bool twelveHours;
		public NumberFormatTimeBase(NumberFormatDesignator part, int count, bool elapsed, bool twelveHours) {
			this.part = part;
			this.count = count;
			this.elapsed = elapsed;
			this.twelveHours = twelveHours;
		}
		public NumberFormatDesignator Part { get { return part; } }
		public bool Elapsed { get { return elapsed; } }
		public override NumberFormatDesignator Designator { get { return part; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			if (part == NumberFormatDesignator.AmPm) { builder.Append("AM/PM"); return; }
			char letter = part == NumberFormatDesignator.Day ? 'd' : part == NumberFormatDesignator.Year ? 'y' : part == NumberFormatDesignator.Hour ? 'h' : part == NumberFormatDesignator.Second ? 's' : 'm';
			builder.Append(letter, count);
		}
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			DateTime date = context.FromDateTimeSerial(value.NumericValue);
			DateTimeFormatInfo info = context.Culture.DateTimeFormat;
			switch (part) {
				case NumberFormatDesignator.Day:
					if (count <= 2) result.Append(date.Day.ToString(count == 2 ? "00" : "0", CultureInfo.InvariantCulture));
					else result.Append(count == 3 ? info.GetAbbreviatedDayName(date.DayOfWeek) : info.GetDayName(date.DayOfWeek));
					break;
				case NumberFormatDesignator.Month:
					if (count <= 2) result.Append(date.Month.ToString(count == 2 ? "00" : "0", CultureInfo.InvariantCulture));
					else if (count == 3) result.Append(info.GetAbbreviatedMonthName(date.Month));
					else if (count == 4) result.Append(info.GetMonthName(date.Month));
					else result.Append(info.GetMonthName(date.Month).Substring(0, 1));
					break;
				case NumberFormatDesignator.Year:
					result.Append(count <= 2 ? (date.Year % 100).ToString("00", CultureInfo.InvariantCulture) : date.Year.ToString("0000", CultureInfo.InvariantCulture));
					break;
				case NumberFormatDesignator.Hour: {
					int hour = date.Hour;
					if (twelveHours) { hour %= 12; if (hour == 0) hour = 12; }
					result.Append(hour.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
					break;
				}
				case NumberFormatDesignator.Minute:
					result.Append(date.Minute.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
					break;
				case NumberFormatDesignator.Second:
					result.Append(date.Second.ToString(count >= 2 ? "00" : "0", CultureInfo.InvariantCulture));
					break;
				case NumberFormatDesignator.AmPm:
					result.Append(date.Hour < 12 ? "AM" : "PM");
					break;
			}
		}
		public override INumberFormatElement Clone() { return this; }
	}

	// The culture's date separator (a / in a format code).
	public partial class NumberFormatDateSeparator : NumberFormatElementBase {
		public static readonly NumberFormatDateSeparator Instance = new NumberFormatDateSeparator();
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.DateSeparator; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) { builder.Append('/'); }
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) { result.Append(context.Culture.DateTimeFormat.DateSeparator); }
		public override INumberFormatElement Clone() { return this; }
	}

	// The culture's time separator (a : in a format code).
	public partial class NumberFormatTimeSeparator : NumberFormatElementBase {
		public static readonly NumberFormatTimeSeparator Instance = new NumberFormatTimeSeparator();
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.TimeSeparator; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) { builder.Append(':'); }
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) { result.Append(context.Culture.DateTimeFormat.TimeSeparator); }
		public override INumberFormatElement Clone() { return this; }
	}
}
