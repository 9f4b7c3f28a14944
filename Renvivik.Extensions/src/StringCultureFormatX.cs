using System.Globalization;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Formats a string in the current culture, e.g. "{0}: {1}".CurrentCultureFormat(message, path).
    /// </summary>
    public static class StringCultureFormatX
    {
        public static string CurrentCultureFormat(this string format, params object[] args)
        {
            return string.Format(CultureInfo.CurrentCulture, format, args);
        }
    }
}
