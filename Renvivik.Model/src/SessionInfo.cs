/*
 * Keeps one lazily created instance of the derived type T per web session, or in the process-wide
 * MemoryCache when there is no HttpContext. Current reads the stored Lazy<T>, stores a new one
 * when none is found, then returns its value, so T is built on first access.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Runtime.Caching;

namespace Renvivik.Model
{
    public class SessionInfo<T> where T : SessionInfo<T>, new()
    {
        private static readonly ObjectCache _cache = MemoryCache.Default;

        /// <summary>
        /// The key is the full name of the closed generic type, so SessionInfo&lt;MySession&gt;
        /// gets a different slot from any other T.
        /// </summary>
        private static string Key => typeof(SessionInfo<T>).FullName;

        private static Lazy<T> Value
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current.Session[Key] as Lazy<T>;

                return _cache.Get(Key) as Lazy<T>;
            }
            set
            {
                if (HttpContext.Current != null)
                    HttpContext.Current.Session[Key] = value;
                else
                    // The cache copy is written only without a web request, with a 10 minute
                    // sliding expiry; the getter reads only the session while a request exists.
                    _cache.Set(Key, value, new CacheItemPolicy { SlidingExpiration = TimeSpan.FromMinutes(10) }, null);
            }
        }

         public static T Current
        {
            get
            {
                var current = Value;

                // A missing entry, or an expired cache entry, leads to a fresh Lazy<T> that is
                // stored before its value is read.
                if (current == null)
                {
                    Value = current = new Lazy<T>();
                }

                // Lazy<T>.Value runs T's parameterless constructor, which the new() constraint
                // requires, only on its first read.
                return current.Value;
            }
        }

    }
}
