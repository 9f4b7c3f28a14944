using System.Text.RegularExpressions;

namespace Renvivik.Utilities
{
    /// <summary>
    /// Helpers for texts that may hold HTML markup.
    /// </summary>
    public static class RenvivikHtmlUtils
    {
        private static readonly Regex HtmlTag = new Regex(@"<\s*/?\s*[a-zA-Z][a-zA-Z0-9]*(\s[^<>]*)?/?\s*>", RegexOptions.Compiled);

        /// <summary>
        /// True when the text holds at least one HTML tag, e.g. "&lt;p&gt;x&lt;/p&gt;".
        /// </summary>
        public static bool IIsHtml(this string text)
        {
            return !string.IsNullOrEmpty(text) && HtmlTag.IsMatch(text);
        }

        /// <summary>
        /// The text as HTML: markup as it is, plain text encoded with its line breaks kept; the
        /// error text if the text cannot be shown.
        /// </summary>
        public static string DisplayHtml(string text, string errorText)
        {
            try
            {
                if (text.IIsHtml())
                    return text;
                return System.Web.HttpUtility.HtmlEncode(text ?? "").Replace("\r\n", "<br />").Replace("\n", "<br />");
            }
            catch
            {
                return errorText;
            }
        }
    }
}
