/*
 * Builds or extends the fill sequences used when source cells are extended into a target range.
 * CreateNewOrContinue looks at one cell per call. Numbers feed a date-time or numeric sequence
 * depending on the cell's number format. Text is matched first against the culture's day and month
 * names, then against a pattern of text with a leading or trailing number. A sequence passed in is
 * kept when its kind matches and replaced otherwise, so the caller threads the returned sequence
 * through successive calls, and null means the cell cannot start or continue one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using DevExpress.Office;
using DevExpress.Office.Localization;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using Array = System.Array;
namespace DevExpress.XtraSpreadsheet.Model.CopyOperation {
    #region SequenceFactory
    public static class SequenceFactory {
        public static ISequence CreateNewOrContinue(ISequence sequence, ICell sourceCell, bool reverse, WorkbookDataContext context) {
            // Missing cells and formula cells end the series, and the caller gets null.
            if (sourceCell == null || sourceCell.HasFormula)
                return null;
            VariantValue val = sourceCell.Value;
            if (val.IsNumeric) {
                // A number counts as a date only if it is a valid serial in the workbook's date
                // system and the cell has a date or time format; otherwise it is a plain number.
                if (!WorkbookDataContext.IsErrorDateTimeSerial(val.NumericValue, context.DateSystem) && sourceCell.FormatInfo.NumberFormatInfo.IsDateTime) {
                    if (sequence == null || sequence.Type != SequenceType.DateTime)
                        sequence = new DateTimeSequence(reverse, context);
                }
                else {
                    if (sequence == null || sequence.Type != SequenceType.Numeric)
                        sequence = new NumericSequence(reverse);
                }
                // The sequence is non-null here in both branches, because an absent or mismatched
                // one was just replaced.
                sequence.AddValue(val);
            }
            else if (val.IsText) {
                string text = val.ToText(context).InlineTextValue;
                // Name lists are tried before the number pattern, and a match returns at once.
                ISequence newSequence = SequenceFactory.GetNameSequence(sequence as NameSequence, text, reverse, context.Culture);
                if (newSequence != null) {
                    sequence = newSequence;
                    sequence.AddValue(text);
                    return sequence;
                }
                // Falls back to text with an embedded number; a null result means the cell ends
                // the sequence.
                sequence = SequenceFactory.GetTextSequenceAndAddValue(sequence as TextSequence, text, reverse);
            }
            else
                sequence = null;
            return sequence;
        }
        /// <summary>
        /// Checks full day names, abbreviated day names, month names and abbreviated month names in
        /// that order, ignoring case, and the first list containing the value wins. An existing
        /// sequence of the same name type is returned unchanged; otherwise a new one over that list
        /// is made.
        /// </summary>
        private static NameSequence GetNameSequence(NameSequence sequence, string value, bool reverse, CultureInfo culture) {
            DateTimeFormatInfo dateTimeInfo = culture.DateTimeFormat;
            string[] dayNames = dateTimeInfo.DayNames;
            if (dayNames.Contains(value)) {
                if (sequence != null && sequence.NameType == NameSequenceType.Day)
                    return sequence;
                return new NameSequence(reverse, dayNames, NameSequenceType.Day);
            }
            dayNames = dateTimeInfo.AbbreviatedDayNames;
            if (dayNames.Contains(value)) {
                if (sequence != null && sequence.NameType == NameSequenceType.AbbreviatedDay)
                    return sequence;
                return new NameSequence(reverse, dayNames, NameSequenceType.AbbreviatedDay);
            }
            dayNames = dateTimeInfo.MonthNames;
            // DateTimeFormatInfo month arrays have a thirteenth entry for thirteen-month
            // calendars; resizing to twelve drops it so the cycle has twelve names.
            Array.Resize(ref dayNames, 12);
            if (dayNames.Contains(value)) {
                if (sequence != null && sequence.NameType == NameSequenceType.Month)
                    return sequence;
                return new NameSequence(reverse, dayNames, NameSequenceType.Month);
            }
            dayNames = dateTimeInfo.AbbreviatedMonthNames;
            Array.Resize(ref dayNames, 12);
            if (dayNames.Contains(value)) {
                if (sequence != null && sequence.NameType == NameSequenceType.AbbreviatedMonth)
                    return sequence;
                return new NameSequence(reverse, dayNames, NameSequenceType.AbbreviatedMonth);
            }
            return null;
        }
        /// <summary>
        /// Holds the split of a text into its root (the text with the digits removed), the index
        /// where the digits stood, their value, and a digit count that is non-zero only when
        /// leading zeros must be kept.
        /// </summary>
        class TextSequenceParsingResult {
            public TextSequenceParsingResult(string root, int numberIndex, long numericValue, int digitsCount) {
                this.Root = root;
                this.NumberIndex = numberIndex;
                this.NumericValue = numericValue;
                this.DigitsCount = digitsCount;
            }
            public long NumericValue { get; set; }
            public int NumberIndex { get; set; }
            public string Root { get; set; }
            public int DigitsCount { get; set; }
        }
        static char StaringRepresentation = '0';
        static char EndingRepresentation = '9';
        /// <summary>
        /// Limits on the embedded number are at most ten digits and a value no larger than the
        /// unsigned 32-bit maximum; anything longer or larger means the text is not a sequence.
        /// </summary>
        static int AcceptableNumberOfDigits = 10;
        static long MaxNumericValue = 4294967295;
        static TextSequence GetTextSequenceAndAddValue(TextSequence sequence, string value, bool reverse) {
            if (string.IsNullOrEmpty(value))
                return null;
            SequenceFactory.TextSequenceParsingResult parsingResult = TryParseLeadingNumber(value);
            if (parsingResult == null) {
                parsingResult = TryParseTrailingNumber(value);
                if (parsingResult == null)
                    return null;
            }
            // Roots are compared ignoring case, so "Item 1" followed by "item 2" continues one
            // sequence, while a different root starts a new one.
            if (sequence == null || StringExtensions.CompareInvariantCultureIgnoreCase(sequence.Root, parsingResult.Root) != 0)
                sequence = CreateTextSequence(reverse, parsingResult.Root, parsingResult.NumberIndex, parsingResult.DigitsCount);
            sequence.AddValue((double)parsingResult.NumericValue);
            return sequence;
        }
        static TextSequence CreateTextSequence(bool reverse, string root, int numberIndex, int digitsCount) {
            // A non-zero count means the number was written with leading zeros, so the variant
            // that pads to that width is used.
            if (digitsCount > 0)
                return new TextSequenceWithZeros(reverse, root, numberIndex, digitsCount);
            return new TextSequence(reverse, root, numberIndex);
        }
        /// <summary>
        /// Accepts only text whose first non-space characters are ASCII digits followed by
        /// whitespace, such as "12 apples"; "12" alone or "12a" returns null.
        /// </summary>
        static SequenceFactory.TextSequenceParsingResult TryParseLeadingNumber(string text) {
            int length = text.Length;
            int index = -1;
            while (++index < length && Char.IsWhiteSpace(text[index])) ;
            if (index == length || !IsDigit(text[index]))
                return null;
            int firstIndex = index;
            while (++index < length && IsDigit(text[index])) ;
            if (index == length || !Char.IsWhiteSpace(text[index]))
                return null;
            return GetTextParsingResult(text, firstIndex, index - 1, false);
        }
        /// <summary>
        /// Accepts text ending in ASCII digits once trailing whitespace is skipped, with anything
        /// or nothing before them, so both "Q3" and "42" parse.
        /// </summary>
        static SequenceFactory.TextSequenceParsingResult TryParseTrailingNumber(string text) {
            int index = text.Length;
            while (--index >= 0 && Char.IsWhiteSpace(text[index])) ;
            if (index == -1 || !IsDigit(text[index]))
                return null;
            int lastIndex = index;
            while (--index >= 0 && IsDigit(text[index])) ;
            int firstIndex = index + 1;
            return GetTextParsingResult(text, firstIndex, lastIndex, true);
        }
        /// <summary>
        /// Builds the value right to left while zeroIndex tracks the leftmost non-zero digit. For
        /// "A007" the digits span 1..3 and zeroIndex ends at 3, giving value 7 and root "A". Since
        /// needExpand is true and 3 &gt; 1, the count 3 is kept for padding. "A70" keeps 0.
        /// </summary>
        static SequenceFactory.TextSequenceParsingResult GetTextParsingResult(string text, int firstIndex, int lastIndex, bool needExpand) {
            int digitsCount = lastIndex - firstIndex + 1;
            if (digitsCount > AcceptableNumberOfDigits)
                return null;
            long zeroRank = 1;
            long numericValue = 0;
            int zeroIndex = lastIndex;
            for (int i = lastIndex; i >= firstIndex; i--) {
                char c = text[i];
                if (c > StaringRepresentation)
                    zeroIndex = i;
                numericValue += (int)(c - StaringRepresentation) * zeroRank;
                zeroRank *= 10;
            }
            // Ten digits can still exceed the 32-bit limit, as with 9999999999, so the value is
            // checked as well.
            if (numericValue > MaxNumericValue)
                return null;
            return new SequenceFactory.TextSequenceParsingResult(text.Remove(firstIndex, digitsCount), firstIndex, numericValue, needExpand && zeroIndex > firstIndex ? digitsCount : 0);
        }
        static bool IsDigit(char c) {
            return c >= StaringRepresentation && c <= EndingRepresentation;
        }
        /// <summary>
        /// Matches cell text against culture name lists case-insensitively with invariant culture
        /// rules, returning -1 when there is no match.
        /// </summary>
        internal static int IndexOf(this string[] names, string value) {
            for (int i = 0; i < names.Length; i++)
                if (StringExtensions.CompareInvariantCultureIgnoreCase(names[i], value) == 0)
                    return i;
            return -1;
        }
        internal static bool Contains(this string[] names, string value) {
            return names.IndexOf(value) >= 0;
        }
    }
    #endregion
}
