/*
 * Implements the value-formatting side of several number formats. DateTimeNumberFormatBase turns a
 * numeric date serial into text by running each of its format elements over it, and
 * DateTimeNumberFormat adds a milliseconds flag. GeneralNumberFormat keeps its elements only for
 * writing the format string and hands value formatting to the shared GenericNumberFormat.
 * GenericNumberFormat fits a number into the available width, choosing plain or E notation. Both
 * numeric paths work on DoubleRepresentation, a sign, significant digits and a power-of-ten
 * exponent, which does the rounding.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
    #region DateTimeNumberFormatBase
    public abstract class DateTimeNumberFormatBase : SimpleNumberFormat {
        public const int SystemLongDate = 63488;
        public const int SystemLongTime = 62464;
        protected DateTimeNumberFormatBase() : base() { }
        protected DateTimeNumberFormatBase(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale)
            : base(elements, locale) {
        }
        public override NumberFormatType Type { get { return NumberFormatType.DateTime; } }
        protected virtual bool HasMilliseconds { get { return false; } }
        public override NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
            return NumberFormatType.DateTime;
        }
        /// <summary>
        /// Non-numeric values are shown as their text; serials that the context's date system
        /// rejects produce the flagged result built with true instead of any digits.
        /// </summary>
        public override NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context) {
            if (!value.IsNumeric) {
                return new NumberFormatResult(value.ToText(context).InlineTextValue);
            }
            double dateTime = value.NumericValue;

            if (WorkbookDataContext.IsErrorNumberFormatDateTimeSerial(dateTime, context.DateSystem))
                return new NumberFormatResult(true);

            NumberFormatResult result = new NumberFormatResult();

            // Negative serials are formatted by magnitude after a leading minus, so the elements
            // only see values of zero or more.
            if (dateTime < 0) {
                dateTime = -dateTime;
                result.Append('-');
            }
            // Added 0.5 seconds to obtain predictable result independent on the rounding function, which can be used for conversion between double and int types
            if (!HasMilliseconds)
                dateTime += TimeSpan.FromMilliseconds(500).TotalDays;
            // The double is passed where a VariantValue is expected, through an implicit
            // conversion. The half-second shift above is 1/172800 of a day and is skipped when
            // milliseconds are displayed.
            FormatDateTime(dateTime, context, result);

            return result;
        }

        /// <summary>
        /// Elements run in stored order and each appends to the same result, so the output is the
        /// concatenation of their pieces.
        /// </summary>
        protected virtual void FormatDateTime(VariantValue value, NumberFormatContext context, NumberFormatResult result) {
            foreach (INumberFormatElement element in this)
                element.Format(value, context, result);
        }
    }
    #endregion

    #region DateTimeNumberFormat
    public class DateTimeNumberFormat : DateTimeNumberFormatBase {
        /// <summary>
        /// Set by the constructor or CopyFrom; when true, FormatCore skips the half-second shift.
        /// </summary>
        bool hasMilliseconds;

        protected DateTimeNumberFormat() : base() { }

        public DateTimeNumberFormat(IEnumerable<INumberFormatElement> elements, bool hasMilliseconds, NumberFormatDisplayLocaleId locale)
            : base(elements, locale) {
            this.hasMilliseconds = hasMilliseconds;
        }

        protected override bool HasMilliseconds { get { return hasMilliseconds; } }
        #region Hash and Equals
        /// <summary>
        /// Mixes the flag into the base hash so it agrees with Equals, which also compares the
        /// flag.
        /// </summary>
        public override int GetHashCode() {
            return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), hasMilliseconds ? 1 : 0);
        }
        /// <summary>
        /// The flag is compared only after base.Equals has accepted obj.
        /// </summary>
        public override bool Equals(object obj) {
            if (!base.Equals(obj))
                return false;
            DateTimeNumberFormat other = obj as DateTimeNumberFormat;
            if (hasMilliseconds != other.hasMilliseconds)
                return false;
            return true;
        }
        #endregion
        #region ICloneable Members
        #region ISupportsCopyFrom<INumberFormat> Members
        /// <summary>
        /// Copies the flag before the base data; value is cast with as, so it is expected to be a
        /// DateTimeNumberFormat.
        /// </summary>
        public override void CopyFrom(INumberFormat value) {
            DateTimeNumberFormat df = value as DateTimeNumberFormat;
            hasMilliseconds = df.hasMilliseconds;
            base.CopyFrom(value);
        }
        #endregion
        /// <summary>
        /// Builds through the parameterless constructor and fills every field via CopyFrom, so any
        /// new field must also be copied there.
        /// </summary>
        public override SimpleNumberFormat Clone() {
            DateTimeNumberFormat result = new DateTimeNumberFormat();
            result.CopyFrom(this);
            return result;
        }
        #endregion
    }
    #endregion

    #region GeneralNumberFormat
    public class GeneralNumberFormat : SimpleNumberFormat {

        /// <summary>
        /// Position among the elements at which AppendFormat writes the General designator;
        /// elements before it come first, the rest after.
        /// </summary>
        int generalIndex;


        GeneralNumberFormat() : base() { }

        public GeneralNumberFormat(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale, int generalIndex)
            : base(elements, locale) {
            this.generalIndex = generalIndex;
        }
        public override NumberFormatType Type { get { return NumberFormatType.General; } }
        public override NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
            return NumberFormatType.General;
        }
        #region AppendFormat
        /// <summary>
        /// Example: with three elements and generalIndex 1, the output is element 0, the General
        /// designator, then elements 1 and 2. The second loop continues from where the first
        /// stopped.
        /// </summary>
        public override void AppendFormat(System.Text.StringBuilder builder, WorkbookDataContext context) {
            int i = 0;
            for (; i < generalIndex; i++)
                this[i].AppendFormat(builder, context);
            builder.Append(context.NumberFormatLocalizer.Localization.GeneralDesignator);
            for (; i < this.Count; i++)
                this[i].AppendFormat(builder, context);
        }
        #endregion
        /// <summary>
        /// Values ignore this format's elements: formatting always goes to the shared
        /// GenericNumberFormat, so any two GeneralNumberFormat objects display values the same way.
        /// </summary>
        public override NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
            return GenericNumberFormat.Instance.Format(value, context);
        }
        /// <summary>
        /// Format here does not route through this method, so a direct call throws.
        /// </summary>
        public override NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context) {
            throw new InvalidOperationException();
        }
        #region Hash and Equals
        /// <summary>
        /// Uses only the base hash; generalIndex is left out, which still gives equal objects equal
        /// hashes because Equals only adds conditions.
        /// </summary>
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        public override bool Equals(object obj) {
            if (!base.Equals(obj))
                return false;
            GeneralNumberFormat other = obj as GeneralNumberFormat;
            if (generalIndex != other.generalIndex)
                return false;
            return true;
        }
        #endregion
        #region ICloneable Members
        #region ISupportsCopyFrom<INumberFormat> Members
        public override void CopyFrom(INumberFormat value) {
            GeneralNumberFormat fmt = value as GeneralNumberFormat;
            this.generalIndex = fmt.generalIndex;
            base.CopyFrom(value);
        }
        #endregion
        public override SimpleNumberFormat Clone() {
            GeneralNumberFormat result = new GeneralNumberFormat();
            result.CopyFrom(this);
            return result;
        }
        #endregion
    }
    #endregion

    #region GenericNumberFormat
    public class GenericNumberFormat : INumberFormat, DevExpress.Office.ICloneable<INumberFormat>, DevExpress.Office.ISupportsCopyFrom<INumberFormat> {
        /// <summary>
        /// Shared stateless instance: Clone returns it, CopyFrom does nothing, and equality is
        /// identity with a fixed hash of -1.
        /// </summary>
        public static GenericNumberFormat Instance = new GenericNumberFormat();

        public GenericNumberFormat() { }
        #region INumberFormat Members
        public NumberFormatType Type { get { return NumberFormatType.General; } }
        public bool IsTimeFormat { get { return false; } }
        public int SimpleFormatCount { get { return 0; } }
        /// <summary>
        /// Has no simple sections: SimpleFormatCount is 0 and the indexer returns null for any
        /// index.
        /// </summary>
        SimpleNumberFormat INumberFormat.this[int index] { get { return null; } }
        public NumberFormatDesignator GetDesignators(WorkbookDataContext context) {
            return NumberFormatDesignator.General;
        }
        public NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
            return NumberFormatType.General;
        }
        public void AppendFormat(System.Text.StringBuilder builder, WorkbookDataContext context) {
            //do nothing
        }
        /// <summary>
        /// Dispatches on the value type: None gives an empty result, text passes through, errors
        /// become their name from CellErrorFactory, booleans become text unless it does not fit,
        /// and numbers go to FormatNumeric. Any other type raises an internal exception; the return
        /// after it only satisfies the compiler.
        /// </summary>
        public NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
            VariantValueType valueType = value.Type;
            switch (valueType) {
                case VariantValueType.None:
                    return new NumberFormatResult();
                case VariantValueType.Boolean: {
                        var result = new NumberFormatResult(value.ToText(context).InlineTextValue);
                        if (SimpleNumberFormat.ShouldShowNotEnoughSpaceText(value, result, context))
                            return new NumberFormatResult(true, SimpleNumberFormat.CalculateNotEnoughSpaceText(context));
                        return result;
                    }
                case VariantValueType.InlineText:
                case VariantValueType.SharedString:
                    return new NumberFormatResult(value.ToText(context).InlineTextValue);
                case VariantValueType.Numeric:
                    return FormatNumeric(value, context);
                case VariantValueType.Error:
                    return new NumberFormatResult(CellErrorFactory.GetErrorName(value.ErrorValue, context));
                default:
                    Exceptions.ThrowInternalException();
                    return null;
            }
        }
        NumberFormatResult FormatNumeric(VariantValue variantValue, NumberFormatContext context) {
            // Width budget in characters: available width divided by the widest digit, truncated.
            // Without a measurer it starts at 256, which the cap below lowers.
            int charCount;
            if (context.Measurer == null)
                charCount = 256;
            else
                charCount = (int)(context.AvailableSpaceWidth / context.Measurer.MaxDigitWidth);
            NumberFormatResult result = new NumberFormatResult();
            // No room at all gives an empty result rather than the not-enough-space text.
            if (charCount <= 0)
                return result;
            double numeric = variantValue.NumericValue;
            DoubleRepresentation value = new DoubleRepresentation(numeric, 0, 0);
            // A minus needs one character, so a negative number needs at least two; the sign is
            // written and the budget reduced before any digits.
            if (numeric < 0) {
                if (charCount <= 1)
                    return new NumberFormatResult(true, SimpleNumberFormat.CalculateNotEnoughSpaceText(context));
                result.Append('-');
                charCount--;
            }

            // The budget is capped at 11, or at 21 in the in-place editor.
            int maxNumberOfCharacters = context.InplaceEditorMode ? 20 : 10;
            charCount = Math.Min(charCount, maxNumberOfCharacters + 1);
            // Below 5 characters only plain output is used, and it fails when the integer digits
            // alone exceed the budget, e.g. 12345 with 4 characters.
            if (charCount < 5) {
                if (value.Exponent >= 0 && value.Exponent + 1 > charCount)
                    return new NumberFormatResult(true, SimpleNumberFormat.CalculateNotEnoughSpaceText(context));
                Regular(value, charCount, context, result);
            }
            else {
                // Estimates the characters plain output needs: integer digits for exponent 0 or
                // more; for exponents -1 to -4, the zeros, separator and first digit, e.g. 0.001
                // needs 5; below that, every digit plus leading zeros, e.g. 0.00001234 needs 10.
                // Example: 123456789012 with budget 11 needs 12, so E notation gives 1.23457E+11.
                int characterCountForRegular;
                if (value.Exponent > -5) {
                    if (value.Exponent >= 0)
                        characterCountForRegular = value.Exponent + 1;
                    else
                        characterCountForRegular = -value.Exponent + 2;
                }
                else
                    characterCountForRegular = value.DigitCount - value.Exponent + 1;
                if (characterCountForRegular > charCount)
                    Exponent(value, charCount, context, result);
                else
                    Regular(value, charCount, context, result);
            }
            return result;
        }
        /// <summary>
        /// Treats the digits as d.ddd by zeroing the exponent, which changes the passed object
        /// itself, and reserves 4 characters for E, sign and two exponent digits, or 5 for
        /// three-digit exponents. A carry from rounding, as when 9.999999 becomes 10, is returned
        /// by Regular and added to the exponent. Exponents below 10 get a leading zero, as in E+05.
        /// </summary>
        void Exponent(DoubleRepresentation value, int charCount, WorkbookDataContext context, NumberFormatResult result) {
            int exponent = value.Exponent;
            value.Exponent = 0;
            charCount -= Math.Abs(exponent) >= 100 ? 5 : 4;
            exponent += Regular(value, charCount, context, result, true);
            result.Append('E');
            result.Append(exponent > 0 ? '+' : '-');
            exponent = Math.Abs(exponent);
            if (exponent < 10)
                result.Append('0');
            result.Append(exponent);
        }
        /// <summary>
        /// For values below one, rounds first to charCount - 2 decimals, the room left after "0.";
        /// if rounding carries up to 1 the integer path prints it, e.g. 0.99999999999 with 11
        /// characters becomes 1.
        /// </summary>
        void Regular(DoubleRepresentation value, int charCount, WorkbookDataContext context, NumberFormatResult result) {
            if (value.Exponent < 0) {
                int iValue = Math.Max(0, charCount - 2);
                value = value.Round(iValue);
            }
            if (value.Exponent < 0)
                RegularNoInteger(value, charCount, context, result);
            else
                Regular(value, charCount, context, result, false);
        }
        /// <summary>
        /// Prints integer digits, then a separator and decimals only if any remain. Decimals are
        /// the budget minus one for the separator, capped by the digit count, minus the integer
        /// digits: 3.14159265358979 with 11 characters gives min(10, 15) - 1 = 9 and 3.141592654.
        /// In exponent mode a carry is reported and the exponent reset to 0. Integer positions past
        /// the mantissa print as zeros via the indexer.
        /// </summary>
        int Regular(DoubleRepresentation value, int charCount, WorkbookDataContext context, NumberFormatResult result, bool exponent) {
            int newExponent = 0;
            int iExponent = value.Exponent + 1;
            int decimalCount = Math.Max(0, Math.Min(charCount - 1, value.DigitCount) - iExponent);
            value = value.Round(decimalCount);
            if (exponent && value.Exponent != 0) {
                newExponent = value.Exponent;
                value.Exponent = 0;
            }
            iExponent = value.Exponent + 1;
            for (int i = 0; i < iExponent; i++)
                result.Append(value[i]);
            if (value.DigitCount > iExponent) {
                NumberFormatDecimalSeparator.Instance.FormatEmpty(context, result);
                for (int i = iExponent; i < value.DigitCount; i++)
                    result.Append(value[i]);
            }
            return newExponent;
        }
        /// <summary>
        /// Writes 0, the separator, -Exponent - 1 leading zeros, then the digits: 0.00123 has
        /// exponent -3 and prints two zeros before 123. A value rounded to zero prints just 0.
        /// </summary>
        void RegularNoInteger(DoubleRepresentation value, int charCount, WorkbookDataContext context, NumberFormatResult result) {
            result.Append('0');
            if (value.DigitCount > 0) {
                NumberFormatDecimalSeparator.Instance.FormatEmpty(context, result);
                result.Append('0', -value.Exponent - 1);
                for (int i = 0; i < value.DigitCount; i++)
                    result.Append(value[i]);
            }
        }
        /// <summary>
        /// Rounding and decimal changes are no-ops for this format.
        /// </summary>
        public VariantValue Round(VariantValue value, WorkbookDataContext context) {
            return value;
        }
        public void IncreaseDecimal() { }
        public void DecreaseDecimal() { }
        public bool HasColorForPositiveOrNegative() { return false; }
        public bool EnclosedInParenthesesForPositive() { return false; }
        #endregion

        #region Hash and Equals

        public override int GetHashCode() {
            return -1;
        }
        public override bool Equals(object obj) {
            return this == obj;
        }

        #endregion
        #region ICloneable Members
        #region ISupportsCopyFrom<INumberFormat> Members
        public void CopyFrom(INumberFormat value) {
        }
        #endregion
        public INumberFormat Clone() {
            return this;
        }
        #endregion
    }
    #endregion

    #region DoubleRepresentation
    /// <summary>
    /// Holds a number as sign, significant digits and the power of ten of the first digit: 1234.5
    /// is digits 12345 with exponent 3. Zero has no digits and exponent 0. Round and Truncate may
    /// return this same instance, so setting Exponent on their result can change the source too.
    /// </summary>
    public class DoubleRepresentation {
        #region Fields

        bool negative;
        char[] mantissa;
        int exponent;

        #endregion

        DoubleRepresentation(bool negative, char[] mantissa, int exponent) {
            this.negative = negative;
            this.mantissa = mantissa;
            this.exponent = exponent;
        }

        public DoubleRepresentation() {
            Reset();
        }

        public DoubleRepresentation(double number) : this(number, 0, 0) {
        }

        public DoubleRepresentation(int number) {
            if (number == 0) {
                Reset();
                return;
            }
            negative = number < 0;

            // Digit count from the magnitude: 100 gives ceil(log10(101)) = 3, and 9 gives 1.
            // Digits are filled from the right, and trailing zeros are kept, unlike the double
            // constructor.
            int length = (int)Math.Ceiling(Math.Log10(Math.Abs(number) + 1));
            mantissa = new char[length];
            for (int i = length - 1; i >= 0; i--) {
                mantissa[i] = (char)((number % 10) + '0');
                number /= 10;
            }
            exponent = DigitCount - 1;
        }

        public DoubleRepresentation(double number, int percentCount, int displayFactor) {
            if (number == 0) {
                Reset();
                return;
            }
            negative = number < 0;

            // E14 yields one digit, a point, 14 decimals and a signed three-digit exponent, e.g.
            // 1234.5 becomes 1.23450000000000E+003, 21 characters.
            string str = Math.Abs(number).ToString("E14", CultureInfo.InvariantCulture);

            // Starts at the last decimal digit and moves left past trailing zeros. Because a
            // character index is one ahead of its digit position after the point, the final index
            // equals the digit count: 5 here, giving 12345; for 1000 only 1 is kept.
            int endMantissaIndex = str.Length - 6;
            for (int i = endMantissaIndex; i >= 0; i--) {
                if (str[i] != '0')
                    break;
                endMantissaIndex--;
            }
            mantissa = new char[endMantissaIndex];

            mantissa[0] = str[0];
            // Skips the point: digit i comes from character i + 1.
            for (int i = 1; i < endMantissaIndex; )
                mantissa[i] = str[++i];

            // Reads the three exponent digits and the sign before them; three digits cover any
            // double exponent.
            exponent = str[str.Length - 1] - '0' + (str[str.Length - 2] - '0') * 10 + (str[str.Length - 3] - '0') * 100;
            if (str[str.Length - 4] == '-')
                exponent = -exponent;
            // Each unit of percentCount multiplies by 100 and each unit of displayFactor divides
            // by 1000: 1234.5 with percentCount 1 gets exponent 5.
            exponent += (percentCount * 2) - (displayFactor * 3);
        }

        void Reset() {
            negative = false;
            mantissa = new char[0];
            exponent = 0;
        }
        /// <summary>
        /// Positions outside the digits read as 0, so callers can index past the mantissa for
        /// padding zeros.
        /// </summary>
        public int this[int index] {
            get {
                if (index < DigitCount && index >= 0)
                    return mantissa[index] - '0';
                else
                    return 0;
            }
        }
        public int Exponent { get { return exponent; } set { exponent = value; } }
        public int DigitCount { get { return mantissa.Length; } }
        /// <summary>
        /// Index of the first digit after the decimal point, which is also the number of integer
        /// digits when positive.
        /// </summary>
        public int FirstDecimal { get { return Exponent + 1; } }
        public bool IsZero { get { return DigitCount == 0; } }
        public bool Negative { get { return negative; } }

        /// <summary>
        /// Drops the fractional digits; values with no integer digits become zero.
        /// </summary>
        public DoubleRepresentation Truncate() {
            if (FirstDecimal >= DigitCount)
                return this;

            int newLength = FirstDecimal;
            if (newLength <= 0)
                return new DoubleRepresentation();

            char[] truncatedMantissa = new char[newLength];
            Array.Copy(mantissa, truncatedMantissa, newLength);
            return new DoubleRepresentation(negative, truncatedMantissa, exponent);
        }
        /// <summary>
        /// Rounds half up on the magnitude to decimalCount places after the point; lastDigitIndex
        /// is the first digit dropped. If it lies before the digits the result is zero, e.g. 0.001
        /// to one decimal. If it is the first digit the result is zero or 1 at the next power, e.g.
        /// 0.006 to two decimals gives 0.01.
        /// </summary>
        public DoubleRepresentation Round(int decimalCount) {
            if (FirstDecimal >= DigitCount)
                return this;

            int lastDigitIndex = FirstDecimal + decimalCount;
            if (lastDigitIndex < 0)
                return new DoubleRepresentation();
            if (lastDigitIndex >= DigitCount)
                return this;

            char nextDigit = mantissa[lastDigitIndex];
            if (lastDigitIndex == 0) {
                if (nextDigit >= '5')
                    return new DoubleRepresentation(negative, new char[] { '1' }, exponent + 1);
                return new DoubleRepresentation();
            }
            // Carry: walk left over 9s; if every kept digit is 9 the result is 1 at the next
            // power, as 9.96 to one decimal gives 10. Otherwise the digits are cut after the first
            // non-9 one, which is incremented.
            if (nextDigit >= '5') {
                char ch;
                do {
                    if (lastDigitIndex <= 0)
                        break;
                    ch = mantissa[--lastDigitIndex];
                    nextDigit = ch;
                } while (ch == '9');
                if (nextDigit == '9')
                    return new DoubleRepresentation(negative, new char[] { '1' }, exponent + 1);
                DoubleRepresentation result = Clone(lastDigitIndex + 1);
                result.mantissa[lastDigitIndex]++;
                return result;
            }
            // Rounding down trims trailing zeros so the mantissa never ends in 0: 1.204 to two
            // decimals keeps 12, meaning 1.2.
            for (int i = lastDigitIndex - 1; i >= 0; i--) {
                if (mantissa[i] != '0')
                    break;
                lastDigitIndex--;
            }
            return Clone(lastDigitIndex);
        }
        DoubleRepresentation Clone(int newLength) {
            char[] newMantissa = new char[newLength];
            Array.Copy(mantissa, newMantissa, newLength);
            return new DoubleRepresentation(negative, newMantissa, exponent);
        }
        /// <summary>
        /// Sums each digit times a falling power of ten starting at 10^exponent: digits 12345 with
        /// exponent 3 give 1000 + 200 + 30 + 4 + 0.5.
        /// </summary>
        public double ToDouble() {
            double result = 0;
            double multiplier = Math.Pow(10, exponent);
            for (int i = 0; i < DigitCount; i++) {
                result += multiplier * (mantissa[i] - '0');
                multiplier /= 10;
            }
            return negative ? -result : result;
        }
    }
    #endregion

}
