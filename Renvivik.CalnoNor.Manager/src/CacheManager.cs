using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using static Renvivik.CalnoNor.Manager.SynComPortSessionManager;
using static Renvivik.Extensions.ObjectX;
using static Renvivik.Extensions.StringX;
using static Renvivik.Extensions.EnumX;
using Renvivik.Extensions;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// The CacheManager is a utility to assist Web developers in the programming
    /// task of caching each user's objects in order to speed up the execution of the
    /// application. 
    /// </summary>
    public static class CacheManager
    {
        private const string LAST_FLUSH_KEY = "ApplicationLevel.LastFlushed";

        /// <summary>
        /// Stored an object in the cache.
        /// </summary>
        /// <param name="key">The key which will be used to retrieve the object from the cache.</param>
        /// <param name="value">The actual value that will be stored in the cache.</param>
        /// <param name="scope">The scope of the cache value.  This determines how long the item will persist and the association with the current user.</param>
        public static void Insert(string key, object value)
        {
            Insert(key, value, CacheScope.Session);
        }

        public static void Insert(string key, object value, CacheScope scope)
        {
            // A null value is never stored, so callers cannot cache "no result"; a later Get
            // returns null and the loader runs again.
            if (value == null)
            {
                return;
            }
            if (scope == CacheScope.Session)
            {
                //Set the time that the object will live in the cache
                HttpContext.Current.Cache.Insert(key, value, null, System.Web.Caching.Cache.NoAbsoluteExpiration, new TimeSpan(0, 10, 0), System.Web.Caching.CacheItemPriority.BelowNormal, null);
            }
            else if (scope == CacheScope.Application || scope == CacheScope.All)
            {
                //Set the time that the object will live in the cache
                HttpContext.Current.Cache.Insert(key, value, null, DateTime.Now.AddMinutes(30), System.Web.Caching.Cache.NoSlidingExpiration, System.Web.Caching.CacheItemPriority.High, null);
            }
        }


        /// <summary>
        /// Gets a value from the cache
        /// </summary>
        /// <param name="key"></param>
        /// <returns>returns null if value was not stored in cache, or stored value in cache.   </returns>
        public static object Get(string key)
        {
            return Get(key, null);
        }
        /// <summary>
        /// Gets a value from the cache.  You pass an OnValueNotCached method.
        /// If the value you require is not in the cache, the function you passed will be called to return the value
        /// to be cached.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="OnValueNotCached"></param>
        /// <returns></returns>
        public static object Get(string key, Func<object> OnValueNotCached)
        {
            object value = null;

            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                {
                    value = HttpContext.Current.Cache.Get(key);
                }
            }
            // The loader result is returned but not inserted into the cache; callers must Insert
            // it themselves if they want it kept.
            if (OnValueNotCached != null && value == null)
            {
                return OnValueNotCached();
            }

            return value;
        }

        /// <summary>
        /// Typesafe way to get an object from the cache.   
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="key"></param>
        /// <returns></returns>
        public static T Get<T>(string key)
        {
            T tReturn = default(T);

            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                {
                    // Unlike the untyped Get, this converts through ITo, so a missing key yields
                    // whatever ITo gives for null rather than throwing on a cast.
                    tReturn = HttpContext.Current.Cache.Get(key).ITo<T>();
                }
            }

            return tReturn;
        }


        /// <summary>
        /// Generates a cache key for a function
        /// </summary>
        /// <param name="className"></param>
        /// <param name="functionName"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string GenerateKey(string className, string functionName, params string[] args)
        {
            StringBuilder sKey = new StringBuilder();
            sKey.Append(className);
            sKey.Append(".");
            sKey.Append(functionName);
            sKey.Append(GenerateSubKey(args));
            return sKey.ToString();
        }

        public static string GenerateSubKey(params string[] args)
        {
            StringBuilder sKey = new StringBuilder();
            bool first = true;
            foreach (string arg in args)
            {
                if (first)
                {
                    first = false;
                }
                else
                {
                    sKey.Append(".");
                }
                sKey.Append(arg);
            }

            // The tenant code is appended lower-cased to every sub key, so identical arguments
            // from different tenants never share an entry; e.g. args "a","b" with tenant "XY" give
            // "a.b.xy".
            string sTenantCode = StringX.IIsNullOrEmpty(SynComPortSessionManager.Model.TenantCode, true) ? "" : "." + SynComPortSessionManager.Model.TenantCode.ToLower();
            sKey.Append(sTenantCode);

            return sKey.ToString();
        }
        /// <summary>
        /// Removes a CacheItem from the cache
        /// </summary>
        /// <param name="key"></param>
        public static void Remove(string key)
        {
            if (HttpContext.Current == null || HttpContext.Current.Cache == null)
            {
                return;
            }
            lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
            {
                HttpContext.Current.Cache.Remove(key);
            }
        }


        /// <summary>
        /// Clears the whole cache by removing all keys.
        /// Returns the number of items that were in the cache prior to clearing.
        /// </summary>
        public static int Clear()
        {
            int iReturn = 0;
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                {
                    iReturn = HttpContext.Current.Cache.Count;

                    // Items are removed while the same enumerator is still walking the cache;
                    // callers depend on this clearing every entry.
                    IDictionaryEnumerator CacheEnum = HttpContext.Current.Cache.GetEnumerator();

                    while (CacheEnum.MoveNext())
                    {
                        HttpContext.Current.Cache.Remove(CacheEnum.Key.ToString());
                    }
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Any child function will be stored in cache on a PER COMMUNITY basis
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="method"></param>
        /// <param name="scope"></param>
        /// <param name="cacheKeyParams"></param>
        /// <returns></returns>
        public static T CacheResult<T>(Func<T> method, CacheScope scope, params string[] cacheKeyParams)
        {
            // The admin flag is passed as ignoreCacheFlag, so when admin caching is enabled the
            // method is always executed and its result re-inserted.
            return CacheMethodResult<T>(method, scope, SynComPortSessionManager.Model.AdminCacheEnabled, false, cacheKeyParams);
        }

        public static T CacheMethodResult<T>(Func<T> method, CacheScope scope, bool ignoreCacheFlag, params string[] cacheKeyParams)
        {
            return CacheMethodResult<T>(method, scope, ignoreCacheFlag, false, cacheKeyParams);
        }

        public static T CacheMethodResult<T>(Func<T> method, CacheScope scope, bool ignoreCacheFlag, bool pageTypeForCacheKey, params string[] cacheKeyParams)
        {
            if (method == null) { throw new Exception("Error, method cannot be null."); }

            T tReturn;

            string key = GetCacheKey(scope, cacheKeyParams, pageTypeForCacheKey);

            //if the current flag is off but the admin wants the cahce on, let them all see cached updates
            if (SynComPortSessionManager.Model.AdminCacheEnabled && SynComPortSessionManager.Model.AdminCacheEnabled != ignoreCacheFlag)
            {
                ignoreCacheFlag = true;
            }

            // Get and the later cast are separate lookups, so an item expiring between them makes
            // the cast see null, which fails for a value type T.
            if (ignoreCacheFlag || CacheManager.Get(key) == null)
            {
                //execute the method
                tReturn = method();
                //cache the result
                CacheManager.Insert(key, tReturn, scope);
            }
            else
            {
                tReturn = (T)CacheManager.Get(key);
            }

            return tReturn;
        }

        public static T CacheValue<T>(T value, CacheScope scope, params string[] cacheKeyParams)
        {
            string key = GetCacheKey(scope, cacheKeyParams,false);

            // When admin caching is enabled the passed value always overwrites the cached one;
            // otherwise an existing cached value wins and the argument is discarded.
            if (SynComPortSessionManager.Model.AdminCacheEnabled || CacheManager.Get(key) == null)
            {
                CacheManager.Insert(key, value, scope);
                return value;
            }
            else
            {
                return (T)CacheManager.Get(key);
            }
        }

        public static bool IsValueCached(CacheScope scope, params string[] cacheKeyParams)
        {
            string key = GetCacheKey(scope, cacheKeyParams, false);
            if (CacheManager.Get(key) != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }



        private static string GetCacheKey(CacheScope scope, string[] cacheKeyParams, bool ignorePageTypeCheck = false)
        {
            string sKey = string.Empty;

            if (scope == CacheScope.Session)
            {
                int iCurrentLoggedInUserID = SynComPortSessionManager.Model.CurrentLoggedInUserID;
                int iCurrentCommunityID = 0;
                if (!ignorePageTypeCheck)
                {
                    // On financial pages the key is built from the debtor and the debtor's current
                    // student instead of the user and community, so financial and non-financial
                    // pages never share session entries.
                    if (!PageManager.IsPageFinancial(PageManager.CurrentPageEnum))
                    {
                        iCurrentCommunityID = SynComPortSessionManager.Model.SelectedCommunityID;
                    }
                    else
                    {
                        iCurrentLoggedInUserID = SynComPortSessionManager.Model.DebtorID;
                        iCurrentCommunityID = SynComPortSessionManager.Model.CurrentDebtorStudentID;
                    }
                }
                // Example: user 12 in community 5 gives prefix "<scope>.12.5"; when the page check
                // is skipped the community part is 0.
                sKey = EnumX.GetStringValue(scope) + "." + iCurrentLoggedInUserID + "." + iCurrentCommunityID;
            }
            else if (scope == CacheScope.Application)
            {
                sKey = EnumX.GetStringValue(scope) + ".";

                //update last flushed time if it is not set.
                if (CacheManager.Get(LAST_FLUSH_KEY) == null)
                {
                    // Building any application-scope key records the first-use time if none is
                    // stored, which GetApplicationLevelLastFlushed reports.
                    CacheManager.Insert(LAST_FLUSH_KEY, DateTime.Now, CacheScope.Application);
                }
            }

            // Session keys contain "user.community..args" and application keys contain
            // "scope...args"; the whole key is lower-cased, so arguments differing only in case
            // collide.
            return (sKey + "." + GenerateSubKey(cacheKeyParams)).ToLower();
        }

        /// <summary>
        /// Clears the sepecific scope out of the cache
        /// </summary>
        /// <param name="scope"></param>
        public static void ClearCacheScope(CacheScope scope)
        {
            ClearCacheScope(scope, false);
        }

        /// <summary>
        /// Clears the specified scope of data from the cache
        /// </summary>
        /// <param name="scope"></param>
        /// <param name="LogginedUserCacheScope"></param>
        public static void ClearCacheScope(CacheScope scope, bool LogginedUserCacheScope)
        {
            string clearString = EnumX.GetStringValue(scope).ToLower();
            if (LogginedUserCacheScope)
            {
                // A prefix match on the user id also matches longer ids, e.g. user 1 clears keys
                // for users 12 and 105.
                clearString += "." + SynComPortSessionManager.Model.CurrentLoggedInUserID.IToString("");
            }
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                {
                    //collect up all the keys
                    var d = HttpContext.Current.Cache.Cast<System.Collections.DictionaryEntry>().Select(dict => new { dict, key = dict.Key.ToString() });
                    // Keys are collected into a list first so removal does not change the sequence
                    // being enumerated.
                    var keysToClear = d.Where(a => a.key.StartsWith(clearString)).Select(a => a.key).ToList();

                    foreach (string key in keysToClear)
                    {
                        HttpContext.Current.Cache.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// Clear cahce application and user scope
        /// </summary>
        public static void ClearBothScopes()
        {
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                {
                    IDictionaryEnumerator CacheEnum = HttpContext.Current.Cache.GetEnumerator();

                    while (CacheEnum.MoveNext())
                    {
                        HttpContext.Current.Cache.Remove(CacheEnum.Key.ToString());
                    }
                }
            }
        }

        public static bool ClearCachedItem(CacheScope scope, params string[] cacheKeyParams)
        {
            return ClearCachedItem(scope, false, cacheKeyParams);
        }
        public static bool ClearCachedItem(CacheScope scope, bool ignorePageTypeForCacheKey, params string[] cacheKeyParams)
        {
            string key = GetCacheKey(scope, cacheKeyParams, ignorePageTypeForCacheKey);
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                // The existence check runs outside the lock, so the item can expire in between and
                // true is still returned.
                if (CacheManager.Get(key) != null)
                {
                    lock (HttpContext.Current.Cache) //So that cache is not accessed asynchronously at the same time by different threads.
                    {
                        HttpContext.Current.Cache.Remove(key);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public static DateTime GetApplicationLevelLastFlushed()
        {
            if (CacheManager.Get(LAST_FLUSH_KEY) == null)
            {
                CacheManager.Insert(LAST_FLUSH_KEY, DateTime.Now, CacheScope.Application);
            }
            // The second lookup can miss if the 30-minute entry expires right after the check, so
            // the cast can fail on null.
            return (DateTime)CacheManager.Get(LAST_FLUSH_KEY);
        }

        /// <summary>
        /// Returns the number of Cache Items currently in the CACHE for the current user
        /// </summary>
        public static int NumberOfCahceItemsInUserScope
        {
            get
            {
                return HttpContext.Current.Cache.Cast<System.Collections.DictionaryEntry>()
                    .Select(dict => new { dict, key = dict.Key.ToString() })
                    .Where(a => a.key.StartsWith(EnumX.GetStringValue(CacheScope.Session).ToLower() + "." + SynComPortSessionManager.Model.CurrentLoggedInUserID.ToString().ToLower()))
                    .Select(a => a.key)
                    .ToList()
                    .Count;
            }
        }
        /// <summary>
        /// Returns the number of Cache Items currently in the CACHE for Application in general
        /// </summary>
        public static int NumberOfCahceItemsApplicationScope
        {
            get
            {
                return HttpContext.Current.Cache.Cast<System.Collections.DictionaryEntry>()
                    .Select(dict => new { dict, key = dict.Key.ToString() })
                    .Where(a => a.key.StartsWith(EnumX.GetStringValue(CacheScope.Application).ToLower()))
                    .Select(a => a.key)
                    .ToList()
                    .Count;
            }
        }
        /// <summary>
        /// Returns the number of Cache Items currently in the CACHE in general 
        ///     This shouldnt drastically differ from NumberOfCahceItemsApplicationScope, 
        ///     as we likely only ever store something in either Application or User scope
        /// </summary>
        public static int NumberOfCahcedItemsInCache
        {
            get
            {
                return HttpContext.Current.Cache.Count;
            }
        }
        public static DataTable GetAsDataTable()
        {
            DataTable dCacheDataTable = new DataTable();
            dCacheDataTable.Columns.Add("Key");
            dCacheDataTable.Columns.Add("Value");
            if (HttpContext.Current != null && HttpContext.Current.Cache != null)
            {
                // Reads without taking the cache lock, unlike the other enumerating members.
                IDictionaryEnumerator CacheEnum = (IDictionaryEnumerator)((IEnumerable)HttpContext.Current.Cache).GetEnumerator();

                while (CacheEnum.MoveNext())
                {
                    dCacheDataTable.Rows.Add(CacheEnum.Key, CacheEnum.Value);

                }
            }
            return dCacheDataTable;
        }

    }
}
