/*
 * Holds one number-format section as an ordered list of format elements plus a display locale,
 * with the behaviour the concrete formats share. Format is the entry point: it skips empty values,
 * sets the context locale, delegates to the subclass's FormatCore, and replaces the result with a
 * run of '#' when formatting fails or the text is too wide. Equality, hashing and copying all work
 * element by element, with CopyFrom cloning each element.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Office;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
    public abstract class SimpleNumberFormat : List<INumberFormatElement>, INumberFormat, ICloneable<INumberFormat>, ISupportsCopyFrom<INumberFormat>, ICloneable<SimpleNumberFormat> {
        NumberFormatDisplayLocaleId locale;
        public abstract NumberFormatType Type { get; }
        public abstract NumberFormatType GetType(VariantValue value, WorkbookDataContext context);
        public abstract NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context);
        public abstract SimpleNumberFormat Clone();
        protected SimpleNumberFormat() {
        }
        protected SimpleNumberFormat(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale) {
            AddRange(elements);
            this.locale = locale;
        }
        public NumberFormatDisplayLocaleId Locale { get { return locale; } }
        public bool IsTimeFormat {
            // True for a DateTime format none of whose elements carries a designator bit inside
            // DateMask.
            get { return Type == NumberFormatType.DateTime && TrueForAll(x => (x.Designator & NumberFormatDesignator.DateMask) == NumberFormatDesignator.Default); }
        }
        #region INumberFormat members
        /// <summary>
        /// Seen as an INumberFormat, this is a single-section format: the indexer returns this
        /// object for any index.
        /// </summary>
        public int SimpleFormatCount { get { return 1; } }
        SimpleNumberFormat INumberFormat.this[int index] { get { return this; } }
        #endregion
        /// <summary>
        /// ORs together every element's designator; context is not used.
        /// </summary>
        public NumberFormatDesignator GetDesignators(WorkbookDataContext context) {
            NumberFormatDesignator result = NumberFormatDesignator.Default;
            ForEach(x => result |= x.Designator);
            return result;
        }
        public virtual void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
            foreach (INumberFormatElement element in this)
                element.AppendFormat(builder, context);
        }
        public virtual NumberFormatResult Format(VariantValue value, NumberFormatContext context) {
            if (value.IsEmpty)
                return new NumberFormatResult();
            context.SetLocale(locale);
            NumberFormatResult result = FormatCore(value, context);
            if (result.IsError || ShouldShowNotEnoughSpaceText(value, result, context))
                return new NumberFormatResult(true, CalculateNotEnoughSpaceText(context));
            return result;
        }
        /// <summary>
        /// Text values and empty results are never replaced, and nothing is checked without a
        /// measurer. A cheap bound is tried first: length times the widest digit width, tripled
        /// when wide characters are present. Only when that bound exceeds the available width is
        /// the string actually measured.
        /// </summary>
        protected internal static bool ShouldShowNotEnoughSpaceText(VariantValue value, NumberFormatResult result, NumberFormatContext context) {
            if (context.Measurer == null)
                return false;
            if (value.IsText)
                return false;
            string text = result.Text;
            if (String.IsNullOrEmpty(text))
                return false;
            int scale = result.ContainsWideChars ? 3 : 1;
            if (text.Length * context.Measurer.MaxDigitWidth * scale <= context.AvailableSpaceWidth)
                return false;
            return context.Measurer.MeasureStringWidth(text) > context.AvailableSpaceWidth;
        }
        /// <summary>
        /// Picks as many '#' as fit in the available width less half a digit width, starting from
        /// the digit-width estimate and dropping one at a time until the measured string fits.
        /// Width 50 and digit width 7 give an effective width of 46 and a first try of 6. Without a
        /// measurer, or with a width that is effectively unbounded or above 32000, one '#' is
        /// returned.
        /// </summary>
        protected internal static string CalculateNotEnoughSpaceText(NumberFormatContext context) {
            INumberFormatStringMeasurer m = context.Measurer;
            if (m == null)
                return "#";
            if(context.AvailableSpaceWidth >= Int32.MaxValue / 2)
                return "#";
            int effectiveWidth = context.AvailableSpaceWidth - (int)Math.Round(m.MaxDigitWidth / 2f);
            if(effectiveWidth > 32000)
                return "#";
            int count = Math.Max(1, (int)(effectiveWidth / m.MaxDigitWidth));
            for (int i = count; i >= 1; i--) {
                string s = new string('#', i);
                if (m.MeasureStringWidth(s) <= effectiveWidth)
                    return s;
            }
            return "#";
        }
        public virtual VariantValue Round(VariantValue value, WorkbookDataContext context) {
            return value;
        }
        public virtual void IncreaseDecimal() {
        }
        public virtual void DecreaseDecimal() {
        }
        public bool HasColorForPositiveOrNegative() {
            return false;
        }
        /// <summary>
        /// Reports whether quoted or backslashed literal text contains both '(' and ')', across
        /// elements and in either order, so ')' before '(' also counts. Other elements are ignored.
        /// </summary>
        public bool EnclosedInParenthesesForPositive() {
            bool hasOpen = false;
            bool hasClosed = false;
            foreach (INumberFormatElement element in this) {
                NumberFormatQuotedText t = element as NumberFormatQuotedText;
                if (t != null) {
                    string text = t.Text;
                    for (int i = 0; i < text.Length; i++) {
                        char ch = text[i];
                        if (ch == '(') {
                            if (hasClosed)
                                return true;
                            hasOpen = true;
                        }
                        if (ch == ')') {
                            if (hasOpen)
                                return true;
                            hasClosed = true;
                        }
                    }
                }
                else {
                    NumberFormatBackslashedText backslashed = element as NumberFormatBackslashedText;
                    if(backslashed != null) {
                        if (backslashed.Text == '(') {
                            if (hasClosed) return true;
                            hasOpen = true;
                        }
                        if (backslashed.Text == ')') {
                            if (hasOpen) return true;
                            hasClosed = true;
                        }
                    }
                }
            }
            return false;
        }
        #region Clone
        /// <summary>
        /// Combines element hashes in list order and then the locale, matching Equals, which also
        /// compares elements by position.
        /// </summary>
        public override int GetHashCode() {
            int hash = 0;
            for (int i = 0; i < Count; i++)
                hash = HashCodeCalculator.CalcHashCode32(hash, this[i].GetHashCode());
            return HashCodeCalculator.CalcHashCode32(hash, locale == null ? 0 : locale.GetHashCode());
        }
        public override bool Equals(object obj) {
            SimpleNumberFormat other = obj as SimpleNumberFormat;
            if (other == null)
                return false;
            if (Type != other.Type || Count != other.Count || !Object.Equals(locale, other.locale))
                return false;
            for (int i = 0; i < Count; i++) {
                INumberFormatElement element = this[i];
                if (!element.Equals(other[i]))
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Throws ArgumentException for anything that is not a SimpleNumberFormat. Otherwise it
        /// replaces the list with clones of the source's elements and takes its locale.
        /// </summary>
        public virtual void CopyFrom(INumberFormat value) {
            SimpleNumberFormat source = value as SimpleNumberFormat;
            if (source == null)
                throw new ArgumentException("CopyFrom( value): Cant cast value to SimpleNumberFormat");
            Clear();
            Capacity = source.Count;
            for (int i = 0; i < source.Count; i++)
                Add(source[i].Clone());
            locale = source.locale;
        }
        /// <summary>
        /// Forwards to the typed Clone, so each subclass supplies its own concrete copy.
        /// </summary>
        INumberFormat ICloneable<INumberFormat>.Clone() {
            return Clone();
        }
        #endregion
    }
}
