using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Renvivik.Extensions
{
    /// <summary>
    /// Null-tolerant helpers over sequences: a null source counts as empty.
    /// </summary>
    public static class EnumerableX
    {
        /// <summary>
        /// True when o equals any of the given values, e.g. 3.IIsIn(1, 2, 3).
        /// </summary>
        public static bool IIsIn<T>(this T o, params T[] values)
        {
            return values != null && values.Contains(o);
        }

        public static IEnumerable<string> ITrim(this IEnumerable<string> source)
        {
            return (source ?? Enumerable.Empty<string>()).Select(s => s.ITrim());
        }

        public static IEnumerable<TResult> ISelect<T, TResult>(this IEnumerable<T> source, Func<T, TResult> selector)
        {
            return (source ?? Enumerable.Empty<T>()).Select(selector);
        }

        public static IEnumerable<T> IWhere<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return (source ?? Enumerable.Empty<T>()).Where(predicate);
        }

        public static T IFirstOrDefault<T>(this IEnumerable<T> source)
        {
            return (source ?? Enumerable.Empty<T>()).FirstOrDefault();
        }

        public static T IFirstOrDefault<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return (source ?? Enumerable.Empty<T>()).FirstOrDefault(predicate);
        }

        public static bool IAny<T>(this IEnumerable<T> source)
        {
            return source != null && source.Any();
        }

        public static bool IAny<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source != null && source.Any(predicate);
        }

        public static bool IIsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.IAny();
        }

        public static T[] IToArray<T>(this IEnumerable<T> source)
        {
            return (source ?? Enumerable.Empty<T>()).ToArray();
        }

        public static List<T> IToList<T>(this IEnumerable<T> source)
        {
            return (source ?? Enumerable.Empty<T>()).ToList();
        }

        public static IEnumerable<T> IDistinct<T>(this IEnumerable<T> source, IEqualityComparer<T> comparer = null)
        {
            return (source ?? Enumerable.Empty<T>()).Distinct(comparer ?? EqualityComparer<T>.Default);
        }

        /// <summary>
        /// Aggregate that gives default(T) for an empty sequence instead of throwing.
        /// </summary>
        public static T IAggregate<T>(this IEnumerable<T> source, Func<T, T, T> func)
        {
            return source.IAny() ? source.Aggregate(func) : default(T);
        }

        /// <summary>
        /// True when every one of the values is in the source (ignoring case for strings).
        /// </summary>
        public static bool IContainsAll(this IEnumerable<string> source, IEnumerable<string> values)
        {
            var set = new HashSet<string>(source ?? Enumerable.Empty<string>(), StringComparer.OrdinalIgnoreCase);
            return (values ?? Enumerable.Empty<string>()).All(set.Contains);
        }

        /// <summary>
        /// True when the dictionary holds every one of the keys.
        /// </summary>
        public static bool IContainsKey<TKey>(this IDictionary<TKey, object> dict, object[] keys)
        {
            return dict != null && (keys ?? new object[0]).All(k => k is TKey && dict.ContainsKey((TKey)k));
        }

        public static IEnumerable<TKey> IGetKeys<TKey, TValue>(this IEnumerable<KeyValuePair<TKey, TValue>> source)
        {
            return (source ?? Enumerable.Empty<KeyValuePair<TKey, TValue>>()).Select(kv => kv.Key).ToList();
        }

        /// <summary>
        /// Joins the items, each written through the format ("{0}" by default), e.g. [1,2].IJoinString(",") = "1,2".
        /// </summary>
        public static string IJoinString<T>(this IEnumerable<T> source, string separator, string format = "{0}")
        {
            return string.Join(separator, (source ?? Enumerable.Empty<T>()).Select(i => string.Format(format, i)));
        }

        /// <summary>
        /// Comma separated values, e.g. for a "@SeqList" parameter.
        /// </summary>
        public static string IToCsv<T>(this IEnumerable<T> source)
        {
            return source.IJoinString(",");
        }

        /// <summary>
        /// One column per public property, one row per item (e.g. for a table-valued parameter).
        /// </summary>
        public static DataTable IToDataTable<T>(this IEnumerable<T> source)
        {
            var dt = new DataTable(typeof(T).Name);
            var props = TypeDescriptor.GetProperties(typeof(T)).Cast<PropertyDescriptor>().ToList();
            foreach (var p in props)
                dt.Columns.Add(p.Name, Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType);
            foreach (var item in source ?? Enumerable.Empty<T>())
                dt.Rows.Add(props.Select(p => p.GetValue(item) ?? DBNull.Value).ToArray());
            return dt;
        }
    }
}
