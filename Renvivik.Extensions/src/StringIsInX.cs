using System;
using System.Linq;

namespace Renvivik.Extensions
{
    /// <summary>
    /// String membership with a chosen comparison, e.g. key.IIsIn(StringComparison.OrdinalIgnoreCase, "@A", "@B").
    /// </summary>
    public static class StringIsInX
    {
        public static bool IIsIn(this string s, StringComparison comparison, params string[] values)
        {
            return values != null && values.Any(v => string.Equals(s, v, comparison));
        }
    }
}
