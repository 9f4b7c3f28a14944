using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.Caching;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Renvivik.Common.PelnoVio;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Interface;
using log4net;

namespace Renvivik.Manager
{
    /// <summary>
    /// Contains several methods to manage all cached data inside Renvivik
    /// </summary>
    public static class CacheManager
    {
        private static readonly ObjectCache _cache = MemoryCache.Default;
        private static readonly ILog _logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        
        /// <summary>
        /// Application and session items use sliding expiry of 30 and 10 minutes. Mobile items get
        /// an absolute expiry of 7200 minutes (five days) from the moment each one is added.
        /// </summary>
        private static readonly IReadOnlyDictionary<CacheScope, CacheItemPolicy> CacheScopeToPolicy = new Dictionary<CacheScope, CacheItemPolicy>
        {
            {CacheScope.Application,new CacheItemPolicy {SlidingExpiration = new TimeSpan(0,30,0) } },
            {CacheScope.Session, new CacheItemPolicy { SlidingExpiration = new TimeSpan(0,10,0)} },
            {CacheScope.Mobile, new CacheItemPolicy { AbsoluteExpiration = DateTime.Now.AddMinutes(7200) } }
        };

        private static CacheItemPolicy GetPolicy(CacheScope scope)
        {
            if (scope == CacheScope.Mobile) return new CacheItemPolicy { AbsoluteExpiration = DateTimeOffset.Now.AddMinutes(7200) };
            return CacheScopeToPolicy[scope];
        }

        /// <summary>
        /// Logs the whole call stack at the moment of removal, along with the key and the reason.
        /// </summary>
        private static void onCacheRemoved(CacheEntryRemovedArguments removedArgs)
        {
            StackFrame[] frames = new StackTrace().GetFrames();
            string callStack = "";
            foreach (StackFrame frame in frames)
            {
                callStack += "Filename: '{0}' (line {1}) Type: {2} Method: {3}{4}".IFormat(
                    frame.GetFileName(),
                    frame.GetFileLineNumber(),
                    frame.GetType(),
                    frame.GetMethod(),
                    Environment.NewLine
                    );
            }

            _logger.InfoFormat(
                "WARNING !!! Mobile cache is removed - key [{0}] reason [{1}] Call Stack: [{2}]",
                removedArgs.CacheItem.Key,
                removedArgs.RemovedReason.ToString(),
                callStack
            );
        }

        /// <summary>
        /// Adds an object to the cache for all users (the scope of GenerateApplicationKey's keys)
        /// </summary>
        public static void Add(string key, object value)
        {
            Add(key, value, CacheScope.Application);
        }

        /// <summary>
        /// Adds an object to the cache
        /// </summary>
        public static void Add(string key, object value, CacheScope scope)
        {
            // Null values and null keys are ignored without error, since MemoryCache rejects a
            // null value.
            if (value == null) return;
            if (key == null) return;

            _cache.Set(key, value, GetPolicy(scope));
        }

        /// <summary>
        /// Gets an object (without a type) from the cache
        /// </summary>
        public static object Get(string key, bool checkSessionValid=true)
        {
            // Reads fail with a timeout exception when no user is logged in, unless the caller
            // turns the check off.
            if (checkSessionValid && !SessionManager.IsUserLoggedIn())
            {
                throw new PelnovioSessionTimeOutException("Session Expired. Empty UserName. Please log in again.");
            }

            return _cache[key];
        }

        /// <summary>
        /// Gets an object (with a type) from the cache
        /// </summary>
        public static t Get<t>(string key, bool checkSessionValid = true)
        {
            if (checkSessionValid && !SessionManager.IsUserLoggedIn())
            {
                throw new PelnovioSessionTimeOutException("Session Expired. Empty UserName. Please log in again.");
            }

            return (t) _cache[key];
        }

        /// <summary>
        /// Get the value, or return null if not found
        /// </summary>
        public static T? GetOrNull<T>(string key, bool checkSessionValid = true) where T: struct
        {
            if (checkSessionValid && !SessionManager.IsUserLoggedIn())
            {
                throw new PelnovioSessionTimeOutException("Session Expired. Empty UserName. Please log in again.");
            }

            // The indexer is read twice; if the item expires between the two reads, the cast
            // unboxes null and throws.
            if(_cache[key] == null) return null;
            return ((T) _cache[key]);
        }

