/*
 * Prepares cell text for single-line display. GetSingleLine joins the lines of a multi-line string
 * with single spaces and then, like GetText, cuts the result to 1024 characters.
 * ReplaceLeadingSpaces turns the spaces at the start of each line into no-break spaces.
 * SuppressZeroWidthCharacters drops zero-width space, non-joiner and joiner characters, following
 * the rule given at that method.
 */
using System;
using System.Text;

namespace DevExpress.XtraSpreadsheet.Layout.Engine {
    public static class SingleLineTextHelper {
        #region Fields
        private const int maxCharactersInSingleLineText = 1024;
        #endregion

        /// <summary>
        /// Text without any line break passes through to GetText unchanged; a null text throws at
        /// the Split call.
        /// </summary>
        public static string GetSingleLine(string text) {
            // Blank lines, and any empty part left between the two halves of a CR LF pair, are
            // skipped below, so "a\r\n\r\nb" becomes "a b".
            string[] parts = text.Split(new string[] { "\r", "\n", "\r\n" }, StringSplitOptions.None);
            if (parts.Length > 1) {
                StringBuilder result = new StringBuilder();
                bool prevPartEndsWithSpace = false;
                foreach (string part in parts) {
                    if (string.IsNullOrEmpty(part))
                        continue;
                    if (prevPartEndsWithSpace)
                        result.Append(" ");
                    result.Append(part);
                    // The flag is set when the part does not end with a space, so a separating
                    // space is added only where one is missing: "ab\ncd" and "ab \ncd" both give
                    // "ab cd".
                    prevPartEndsWithSpace = !part.EndsWith(" ");
                }
                text = result.ToString();
            }
            return GetText(text);
        }
        #region GetText
        public static string GetText(string text) {
            // Text of 1024 characters or fewer is returned as is; longer text keeps only its first
            // 1024 characters.
            if (text.Length <= maxCharactersInSingleLineText)
                return text;
            return text.Substring(0, maxCharactersInSingleLineText);
        }
        #endregion
        #region ReplaceLeadingSpaces
        public static string ReplaceLeadingSpaces(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            StringBuilder result = new StringBuilder();
            // The flag marks the start of a line. It is true at the beginning and after each CR or
            // LF, so "  a b" becomes two no-break spaces followed by "a b".
            bool leadingSpaceWasReplaced = true;
            foreach (char ch in text) {
                if (ch == ' ')
                    result.Append(leadingSpaceWasReplaced ? '\u00A0' : ch);
                else {
                    result.Append(ch);
                    if (ch == '\r' || ch == '\n')
                        leadingSpaceWasReplaced = true;
                    else
                        leadingSpaceWasReplaced = false;
                }
            }
            return result.ToString();
        }
        #endregion

        public static string SuppressZeroWidthCharacters(string text) {
            if (string.IsNullOrEmpty(text))
                return text;
            const char firstAffectedCharacter = '\u200B';
            const char lastAffectedCharacter = '\u200D';
            const char firstCharacterPreservingAll = '\u6000';
            StringBuilder result = new StringBuilder();
            bool preserveAllCharacters = false;
            foreach (char ch in text) {
                if (preserveAllCharacters || (ch < firstAffectedCharacter) || (ch > lastAffectedCharacter)) {
                    result.Append(ch);
                    preserveAllCharacters |= ch >= firstCharacterPreservingAll;
                }
            }
            return result.ToString();
        }
    }
}
