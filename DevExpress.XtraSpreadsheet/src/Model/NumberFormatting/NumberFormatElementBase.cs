/*
 * Defines the elements that make up a parsed number format. Each element can write itself back as
 * format-code text through AppendFormat and add its part of a rendered value through Format or
 * FormatEmpty. NumberFormatElementBase sends both of those to one FormatCore, passing
 * VariantValue.Empty for the empty case, and hashes on the designator. Literal elements carry
 * their symbol or text, bracketed conditions share the square-bracket wrapping of
 * NumberFormatCondition, and the digit placeholders, separators, percent and text content elements
 * are shared singletons that return themselves from Clone. Separator characters are looked up in
 * the localization held by the context's NumberFormatLocalizer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils;
namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
	#region NumberFormatElementBase
	public abstract class NumberFormatElementBase : INumberFormatElement, ICloneable<INumberFormatElement> { //-V3109
		public abstract NumberFormatDesignator Designator { get; }
		public abstract void AppendFormat(StringBuilder builder, WorkbookDataContext context);
		public bool IsDigit { get { return false; } }
		public void Format(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			FormatCore(value, context, result);
		}
		public void FormatEmpty(NumberFormatContext context, NumberFormatResult result) {
			// The empty case reuses the same rendering with VariantValue.Empty, so subclasses
			// implement only FormatCore.
			FormatCore(VariantValue.Empty, context, result);
		}
		protected abstract void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result);
		public abstract INumberFormatElement Clone();
		public override int GetHashCode() {
			// The designator is the base of every subclass hash; subclasses mix their own data
			// into it.
			return (int)Designator;
		}
	}
	#endregion
	public class NumberFormatUnderline : NumberFormatElementBase {
		char symbol;
		public NumberFormatUnderline(char symbol) {
			this.symbol = symbol;
		}
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Underline; } }
		/// <summary>
		/// Writes the code form "_" followed by the symbol, for example "_)" for ')'.
		/// </summary>
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('_');
			builder.Append(symbol);
		}
		/// <summary>
		/// Renders a single space whatever the symbol is; the symbol only matters for writing the
		/// code back and for equality.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.Append(' ');
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), symbol);
		}
		public override bool Equals(object obj) {
			NumberFormatUnderline other = obj as NumberFormatUnderline;
			if (other == null || symbol != other.symbol)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatUnderline(symbol);
		}
	}
	public class NumberFormatAsterisk : NumberFormatElementBase {
		char symbol;
		public NumberFormatAsterisk(char symbol) {
			this.symbol = symbol;
		}
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Asterisk; } }
		/// <summary>
		/// Writes "*" followed by the symbol, for example "*-".
		/// </summary>
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('*');
			builder.Append(symbol);
		}
		/// <summary>
		/// Renders the repeat symbol once as text.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.AppendText(symbol);
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), symbol);
		}
		public override bool Equals(object obj) {
			NumberFormatAsterisk other = obj as NumberFormatAsterisk;
			if (other == null || symbol != other.symbol)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatAsterisk(symbol);
		}
	}
	public class NumberFormatQuotedText : NumberFormatElementBase {
		string text;
		public NumberFormatQuotedText(string text) {
			this.text = text;
		}
		/// <summary>
		/// Text is writable, and both hashing and equality depend on it, so setting Text changes
		/// the element's hash.
		/// </summary>
		public string Text { get { return text; } set { text = value; } }
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Quote; } }
		/// <summary>
		/// Writes the text between double quotes exactly as stored, adding no escaping.
		/// </summary>
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('"');
			builder.Append(text);
			builder.Append('"');
		}
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.AppendText(text);
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), text.GetHashCode());
		}
		public override bool Equals(object obj) {
			NumberFormatQuotedText other = obj as NumberFormatQuotedText;
			if (other == null || text != other.text)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatQuotedText(text);
		}
	}
	public class NumberFormatBackslashedText : NumberFormatElementBase {
		char text;
		public NumberFormatBackslashedText(char text) {
			this.text = text;
		}
		public char Text { get { return text; } set { text = value; } }
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Backslash; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			// Writes a backslash before the character only when it matches 'n' or one of the
			// localization's designator keys. The match is case-insensitive and ignores
			// non-spacing marks under the invariant culture, so 'N' also gets "\N", while a
			// character that matches no key is written bare.
			string currentChar = text.ToString();
			if (Equals(currentChar, 'n'))
				builder.Append('\\');
			else
				foreach (char ch in context.NumberFormatLocalizer.Localization.Designators.Keys)
					if (Equals(currentChar, ch)) {
						builder.Append('\\');
						break;
					}
			builder.Append(text);
		}
		/// <summary>
		/// A private string-to-char overload used only by AppendFormat; it is separate from the
		/// Equals(object) override below.
		/// </summary>
		private bool Equals(string x, char y) {
			return CultureInfo.InvariantCulture.CompareInfo.Compare(x, y.ToString(), CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) == 0;
		}
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.AppendText(text);
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), text);
		}
		public override bool Equals(object obj) {
			NumberFormatBackslashedText other = obj as NumberFormatBackslashedText;
			if (other == null || text != other.text)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatBackslashedText(text);
		}
	}
	#region NumberFormatCondition
	public abstract class NumberFormatCondition : NumberFormatElementBase {
		/// <summary>
		/// Every condition shares the bracket designator, so its hash differs from literal elements
		/// before subclass data is mixed in.
		/// </summary>
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Bracket; } }
		/// <summary>
		/// Wraps the subclass text in square brackets, so a color named Red is written as "[Red]".
		/// </summary>
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('[');
			AppendFormatCore(builder, context);
			builder.Append(']');
		}
		protected abstract void AppendFormatCore(StringBuilder builder, WorkbookDataContext context);
	}
	public class NumberFormatColor : NumberFormatCondition {
		Color color;
		public NumberFormatColor(Color color) {
			this.color = color;
		}
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
			ColorConverter converter = new ColorConverter();
			// Converts the color to its name with the invariant culture, so the written code does
			// not depend on the workbook culture.
			string colorName = converter.ConvertToString(null, CultureInfo.InvariantCulture, color);
			builder.Append(colorName);
		}
		/// <summary>
		/// Adds no text; it only colors the whole result.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.Color = color;
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), color.GetHashCode());
		}
		public override bool Equals(object obj) {
			NumberFormatColor other = obj as NumberFormatColor;
			if (other == null || color != other.color)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatColor(color);
		}
	}
	public class NumberFormatDisplayLocale : NumberFormatCondition {
		string currency;
		public NumberFormatDisplayLocale(string currency) {
			this.currency = currency;
		}
		public string Currency { get { return currency; } }
		/// <summary>
		/// Writes "$" followed by the currency, giving for example "[$abc]".
		/// </summary>
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('$');
			builder.Append(currency);
		}
		/// <summary>
		/// Renders the currency text in place of the bracketed code.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.AppendText(currency);
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), currency.GetHashCode());
		}
		public override bool Equals(object obj) {
			NumberFormatDisplayLocale other = obj as NumberFormatDisplayLocale;
			if (other == null || currency != other.currency)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatDisplayLocale(currency);
		}
	}
	public class NumberFormatDisplayLocaleId : NumberFormatDisplayLocale {
		public const NumberFormatCalendar DefaultCalendar = NumberFormatCalendar.GregorianLocalized;
		/// <summary>
		/// The hex code packs several fields: a language id in bits 0 to 15, a calendar in bits 16
		/// to 22, an input-dates flag in bit 23, a numeral system in bits 24 to 30, and bit 31.
		/// </summary>
		const int languageMask = 0x0000FFFF; // bits [0..15],  16
		const int calendarMask = 0x007F0000; // bits [16..22], 7
		const int inputDatesMask = 0x00800000; // bit 23, 1
		const int numeralSystemMask = 0x7F000000; // bits [24..30], 7
		const int inputNumbersMask = unchecked((int)0x80000000); // bit 31, 1
		int hexCode;
		public NumberFormatDisplayLocaleId(string currency, int hexCode)
			: base(currency) {
			this.hexCode = hexCode;
		}
		public static int GetHexCode(CultureInfo culture) {
			return LanguageIdToCultureConverter.Convert(culture);
		}
		public int HexCode { get { return hexCode; } }
		public int LanguageId { get { return hexCode & languageMask; } } // bits[00..15] Language ID (LCID)
		/// <summary>
		/// Masks and shifts the calendar bits; for example, 0x00010409 gives a Calendar of 1, a
		/// LanguageId of 0x0409 and a NumeralSystem of 0.
		/// </summary>
		public NumberFormatCalendar Calendar { get { return (NumberFormatCalendar)((hexCode & calendarMask) >> 16); } }
		public NumeralSystem NumeralSystem { get { return (NumeralSystem)((hexCode & numeralSystemMask) >> 24); } }
		public bool InputDates {
			get { return (hexCode & inputDatesMask) > 0; }
			set {
				// Sets or clears only bit 23; for example, setting it on 0x409 gives 0x800409. The
				// hash then changes because it depends on hexCode.
				hexCode = value ? hexCode | inputDatesMask : hexCode & ~inputDatesMask;
			}
		}
		public CultureInfo Culture { get { return LanguageIdToCultureConverter.Convert(LanguageId); } }
		/// <summary>
		/// Extends the display-locale text with "-" and the code in uppercase hex without leading
		/// zeros, so currency abc with code 0x409 becomes "[$abc-409]". When bit 31 is set the
		/// value is negative and no digits are written, giving "[$abc-]".
		/// </summary>
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
			base.AppendFormatCore(builder, context);
			builder.Append('-');
			if (hexCode >= 0)
				builder.Append(hexCode.ToString("X"));
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), hexCode);
		}
		public override bool Equals(object obj) {
			// The base check requires a display locale with the same currency; the hex code is
			// compared only after that passes.
			if (!base.Equals(obj))
				return false;
			NumberFormatDisplayLocaleId other = obj as NumberFormatDisplayLocaleId;
			if (other == null || hexCode != other.hexCode)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatDisplayLocaleId(Currency, hexCode);
		}
	}
	public class NumberFormatNotImplementedLocale : NumberFormatCondition {
		int locale;
		public NumberFormatNotImplementedLocale(int locale) {
			this.locale = locale;
		}
		/// <summary>
		/// Replaces the bracketed form entirely: writes "B" and the locale number in decimal, so 2
		/// becomes "B2", and AppendFormatCore is not used on this path.
		/// </summary>
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('B');
			builder.Append(locale);
		}
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
		}
		/// <summary>
		/// Renders nothing; the element only round-trips through the format code.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), locale);
		}
		public override bool Equals(object obj) {
			NumberFormatNotImplementedLocale other = obj as NumberFormatNotImplementedLocale;
			if (other == null || locale != other.locale)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatNotImplementedLocale(locale);
		}
	}
	public class NumberFormatNumberCharacters : NumberFormatCondition {
		int system;
		public NumberFormatNumberCharacters(int system) {
			this.system = system;
		}
		public int System { get { return system; } }
		/// <summary>
		/// Writes "DBNum" followed by the system number, for example "[DBNum1]".
		/// </summary>
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
			builder.Append("DBNum");
			builder.Append(system);
		}
		/// <summary>
		/// Renders nothing.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), system);
		}
		public override bool Equals(object obj) {
			NumberFormatNumberCharacters other = obj as NumberFormatNumberCharacters;
			if (other == null || system != other.system)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatNumberCharacters(system);
		}
	}
	public class NumberFormatExprCondition : NumberFormatCondition {
		BinaryBooleanParsedThing ptg;
		VariantValue value;
		public NumberFormatExprCondition(BinaryBooleanParsedThing ptg, VariantValue value) {
			this.ptg = ptg;
			this.value = value;
		}
		/// <summary>
		/// Writes the operator text followed by the threshold, formatted with context.Culture, so
		/// the decimal separator in the code follows that culture.
		/// </summary>
		protected override void AppendFormatCore(StringBuilder builder, WorkbookDataContext context) {
			builder.Append(ptg.GetOperatorText(null));
			builder.Append(value.NumericValue.ToString(context.Culture));
		}
		/// <summary>
		/// Adds no text; the condition is tested through Includes instead.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
		}
		public override int GetHashCode() {
			return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), ptg.GetOperatorText(null).GetHashCode(), value.GetHashCode());
		}
		public override bool Equals(object obj) {
			NumberFormatExprCondition other = obj as NumberFormatExprCondition;
			if (other == null || ptg != other.ptg || value != other.value)
				return false;
			return true;
		}
		public override INumberFormatElement Clone() {
			return new NumberFormatExprCondition(ptg, value);
		}
		/// <summary>
		/// Evaluates the operator with the tested value as the left operand and the stored
		/// threshold as the right, then returns the Boolean result.
		/// </summary>
		public bool Includes(VariantValue value, WorkbookDataContext context) {
			return ptg.EvaluateSimpleOperands(context, value, this.value).BooleanValue;
		}
		/// <summary>
		/// The casts to object keep the null checks from calling this operator again; two nulls or
		/// one shared reference compare equal before Equals runs.
		/// </summary>
		public static bool operator ==(NumberFormatExprCondition left, NumberFormatExprCondition right) {
			if (ReferenceEquals(left, right))
				return true;
			if (((object)left == null) || ((object)right == null))
				return false;
			return left.Equals(right);
		}
		#region operator !=
		public static bool operator !=(NumberFormatExprCondition left, NumberFormatExprCondition right) {
			return !(left == right);
		}
		#endregion
	}
	#endregion
	/// <summary>
	/// A shared digit placeholder whose Instance is compared and cloned by reference, so every "0"
	/// in every format is this one object.
	/// </summary>
	class NumberFormatDigitZero : INumberFormatElement, ICloneable<INumberFormatElement> { //-V3109
		protected NumberFormatDigitZero() {
		}
		public bool IsDigit { get { return true; } }
		public virtual char NonLocalizedDesignator { get { return '0'; } }
		public virtual NumberFormatDesignator Designator { get { return NumberFormatDesignator.DigitZero; } }
		public void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append(NonLocalizedDesignator);
		}
		/// <summary>
		/// Expects the value to hold a single digit: the number is truncated to int and mapped to a
		/// character through the context's DigitToChar.
		/// </summary>
		public void Format(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.Append(context.DigitToChar((int)value.NumericValue)); 
		}
		/// <summary>
		/// The empty case writes the context's zero digit, so "0" always shows a digit.
		/// </summary>
		public virtual void FormatEmpty(NumberFormatContext context, NumberFormatResult result) {
			result.Append(context.DigitToChar(0));
		}
		public override int GetHashCode() {
			return Designator.GetHashCode();
		}
		public override bool Equals(object obj) {
			return this == obj;
		}
		#region ICloneable<INumberFormatElement> Members
		public INumberFormatElement Clone() {
			return this;
		}
		#endregion
		public static NumberFormatDigitZero Instance = new NumberFormatDigitZero();
	}
	class NumberFormatDigitEmpty : NumberFormatDigitZero {
		protected NumberFormatDigitEmpty() {
		}
		public override char NonLocalizedDesignator { get { return '#'; } }
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.DigitEmpty; } }
		/// <summary>
		/// The "#" placeholder writes nothing when it has no digit.
		/// </summary>
		public override void FormatEmpty(NumberFormatContext context, NumberFormatResult result) {
		}
		public static NumberFormatDigitEmpty Instance = new NumberFormatDigitEmpty();
	}
	class NumberFormatDigitSpace : NumberFormatDigitZero {
		protected NumberFormatDigitSpace() {
		}
		public override char NonLocalizedDesignator { get { return '?'; } }
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.DigitSpace; } }
		/// <summary>
		/// The "?" placeholder writes a space when it has no digit.
		/// </summary>
		public override void FormatEmpty(NumberFormatContext context, NumberFormatResult result) {
			result.Append(' ');
		}
		public static NumberFormatDigitSpace Instance = new NumberFormatDigitSpace();
	}
	class NumberFormatDecimalSeparator : INumberFormatElement, ICloneable<INumberFormatElement> { //-V3109
		protected NumberFormatDecimalSeparator() {
		}
		public bool IsDigit { get { return false; } }
		public virtual NumberFormatDesignator Designator { get { return NumberFormatDesignator.DecimalSeparator; } }
		public void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append(GetDesignator(context));
		}
		/// <summary>
		/// Ignores the value and always writes the separator character.
		/// </summary>
		public void Format(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			FormatEmpty(context, result);
		}
		public void FormatEmpty(NumberFormatContext context, NumberFormatResult result) {
			result.Append(GetDesignator(context));
		}
		public void FormatEmpty(WorkbookDataContext context, NumberFormatResult result) {
			result.Append(GetDesignator(context));
		}
		/// <summary>
		/// Looks up the separator for this designator in the localization's Chars table and returns
		/// an empty string when the table has no entry.
		/// </summary>
		internal virtual string GetDesignator(WorkbookDataContext context) {
			char designator;
			if (context.NumberFormatLocalizer.Localization.Chars.TryGetValue(Designator, out designator))
				return new string(designator, 1);
			return string.Empty;
		}
		public override int GetHashCode() {
			return Designator.GetHashCode();
		}
		public override bool Equals(object obj) {
			return this == obj;
		}
		#region ICloneable<INumberFormatElement> Members
		public INumberFormatElement Clone() {
			return this;
		}
		#endregion
		public static NumberFormatDecimalSeparator Instance = new NumberFormatDecimalSeparator();
	}
	class NumberFormatGroupSeparator : NumberFormatDecimalSeparator {
		protected NumberFormatGroupSeparator() {
		}
		/// <summary>
		/// Overriding only the designator makes the same lookup return the group separator
		/// character.
		/// </summary>
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.GroupSeparator; } }
		public static NumberFormatGroupSeparator Instance = new NumberFormatGroupSeparator();
	}
	class NumberFormatPercent : NumberFormatElementBase {
		private NumberFormatPercent() {
		}
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.Percent; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('%');
		}
		/// <summary>
		/// Writes only the '%' character; this element does not scale the value.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.Append('%');
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			return this == obj;
		}
		#region ICloneable<INumberFormatElement> Members
		public override INumberFormatElement Clone() {
			return this;
		}
		#endregion
		public static NumberFormatPercent Instance = new NumberFormatPercent();
	}
	class NumberFormatTextContent : NumberFormatElementBase {
		private NumberFormatTextContent() {
		}
		public override NumberFormatDesignator Designator { get { return NumberFormatDesignator.At; } }
		public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
			builder.Append('@');
		}
		/// <summary>
		/// Renders the value converted to text with the context, using its inline text value.
		/// </summary>
		protected override void FormatCore(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
			result.AppendText(value.ToText(context).InlineTextValue);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}
		public override bool Equals(object obj) {
			// Every text content element is equal to every other one, regardless of identity.
			return obj is NumberFormatTextContent;
		}
		#region ICloneable<INumberFormatElement> Members
		public override INumberFormatElement Clone() {
			return this;
		}
		#endregion
		public static NumberFormatTextContent Instance = new NumberFormatTextContent();
	}
}