        /// <summary>
        /// Get the value from the cache, or write the value back to the cache (if possible, a separate call), and return it.
        /// </summary>
        public static T GetOrAddExisting<T>(string key, Func<T> valueFactory, CacheScope cacheScope = CacheScope.Session, bool checkSessionValid=true)
        {
            if (checkSessionValid && !SessionManager.IsUserLoggedIn())
            {
                throw new PelnovioSessionTimeOutException("Session Expired. Empty UserName. Please log in again.");
            }

            // Wrapping the factory in Lazy means that when two callers race, only the value
            // already stored is built, and the factory runs at most once per stored entry.
            Lazy<T> newValue = new Lazy<T>(valueFactory);
            var oldValue = (Lazy<T>)_cache.AddOrGetExisting(key, newValue, GetPolicy(cacheScope));
            // AddOrGetExisting returns null when the new entry was inserted, so the new Lazy is
            // used in that case.
            var stored = oldValue ?? newValue;
            try
            {
                return stored.Value;
            }
            catch
            {
                // A failed build is not kept, so the next call runs the factory again.
                if (ReferenceEquals(_cache.Get(key), stored)) _cache.Remove(key);
                throw;
            }
        }

        /// <summary>
        /// Generate the new format session key
        /// </summary>
        /// <param name="className">name of the surrounding class</param>
        /// <param name="functionName">name of the surrounding function</param>
        /// <param name="args">
        /// arguments required by the function being cached, this should correspond to any parameters - if a parameter is conceptually null, as in there is no text going in, please send ""
        /// overall the goal should be for only the function call internals to be used for caching - parameters that do not change the behaviour of the function outside of logging or similar should be strictly avoided
        /// this method will prefix the provided arguments with the user's ID and check scope to ensure the key is unique
        /// </param>
        public static string GenerateApplicationKey(string className, string functionName, params string[] args)
        {
            return GenerateSessionKey(className, functionName, CacheScope.Application, args);
        }

        /// <summary>
        /// Generate the new format session key
        /// </summary>
        /// <param name="className">name of the surrounding class</param>
        /// <param name="functionName">name of the surrounding function</param>
        /// <param name="args">
        /// arguments required by the function being cached, this should correspond to any parameters - if a parameter is conceptually null, as in there is no text going in, please send ""
        /// overall the goal should be for only the function call internals to be used for caching - parameters that do not change the behaviour of the function outside of logging or similar should be strictly avoided
        /// this method will prefix the provided arguments with the user's ID and check scope to ensure the key is unique
        /// </param>
        public static string GenerateSessionKey(string className, string functionName, params string[] args)
        {
            return GenerateSessionKey(className, functionName, CacheScope.Session, args);
        }

        /// <summary>
        /// Session keys begin with the user ID, the scope and the ASP.NET session ID; application
        /// and mobile keys begin with "ForAllUsers.&lt;scope&gt;.AllSessions". This needs
        /// HttpContext.Current for session scope.
        /// </summary>
        private static string GenerateSessionKey(string className, string functionName, CacheScope scope = CacheScope.Application, params string[] args)
        {
            var sb = new StringBuilder();

            if (!scope.IIsIn(CacheScope.Application, CacheScope.Mobile))
            {
                // The user ID formatted with "0", for example 42, gives a prefix such as
                // "42.session.<sessionId>."
                sb.Append("{0}.{1}.{2}.".IFormat(LoginManager.GetUserID().IToString("0"), scope.ToString().ToLower(), HttpContext.Current.Session.SessionID));
            }
            else
            {
                // No dot follows this prefix, so the class name runs straight on, for example
                // "ForAllUsers.applicationAllSessionsAttendanceManager".
                sb.Append("ForAllUsers.{0}.AllSessions".IFormat(scope.ToString().ToLower()));
            }

            sb.Append(className).Append(".");
            sb.Append(functionName).Append(".");
            sb.Append(GenerateSubKey(args));
            // The tenant code and the config description are appended so that keys from different
            // tenants or databases do not collide.
            if (!SessionManager.Model.TenantCode.IIsNullOrEmpty()) sb.Append(".").Append(SessionManager.Model.TenantCode);
            // There is no tenancy, but we may have multiple databases
            sb.Append(".").Append(SessionManager.Model.ConfigFileWeb.ConfigDescription);

            return sb.ToString();
        }

        /// <summary>
        /// Null and empty arguments still keep their place between dots, so ("a","","b") gives
        /// the sub-key "a..b".
        /// </summary>
        private static string GenerateSubKey(params string[] args)
        {
            var sb = new StringBuilder();
            var firstFlag = true;

            foreach (var param in args)
            {
                if (firstFlag)
                {
                    firstFlag = false;
                }
                else
                {
                    sb.Append(".");
                }
                sb.Append(param);
            }
            return sb.ToString();
        }


        /// <summary>
        /// remove the specified key from the cache.
        /// </summary>
        public static void Remove(string key)
        {
            _cache.Remove(key);
        }

