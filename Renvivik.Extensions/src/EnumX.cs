using System;
using System.ComponentModel;
using System.Linq;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Enum helpers. An enum member's string value is its Description attribute, else its name.
    /// </summary>
    public static class EnumX
    {
        public static string GetStringValue(this Enum e)
        {
            var field = e.GetType().GetField(e.ToString());
            var attr = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            return attr != null ? attr.Description : e.ToString();
        }

        /// <summary>
        /// The member whose string value (or name) is the given text, ignoring case; default(T) if none.
        /// </summary>
        public static T GetValueFromDescription<T>(this string description) where T : struct, Enum
        {
            foreach (T value in Enum.GetValues(typeof(T)))
            {
                if (string.Equals(((Enum)(object)value).GetStringValue(), description, StringComparison.OrdinalIgnoreCase))
                    return value;
            }
            T parsed;
            return Enum.TryParse(description, true, out parsed) ? parsed : default(T);
        }

        public static bool IIs(this Enum e, Enum value)
        {
            return e != null && e.Equals(value);
        }

        /// <summary>
        /// Adds a flag to a [Flags] value, e.g. Student.IInclude(PastStudent).
        /// </summary>
        public static T IInclude<T>(this T e, T flag) where T : struct, Enum
        {
            return (T)Enum.ToObject(typeof(T), Convert.ToInt64(e) | Convert.ToInt64(flag));
        }
    }
}
