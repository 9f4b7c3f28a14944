using System.Collections.Generic;

namespace Renvivik.Extensions
{
    public static class DictionaryX
    {
        /// <summary>
        /// Fills "{Key}" markers from the dictionary, e.g. "{Description} ({DiscountPercent}%)";
        /// markers without a key stay as they are.
        /// </summary>
        public static string IApplyTemplate(this IDictionary<string, object> values, string aTemplate)
        {
            var result = aTemplate ?? "";
            if (values == null) return result;
            foreach (var kv in values)
                result = result.Replace("{" + kv.Key + "}", kv.Value.IToString(""));
            return result;
        }
    }
}