        /// <summary>
        /// removes ALL the keys in the cache that contains the input string in it
        /// </summary>
        /// <param name="seachString">The string to search for in each key</param>
        public static void ClearKeysWith(string seachString)
        {
            // This removes entries while enumerating MemoryCache; matching is a case-insensitive
            // substring test.
            foreach (var item in _cache)
            {
                if (item.Key.ToLower().Contains(seachString.ToLower()))
                {
                    _cache.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// removes ALL the keys in the cache that contains the input strings in it
        /// </summary>
        /// <param name="paramOne">The first string to search for in each key</param>
        /// <param name="paramTwo">The second string to search for in each key</param>
        public static void ClearKeysWith(string paramOne, string paramTwo)
        {
            // A key is removed only if it contains both strings, each compared case-insensitively.
            foreach (var item in _cache)
            {
                if (item.Key.ToLower().Contains(paramOne.ToLower()) && item.Key.ToLower().Contains(paramTwo.ToLower()))
                {
                    _cache.Remove(item.Key);
                }
            }
        }

        /// <summary>
        /// removes ALL the keys in the cache that match a pattern
        /// </summary>
        /// <param name="predicate">The predicate to evaluate keys against</param>
        public static void ClearKeysWith(Func<string, bool> predicate)
        {
            // A null predicate removes nothing.
            if (predicate == null) return;

            foreach (string item in _cache.IGetKeys().IWhere(predicate))
            {
                _cache.Remove(item);
            }
        }

        /// <summary>
        /// removes all the keys from the cache
        /// </summary>
        public static long Clear()
        {
            var count = 0;
            // With no tenant code, every entry is removed. Otherwise only keys that contain the
            // tenant code, compared case-insensitively, are removed.
            var tenantCode = SessionManager.Model.TenantCode.ToLower();
            foreach (var item in _cache)
            {
                if (tenantCode.IIsNullOrEmpty())
                {
                    count++;
                    _cache.Remove(item.Key);
                    continue;
                }
                if (item.Key.ToLower().Contains(tenantCode))
                {
                    count++;
                    _cache.Remove(item.Key);
                }
            }
            return count;
        }

        /// <summary>
        /// clears any cache that was created for a specific user
        /// </summary>
        /// <param name="userID">UserID of the user who's session may be cached</param>
        public static void ClearCachedSessionValuesForUser(int userID)
        {
            // This matches "<userID>.session" anywhere in a key, so user 1 also matches keys for
            // user 11 or 21.
            string findStr = "{0}.{1}".IFormat(userID.ToString(), CacheScope.Session.ToString().ToLower());
            foreach (var item in _cache.IWhere(dic => dic.Key.Contains(findStr)))
            {
                _cache.Remove(item.Key);
            }
        }

        /// <summary>
        /// looks in the current session cache for an object, if none are found populate one and return it
        /// </summary>
        public static TResult GetOrAddExisting<TResult>(Func<string> getKey, Func<TResult> getDefaultValue, CacheScope cacheScope = CacheScope.Session, IConnectionPropertiesReadOnly conn = null)
        {
            // get the key for this function
            var key = getKey();
            // Get throws when no user is logged in, and there is no way to turn that check off
            // here. The conn parameter is not used.
            var obj = Get(key);
            // A cached value of a different type is treated as a miss and is overwritten with the
            // new value.
            if (obj is TResult) return (TResult)obj;
            // populate the default value
            var value = getDefaultValue();
            // if it isn't null cache it for future use
            if (value != null) Add(key, value, cacheScope);
            return value;
        }

        /// <summary>
        /// Returns the cache as a DataTable that can be loaded into Excel workbooks and worksheets
        /// </summary>
        public static DataTable GetAsDataTable()
        {
            var returnTable = new DataTable();
            returnTable.Columns.Add("Key");
            returnTable.Columns.Add("Value");
            // The enumerator of MemoryCache yields key/value pairs through IDictionaryEnumerator.
            var enumerator = (IDictionaryEnumerator)((IEnumerable)_cache).GetEnumerator();
            while (enumerator.MoveNext())
            {
                returnTable.Rows.Add(enumerator.Key, enumerator.Value);
            }
            return returnTable;
        }

        public static class Invalidation
        {
            public static void Trigger(string procName)
            {
                // Any change to community alerts clears every cached key whose name contains
                // "spsStudentDisplayAlerts", matched case-insensitively.
                if (string.Equals(procName, "spdCommunityAlerts") ||
                    string.Equals(procName, "spiCommunityAlerts"))
                {
                    Regex r = new Regex("spsStudentDisplayAlerts", RegexOptions.IgnoreCase);
                    ClearKeysWith(r.IsMatch);
                }
            }
        }
    }
}
