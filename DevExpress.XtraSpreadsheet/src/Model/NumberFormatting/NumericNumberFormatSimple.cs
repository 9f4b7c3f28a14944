/*
 * Formats numbers by walking a list of format elements, in three layouts. The first is plain
 * decimal with optional grouping and percent or thousands scaling. The second is scientific, with
 * a mantissa and an exponent, and the third is fractions, either approximated within a digit limit
 * or over a fixed divisor. Each FormatCore turns the value into a DoubleRepresentation or a
 * numerator/denominator pair, then visits the elements by stored indexes: right to left for
 * integer-like parts via FormatIntegerPart, left to right for decimals, before a leading minus is
 * added. AppendFormat rebuilds the format string from the same elements, and
 * IncreaseDecimal/DecreaseDecimal edit the list, so the stored counts and indexes must stay in
 * step with the elements.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Model.NumberFormatting {
    #region NumericNumberFormatSimple
    /// <summary>
    /// integerCount and decimalCount count digit placeholders on each side of the separator.
    /// decimalSeparatorIndex is the separator's element index, or -1 when there is none.
    /// percentCount and displayFactor count percent signs and trailing group separators that
    /// rescale the value, and isNegativePart marks a section that supplies its own sign.
    /// </summary>
    public class NumericNumberFormatSimple : SimpleNumberFormat {
        bool isNegativePart;
        bool grouping;
        int percentCount;
        int integerCount;
        int decimalCount;
        int displayFactor;
        int decimalSeparatorIndex;
        /// <summary>
        /// Leaves the list empty and every field zero; Clone relies on CopyFrom to fill the object
        /// afterwards.
        /// </summary>
        protected NumericNumberFormatSimple() {
        }
        public NumericNumberFormatSimple(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale, int percentCount, int integerCount, int decimalCount, int displayFactor, int decimalSeparatorIndex, bool grouping, bool isNegativePart)
            : base(elements, locale) {
            this.percentCount = percentCount;
            this.integerCount = integerCount;
            this.decimalCount = decimalCount;
            this.displayFactor = displayFactor;
            this.decimalSeparatorIndex = decimalSeparatorIndex;
            this.grouping = grouping;
            this.isNegativePart = isNegativePart;
        }
        public override NumberFormatType Type { get { return NumberFormatType.Numeric; } }
        protected bool IsNegativePart { get { return isNegativePart; } set { isNegativePart = value; } }
        internal bool Grouping { get { return grouping; } set { grouping = value; } }
        internal int DecimalSeparatorIndex { get { return decimalSeparatorIndex; } set { decimalSeparatorIndex = value; } }
        protected int PercentCount { get { return percentCount; } set { percentCount = value; } }
        internal int IntegerCount { get { return integerCount; } set { integerCount = value; } }
        internal int DecimalCount { get { return decimalCount; } set { decimalCount = value; } }
        protected int DisplayFactor { get { return displayFactor; } set { displayFactor = value; } }
        public override NumberFormatType GetType(VariantValue value, WorkbookDataContext context) {
            return NumberFormatType.Numeric;
        }
        public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
            AppendSimple(builder, Count - 1, context);
        }
        /// <summary>
        /// Writes elements 0..endIndex as format text and re-creates the group and scaling
        /// separators, which are not stored as elements. With grouping, a separator follows each
        /// integer placeholder whose remaining count is a nonzero multiple of 3: integerCount 4
        /// gives 0,000. With displayFactor, elements are emitted until every remaining integer and
        /// decimal placeholder has passed, then one separator per factor: elements 0.0 with
        /// displayFactor 2 give 0.0,,.
        /// </summary>
        protected void AppendSimple(StringBuilder builder, int endIndex, WorkbookDataContext context) {
            int index = 0;
            INumberFormatElement element;
            int counter = integerCount;
            if (grouping) {
                while (counter > 0) {
                    element = this[index];
                    element.AppendFormat(builder, context);
                    if (element.IsDigit) {
                        counter--;
                        if (counter % 3 == 0 && counter != 0)
                            NumberFormatGroupSeparator.Instance.AppendFormat(builder, context);
                    }
                    index++;
                }
            }
            // If grouping already ran, counter is 0 here, so only the decimal placeholders remain
            // to be passed.
            if (displayFactor > 0) {
                counter += decimalCount;
                while (counter > 0) {
                    element = this[index];
                    element.AppendFormat(builder, context);
                    if (element.IsDigit)
                        counter--;
                    index++;
                }
                for (int i = displayFactor; i > 0; i--)
                    NumberFormatGroupSeparator.Instance.AppendFormat(builder, context);
            }
            while (index <= endIndex) {
                this[index].AppendFormat(builder, context);
                index++;
            }
        }
        /// <summary>
        /// Errors show their error name and other non-numeric values their text; only numbers are
        /// laid out through the elements.
        /// </summary>
        public override NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context) {
            if (value.IsError)
                return new NumberFormatResult(CellErrorFactory.GetErrorName(value.ErrorValue, (WorkbookDataContext)context));
            if (!value.IsNumeric)
                return new NumberFormatResult(value.ToText((WorkbookDataContext)context).InlineTextValue);
            NumberFormatResult result = new NumberFormatResult();
            FormatSimple(value, context, result, Count - 1);
            return result;
        }
        /// <summary>
        /// Builds the DoubleRepresentation with percentCount and displayFactor, and rounds to
        /// decimalCount decimals before layout, so the digits shown are the rounded ones.
        /// </summary>
        protected void FormatSimple(VariantValue variantValue, NumberFormatContext context, NumberFormatResult result, int endIndex) {
            DoubleRepresentation dValue = new DoubleRepresentation(variantValue.NumericValue, percentCount, displayFactor);
            FormatSimple(dValue.Round(decimalCount), context, result, endIndex);
        }
        /// <summary>
        /// Zero renders each element in its empty form up to endIndex. With no separator, the whole
        /// value fills elements endIndex down to 0. With one, the truncated whole part fills the
        /// elements before it, the separator is emitted, and fractional digits fill the elements
        /// after it. The minus goes in last so it lands in front of any leading literals.
        /// </summary>
        protected void FormatSimple(DoubleRepresentation value, NumberFormatContext context, NumberFormatResult result, int endIndex) {
            if (value.IsZero)
                FormatZero(endIndex, context, result);
            else {
                if (decimalSeparatorIndex < 0) {
                    FormatIntegerPart(value, endIndex, 0, integerCount, grouping, context, result);
                }
                else {
                    DoubleRepresentation dWhole = value.Truncate();
                    // A magnitude below 1 takes the zero path for the elements before the
                    // separator, the same rendering used for a zero value.
                    if (dWhole.IsZero)
                        FormatZero(decimalSeparatorIndex - 1, context, result);
                    else
                        FormatIntegerPart(dWhole, decimalSeparatorIndex - 1, 0, integerCount, grouping, context, result);
                    NumberFormatDecimalSeparator.Instance.FormatEmpty(context, result);
                    FormatDecimalPart(value, decimalSeparatorIndex + 1, endIndex, decimalCount, context, result);
                }
            }
            ApplyNegativeSign(result, value.Negative);
        }
        void FormatZero(int endIndex, NumberFormatContext context, NumberFormatResult result) {
            for (int i = 0; i <= endIndex; i++)
                this[i].FormatEmpty(context, result);
        }
        /// <summary>
        /// Fills elements from startIndex down to endIndex with the integer digits of value, lowest
        /// digit first, prepending each piece so the text reads left to right; indexes
        /// 0..FirstDecimal-1 are the integer digits. The walk stops when the digits run out or
        /// digitsCount placeholders are used. Any elements still left, such as leading literals,
        /// are then rendered empty in front.
        /// </summary>
        protected void FormatIntegerPart(DoubleRepresentation value, int startIndex, int endIndex, int digitsCount, bool grouping, NumberFormatContext context, NumberFormatResult result) {
            NumberFormatResult current = new NumberFormatResult();
            int i = startIndex;
            int j = value.FirstDecimal - 1;
            if (j >= 0) {
                int gr = digitsCount;
                int count = 0;
                while (j >= 0 && gr > 0) {
                    INumberFormatElement element = this[i];
                    if (element.IsDigit) {
                        element.Format(value[j], context, current);
                        gr--;
                        j--;
                        // The separator is formatted after the digit into the same piece, so once
                        // prepended it sits to the digit's right: the fourth digit of 1234 becomes
                        // "1," in front of 234.
                        if (grouping && count % 3 == 0 && count != 0)
                            NumberFormatGroupSeparator.Instance.FormatEmpty(context, current);
                        count++;
                    }
                    else
                        element.FormatEmpty(context, current);
                    result.Insert(current);
                    current.Clear();
                    i--;
                }
                // Digits beyond the placeholders are kept only when there is at least one
                // placeholder or a decimal separator. They go through the zero-digit element with
                // grouping continued, so 12345 in three placeholders still shows 12345, not 345.
                if (digitsCount > 0 || decimalSeparatorIndex >= 0) {
                    while (j >= 0) {
                        NumberFormatDigitZero.Instance.Format(value[j], context, current);
                        if (grouping && count % 3 == 0 && count != 0)
                            NumberFormatGroupSeparator.Instance.FormatEmpty(context, current);
                        count++;
                        j--;
                        result.Insert(current);
                        current.Clear();
                    }
                }
            }
            while (i >= endIndex) {
                this[i].FormatEmpty(context, current);
                result.Insert(current);
                current.Clear();
                i--;
            }
            // Merges the error flag of the scratch result used for the pieces and takes its
            // colour.
            result.IsError = result.IsError || current.IsError;
            result.Color = current.Color;
        }
        /// <summary>
        /// Appends fractional digits, from FirstDecimal to DigitCount, into the digit elements from
        /// startIndex forward. Elements left up to endIndex when the digits end render their empty
        /// form, as for a zero value.
        /// </summary>
        void FormatDecimalPart(DoubleRepresentation value, int startIndex, int endIndex, int digitsCount, NumberFormatContext context, NumberFormatResult result) {
            int i = startIndex;
            int j = value.FirstDecimal;
            while (j < value.DigitCount && i < Count) {
                INumberFormatElement element = this[i];
                if (element.IsDigit) {
                    element.Format(value[j], context, result);
                    j++;
                }
                else
                    element.FormatEmpty(context, result);
                i++;
            }
            while (i <= endIndex) {
                this[i].FormatEmpty(context, result);
                i++;
            }
        }
        /// <summary>
        /// A section flagged as the negative part gets no automatic minus; otherwise '-' is
        /// prepended to the whole text.
        /// </summary>
        protected void ApplyNegativeSign(NumberFormatResult result, bool negativeNumber) {
            if (!isNegativePart && negativeNumber)
                result.Insert('-');
        }
        /// <summary>
        /// Returns the number as displayed: scaled, rounded to decimalCount decimals, then returned
        /// to the cell's scale.
        /// </summary>
        public override VariantValue Round(VariantValue value, WorkbookDataContext context) {
            if (!value.IsNumeric)
                return value;
            DoubleRepresentation dValue = new DoubleRepresentation(value.NumericValue, percentCount, displayFactor);
            dValue = dValue.Round(decimalCount);
            // Lowers the exponent by 2 per percent sign and raises it by 3 per display-factor
            // separator, so one % sign and no factor divides the rounded figure by 100.
            dValue.Exponent -= percentCount * 2 - displayFactor * 3;
            return dValue.ToDouble();
        }
        public override void IncreaseDecimal() {
            IncreaseDecimal(Count - 1);
        }
        /// <summary>
        /// Adds a decimal place after the last digit element at or before startIndex. With no
        /// decimals yet, it inserts a separator and a zero digit and records the separator's index,
        /// so 0 becomes 0.0. Otherwise it inserts a clone of that digit, so #.## becomes #.###.
        /// </summary>
        protected void IncreaseDecimal(int startIndex) {
            for (int i = startIndex; i >= 0; i--) {
                INumberFormatElement element = this[i];
                if (!element.IsDigit)
                    continue;
                if (decimalCount == 0) {
                    decimalSeparatorIndex = i + 1;
                    Insert(++i, NumberFormatDecimalSeparator.Instance);
                    Insert(++i, NumberFormatDigitZero.Instance);
                    break;
                }
                Insert(++i, element.Clone());
                break;
            }
            decimalCount++;
        }
        /// <summary>
        /// Does nothing when there are no decimals.
        /// </summary>
        public override void DecreaseDecimal() {
            if (decimalCount == 0)
                return;
            DecreaseDecimal(Count - 1);
        }
        /// <summary>
        /// Removes the last digit element at or before startIndex; when it was the only decimal,
        /// the separator is removed too and the index reset to -1. With decimals present, that
        /// digit follows the separator, so removing it first leaves decimalSeparatorIndex still
        /// pointing at the separator.
        /// </summary>
        protected void DecreaseDecimal(int startIndex) {
            for (int i = startIndex; i >= 0; i--) {
                if (!this[i].IsDigit)
                    continue;
                RemoveAt(i);
                break;
            }
            if (decimalCount == 1) {
                RemoveAt(decimalSeparatorIndex);
                decimalSeparatorIndex = -1;
            }
            decimalCount--;
        }
        /// <summary>
        /// Covers the element list and locale through the base plus every layout field, in step
        /// with Equals.
        /// </summary>
        public override int GetHashCode() {
            return HashCodeCalculator.CalcHashCode32(
                base.GetHashCode(),
                decimalCount,
                grouping ? 1 : 0,
                HashCodeCalculator.CalcHashCode32(
                    decimalSeparatorIndex,
                    displayFactor,
                    integerCount,
                    isNegativePart ? 1 : 0,
                    percentCount)
            );
        }
        /// <summary>
        /// The base check already compares type, element count, locale and each element by
        /// position.
        /// </summary>
        public override bool Equals(object obj) {
            if (!base.Equals(obj))
                return false;
            NumericNumberFormatSimple other = obj as NumericNumberFormatSimple;
            if (other == null)
                return false;
            if (decimalCount != other.decimalCount ||
                decimalSeparatorIndex != other.decimalSeparatorIndex ||
                displayFactor != other.displayFactor ||
                grouping != other.grouping ||
                integerCount != other.integerCount ||
                isNegativePart != other.isNegativePart ||
                percentCount != other.percentCount)
                return false;
            return true;
        }
        /// <summary>
        /// Takes the layout fields from another NumericNumberFormatSimple. base.CopyFrom then
        /// clears the list, refills it with clones of the source's elements and copies the locale,
        /// so the copy shares no elements with its source.
        /// </summary>
        public override void CopyFrom(INumberFormat value) {
            NumericNumberFormatSimple source = value as NumericNumberFormatSimple;
            isNegativePart = source.isNegativePart;
            grouping = source.grouping;
            percentCount = source.percentCount;
            integerCount = source.integerCount;
            decimalCount = source.decimalCount;
            displayFactor = source.displayFactor;
            decimalSeparatorIndex = source.decimalSeparatorIndex;
            AddRange(this);
            base.CopyFrom(value);
        }
        public override SimpleNumberFormat Clone() {
            NumericNumberFormatSimple clone = new NumericNumberFormatSimple();
            clone.CopyFrom(this);
            return clone;
        }
    }
    #endregion
    #region NumericNumberFormatExponent
    /// <summary>
    /// Elements before expIndex form the mantissa, laid out by the base methods; elements from
    /// expIndex on are the exponent digit placeholders, expCount of them. The E and its sign are
    /// not stored as elements, and the base is given no percent or display-factor scaling.
    /// </summary>
    public class NumericNumberFormatExponent : NumericNumberFormatSimple {
        bool explicitSign;
        int expIndex;
        int expCount;
        protected NumericNumberFormatExponent() {
        }
        public NumericNumberFormatExponent(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale,
            int integerCount, int decimalCount, int decimalSeparatorIndex, int expIndex, int expCount, bool explicitSign, bool grouping, bool isNegativePart)
            : base(elements, locale, 0, integerCount, decimalCount, 0, decimalSeparatorIndex, grouping, isNegativePart) {
            this.explicitSign = explicitSign;
            this.expIndex = expIndex;
            this.expCount = expCount;
        }
        /// <summary>
        /// Between mantissa and exponent elements writes E, then + when explicitSign is set, else
        /// -.
        /// </summary>
        public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
            AppendSimple(builder, expIndex - 1, context);
            builder.Append('E');
            builder.Append(explicitSign ? '+' : '-');
            for (int i = expIndex; i < Count; i++)
                this[i].AppendFormat(builder, context);
        }
        /// <summary>
        /// Zero keeps exponent 0 and passes the raw value to each mantissa element. Otherwise the
        /// absolute value is split into a rounded mantissa and an exponent. The mantissa fills the
        /// elements before expIndex and the exponent's magnitude fills the exponent elements
        /// without grouping. One minus for a negative number is prepended to the whole text.
        /// </summary>
        public override NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context) {
            if (!value.IsNumeric)
                return new NumberFormatResult(value.ToText((WorkbookDataContext)context).InlineTextValue);
            NumberFormatResult result = new NumberFormatResult();
            int exponent;
            if (value.NumericValue == 0.0d) {
                exponent = 0;
                for (int i = 0; i < expIndex; i++)
                    this[i].Format(value, context, result);
            }
            else {
                var t = CalculateExponent(value.NumericValue);
                exponent = t.Item2;
                FormatSimple(t.Item1, context, result, expIndex - 1);
            }
            result.Append('E');
            // A negative exponent always shows '-'; a non-negative one shows '+' only with
            // explicitSign.
            if (exponent < 0)
                result.Append('-');
            else if (explicitSign)
                result.Append('+');
            NumberFormatResult result2 = new NumberFormatResult();
            // Walks from the last element back to expIndex; when expCount is above 0, an exponent
            // with more digits than placeholders still prints in full.
            FormatIntegerPart(new DoubleRepresentation(Math.Abs(exponent)), Count - 1, expIndex, expCount, false, context, result2);
            result.Append(result2);
            ApplyNegativeSign(result, value.NumericValue < 0.0d);
            return result;
        }
        /// <summary>
        /// Returns the mantissa, rounded to DecimalCount decimals after the shift, together with
        /// the chosen exponent.
        /// </summary>
        Tuple<DoubleRepresentation, int> CalculateExponent(double numericValue) {
            DoubleRepresentation dValue = new DoubleRepresentation(Math.Abs(numericValue));
            // The exponent is rounded down to a multiple of IntegerCount, which gives
            // engineering-style output. With IntegerCount 3, an exponent of 7 becomes 6, and the
            // mantissa keeps 10 as its integer part.
            int exponent = (int)Math.Floor((double)dValue.Exponent / IntegerCount) * IntegerCount;
            // Because Floor is used, the exponent left after this subtraction lies in
            // 0..IntegerCount-1: -4 with IntegerCount 3 gives -6 and leaves 2, where truncation
            // would give -3 and leave -1.
            dValue.Exponent -= exponent;
            return new Tuple<DoubleRepresentation, int>(dValue.Round(DecimalCount), exponent);
        }
        /// <summary>
        /// Rounds through the same mantissa split and adds the exponent back, giving the number as
        /// displayed; zero is returned unchanged.
        /// </summary>
        public override VariantValue Round(VariantValue value, WorkbookDataContext context) {
            if (!value.IsNumeric || value.NumericValue == 0.0d)
                return value;
            var t = CalculateExponent(value.NumericValue);
            DoubleRepresentation dValue = t.Item1;
            dValue.Exponent += t.Item2;
            return dValue.ToDouble();
        }
        /// <summary>
        /// The new decimal goes into the mantissa only; expIndex moves by the elements inserted, 2
        /// when the first decimal brought a separator, else 1.
        /// </summary>
        public override void IncreaseDecimal() {
            IncreaseDecimal(expIndex - 1);
            expIndex += DecimalCount == 1 ? 2 : 1;
        }
        /// <summary>
        /// expIndex drops by 2 when the last decimal took the separator with it, else by 1.
        /// </summary>
        public override void DecreaseDecimal() {
            if (DecimalCount == 0)
                return;
            DecreaseDecimal(expIndex - 1);
            expIndex -= DecimalCount == 0 ? 2 : 1;
        }
        public override int GetHashCode() {
            return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), expIndex, expCount, explicitSign ? 1 : 0);
        }
        /// <summary>
        /// Exponent fields are compared first, then the shared fields and elements through the
        /// base.
        /// </summary>
        public override bool Equals(object obj) {
            NumericNumberFormatExponent other = obj as NumericNumberFormatExponent;
            if (other == null || expIndex != other.expIndex || expCount != other.expCount || explicitSign != other.explicitSign)
                return false;
            return base.Equals(obj);
        }
        public override void CopyFrom(INumberFormat value) {
            NumericNumberFormatExponent source = value as NumericNumberFormatExponent;
            expIndex = source.expIndex;
            expCount = source.expCount;
            explicitSign = source.explicitSign;
            base.CopyFrom(value);
        }
        public override SimpleNumberFormat Clone() {
            NumericNumberFormatExponent clone = new NumericNumberFormatExponent();
            clone.CopyFrom(this);
            return clone;
        }
    }
    #endregion
    #region NumericNumberFormatFraction
    /// <summary>
    /// DecimalSeparatorIndex holds PreFractionIndex, the last element of the integer part, and
    /// DecimalCount holds FractionSeparatorIndex, the first denominator element. Numerator elements
    /// run from PreFractionIndex+1 to FractionSeparatorIndex-1, denominator elements up to
    /// DivisorIndex-1, and trailing elements from DivisorIndex on; the slash is not an element.
    /// dividentCount and divisorCount count numerator and denominator placeholders.
    /// </summary>
    public class NumericNumberFormatFraction : NumericNumberFormatSimple {
        int dividentCount;
        int divisorCount;
        int divisorIndex;
        protected NumericNumberFormatFraction() { }
        public NumericNumberFormatFraction(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale,
            int percentCount, int integerCount, int preFractionIndex, int fractionSeparatorIndex, int divisorIndex,
            int dividentCount, int divisorCount, bool grouping, bool isNegativePart)
            : base(elements, locale, percentCount, integerCount, fractionSeparatorIndex, 0, preFractionIndex, grouping, isNegativePart) {
            this.dividentCount = dividentCount;
            this.divisorCount = divisorCount;
            this.divisorIndex = divisorIndex;
        }
        protected int PreFractionIndex {
            get { return DecimalSeparatorIndex; }
        }
        protected int FractionSeparatorIndex {
            get { return DecimalCount; }
        }
        protected int DivisorIndex {
            get { return divisorIndex; }
        }
        protected int DivisorCount {
            get { return divisorCount; }
            set { divisorCount = value; }
        }
        protected int DividentCount {
            get { return dividentCount; }
            set { dividentCount = value; }
        }
        /// <summary>
        /// Writes the integer and numerator elements, a '/', then the denominator and trailing
        /// elements.
        /// </summary>
        public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
            AppendSimple(builder, FractionSeparatorIndex - 1, context);
            builder.Append('/');
            for (int i = FractionSeparatorIndex; i < Count; i++)
                this[i].AppendFormat(builder, context);
        }
        /// <summary>
        /// Works on the absolute value times 100 per percent sign. With integer placeholders, whole
        /// and fractional parts are shown separately. Without them, the whole value becomes one
        /// improper fraction, so 1.5 shows as 3/2.
        /// </summary>
        public override NumberFormatResult FormatCore(VariantValue value, NumberFormatContext context) {
            if (!value.IsNumeric)
                return new NumberFormatResult(value.ToText((WorkbookDataContext)context).InlineTextValue);
            NumberFormatResult result = new NumberFormatResult();
            NumberFormatResult cResult = new NumberFormatResult();
            double cValue = Math.Abs(value.NumericValue) * Math.Pow(100, PercentCount);
            double cWhole = Math.Truncate(cValue);
            Tuple<double, int> approx;
            int index = 0;
            if (IntegerCount > 0) {
                approx = CalculateRationalApproximation(cValue - cWhole);
                // Leading non-digit elements are rendered first, so index ends on the first digit
                // element, the left bound of the integer part.
                while (!this[index].IsDigit) {
                    this[index].FormatEmpty(context, result);
                    index++;
                }
                if (cWhole == 0) {
                    FormatZeroIntegerPart(PreFractionIndex, index, context, cResult);
                    // A zero whole part next to a nonzero fraction is replaced by spaces of equal
                    // length, so 0.5 shows a blank integer part before 1/2.
                    if (approx.Item1 != 0) {
                        int length = cResult.Text.Length;
                        cResult.Clear();
                        cResult.Append(' ', length);
                    }
                }
                else {
                    DoubleRepresentation dWhole = new DoubleRepresentation(cWhole);
                    FormatIntegerPart(dWhole, PreFractionIndex, index, IntegerCount, Grouping, context, cResult);
                }
                result.Append(cResult);
            }
            else
                approx = CalculateRationalApproximation(cValue);
            double divident = approx.Item1;
            int divisor = approx.Item2;
            cResult.Clear();
            // A zero numerator is still formatted as 0/divisor. When an integer part is shown, it
            // is blanked to equal width, so 3 shows as 3 plus spaces; without one, 0 shows as 0/1.
            if (divident == 0) {
                FormatZeroIntegerPart(FractionSeparatorIndex - 1, PreFractionIndex + 1, context, cResult);
                cResult.Append('/');
                FormatDivisor(divisor, DivisorIndex, context, cResult);
                if (IntegerCount > 0) {
                    int length = cResult.Text.Length;
                    cResult.Clear();
                    cResult.Append(' ', length);
                }
            }
            else {
                // The numerator is right-aligned in its placeholders by FormatIntegerPart, without
                // grouping.
                FormatIntegerPart(new DoubleRepresentation(divident), FractionSeparatorIndex - 1, PreFractionIndex + 1, dividentCount, false, context, cResult);
                cResult.Append('/');
                FormatDivisor(divisor, DivisorIndex, context, cResult);
            }
            result.Append(cResult);
            index = DivisorIndex;
            while (index < Count) {
                this[index].FormatEmpty(context, result);
                index++;
            }
            ApplyNegativeSign(result, value.NumericValue < 0);
            return result;
        }
        /// <summary>
        /// Walks elements from startIndex down to endIndex, prepending their empty forms. The first
        /// digit element met, the rightmost, instead gets a single zero from DigitToChar(0);
        /// elements to its left render their empty form only.
        /// </summary>
        void FormatZeroIntegerPart(int startIndex, int endIndex, NumberFormatContext context, NumberFormatResult result) {
            NumberFormatResult current = new NumberFormatResult();
            int i = startIndex;
            while (i >= endIndex) {
                INumberFormatElement element = this[i];
                if (element.IsDigit) {
                    char zero = context.DigitToChar(0);
                    result.Insert(zero);
                    i--;
                    break;
                }
                else
                    element.FormatEmpty(context, current);
                result.Insert(current);
                current.Clear();
                i--;
            }
            while (i >= endIndex) {
                this[i].FormatEmpty(context, current);
                result.Insert(current);
                current.Clear();
                i--;
            }
            result.IsError = result.IsError || current.IsError;
            result.Color = current.Color;
        }
        /// <summary>
        /// Writes the divisor's digits left to right into the denominator elements before endIndex.
        /// p starts at 10 to the digit count, 100 for 16, and each digit element takes the next
        /// leading digit: 1, then 6. Placeholders left over render their empty form, so the
        /// denominator is left-aligned, unlike the numerator.
        /// </summary>
        protected virtual void FormatDivisor(int divisor, int endIndex, NumberFormatContext context, NumberFormatResult result) {
            int p = (int)Math.Pow(10, Math.Truncate(Math.Log10(divisor)) + 1);
            int rem;
            int i = FractionSeparatorIndex;
            while (p > 1 && i < endIndex) {
                INumberFormatElement element = this[i];
                if (element.IsDigit) {
                    p /= 10;
                    rem = divisor % p;
                    element.Format((divisor - rem) / p, context, result);
                    divisor = rem;
                }
                else
                    element.FormatEmpty(context, result);
                i++;
            }
            while (i < endIndex) {
                this[i].FormatEmpty(context, result);
                i++;
            }
        }
        /// <summary>
        /// Finds the fraction nearest the fractional part whose denominator is below
        /// 10^divisorCount, capped at 10^7. It runs a mediant search between bounds num1/num2
        /// (lower) and den1/den2 (upper), starting from 0/1 and 1/1 and keeping the closest
        /// candidate. The numerator returned includes the whole part times the denominator. For 0.3
        /// with divisorCount 1, mediants 1/2, 1/3, 1/4 and 2/7 are tried and 2/7 wins, since
        /// denominators stop at 9.
        /// </summary>
        protected virtual Tuple<double, int> CalculateRationalApproximation(double value) {
            double intPart = Math.Truncate(value);
            value -= intPart;
            // Fractional parts below 1E-7 count as whole numbers and return intPart over 1.
            if (value == 0 || value < 1E-7) //double precision
                return new Tuple<double, int>(intPart, 1);
            int num1 = 0;
            int num2 = 1;
            int den1 = 1;
            int den2 = 1;
            double approx;
            int num, den;
            if (Math.Abs(value) < Math.Abs(value - den1)) {
                approx = Math.Abs(value);
                num = num1;
                den = num2;
            }
            else {
                approx = Math.Abs(value - den1);
                num = den1;
                den = den2;
            }
            int maxDivisor = (int)Math.Pow(10, Math.Min(divisorCount, 7));
            while ((num2 + den2) < maxDivisor) {
                int num3 = num1 + den1; //mediant
                int den3 = num2 + den2;
                // A mediant above the value becomes the new upper bound, otherwise the new lower
                // bound, narrowing the interval around the value.
                if (value * den3 < num3) {
                    den1 = num3;
                    den2 = den3;
                }
                else {
                    num1 = num3;
                    num2 = den3;
                }
                double mediant = num3 / (double)den3;
                double diff = Math.Abs(value - mediant);
                if (diff < approx) {
                    approx = diff;
                    num = num3;
                    den = den3;
                }
            }
            return new Tuple<double, int>(num + intPart * den, den);
        }
        /// <summary>
        /// Returns the value the fraction stands for, with the original sign restored.
        /// </summary>
        public override VariantValue Round(VariantValue value, WorkbookDataContext context) {
            if (!value.IsNumeric)
                return value;
            double d = value.NumericValue;
            Tuple<double, int> appr = CalculateRationalApproximation(Math.Abs(d) * Math.Pow(100, PercentCount));
            // Divides by 10^(2·PercentCount) to reverse the percent scaling applied before the
            // approximation.
            return (VariantValue)(Math.Sign(d) * (appr.Item1 / appr.Item2) / Math.Pow(10, PercentCount * 2));
        }
        /// <summary>
        /// Decimal edits do nothing here; the base versions would treat DecimalCount, which holds
        /// FractionSeparatorIndex in this class, as a count of decimals.
        /// </summary>
        public override void IncreaseDecimal() {
        }
        public override void DecreaseDecimal() {
        }
        public override int GetHashCode() {
            return HashCodeCalculator.CalcHashCode32(base.GetHashCode(), dividentCount, divisorCount, divisorIndex);
        }
        public override bool Equals(object obj) {
            if (!base.Equals(obj))
                return false;
            NumericNumberFormatFraction other = obj as NumericNumberFormatFraction;
            if (other == null)
                return false;
            if (dividentCount != other.dividentCount || divisorCount != other.divisorCount || divisorIndex != other.divisorIndex)
                return false;
            return true;
        }
        /// <summary>
        /// Copies the fraction fields, then the base copies the shared fields and clones the
        /// elements.
        /// </summary>
        public override void CopyFrom(INumberFormat value) {
            NumericNumberFormatFraction source = value as NumericNumberFormatFraction;
            dividentCount = source.dividentCount;
            divisorCount = source.divisorCount;
            divisorIndex = source.divisorIndex;
            base.CopyFrom(value);
        }
        public override SimpleNumberFormat Clone() {
            NumericNumberFormatFraction clone = new NumericNumberFormatFraction();
            clone.CopyFrom(this);
            return clone;
        }
    }
    #endregion
    #region NumericNumberFormatFractionExcplicit
    /// <summary>
    /// The DivisorCount slot holds the fixed denominator value rather than a digit count.
    /// Denominator elements are rendered empty and the number is written after them.
    /// </summary>
    public class NumericNumberFormatFractionExcplicit : NumericNumberFormatFraction {
        protected NumericNumberFormatFractionExcplicit() {
        }
        public NumericNumberFormatFractionExcplicit(IEnumerable<INumberFormatElement> elements, NumberFormatDisplayLocaleId locale,
            int percentCount, int integerCount, int preFractionIndex, int fractionSeparatorIndex, int divisorIndex,
            int dividentCount, int divisor, bool grouping, bool isNegativePart)
            : base(elements, locale, percentCount, integerCount, preFractionIndex, fractionSeparatorIndex, divisorIndex, dividentCount, divisor, grouping, isNegativePart) {
        }
        int ExplicitDivisor {
            get { return DivisorCount; }
        }
        /// <summary>
        /// The divisor number is written between the denominator elements and the trailing
        /// elements.
        /// </summary>
        public override void AppendFormat(StringBuilder builder, WorkbookDataContext context) {
            AppendSimple(builder, FractionSeparatorIndex - 1, context);
            builder.Append('/');
            for (int i = FractionSeparatorIndex; i < DivisorIndex; i++)
                this[i].AppendFormat(builder, context);
            builder.Append(ExplicitDivisor);
            for (int i = DivisorIndex; i < Count; i++)
                this[i].AppendFormat(builder, context);
        }
        protected override void FormatDivisor(int divisor, int endIndex, NumberFormatContext context, NumberFormatResult result) {
            for (int i = FractionSeparatorIndex; i < endIndex; i++)
                this[i].FormatEmpty(context, result);
            result.Append(ExplicitDivisor); //explicit divisor
        }
        /// <summary>
        /// Rounds the fractional part times the divisor, halves away from zero, and adds the whole
        /// part times the divisor. 2.3 over 8 gives 18/8, and 0.3125 over 8 gives 3/8 since 2.5
        /// rounds up. In mixed form only the fractional part arrives, so 2.3 shows as 2 2/8.
        /// </summary>
        protected override Tuple<double, int> CalculateRationalApproximation(double value) {
            double intPart = Math.Truncate(value);
            double fracPart = Math.Round((value - intPart) * ExplicitDivisor, 0, MidpointRounding.AwayFromZero);
            return new Tuple<double, int>(fracPart + (intPart * ExplicitDivisor), ExplicitDivisor);
        }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        /// <summary>
        /// Requires the explicit type, so a plain fraction format with the same fields is not equal
        /// to this one.
        /// </summary>
        public override bool Equals(object obj) {
            if (!(obj is NumericNumberFormatFractionExcplicit))
                return false;
            return base.Equals(obj);
        }
        public override SimpleNumberFormat Clone() {
            NumericNumberFormatFractionExcplicit clone = new NumericNumberFormatFractionExcplicit();
            clone.CopyFrom(this);
            return clone;
        }
    }
    #endregion
}
