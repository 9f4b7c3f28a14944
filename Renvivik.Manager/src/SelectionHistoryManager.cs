/*
 * Reads and writes per-user settings whose keys hold a {0} slot for the user name. Both methods
 * resolve the user and build the key the same way, so a value written by Set is found by Get. Get
 * tries the session cache before the configuration store.
 */
using System;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Manager
{
    public static class SelectionHistoryManager
    {
        /// <summary>
        /// Returns the cached value when there is one. Otherwise it loads from the configuration
        /// store, with defaultValue as fallback, and caches that result for the session so later
        /// calls skip the store.
        /// </summary>
        public static object Get(string key, object defaultValue, ConnectionProperties conn = null)
        {
            if (!key.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            // The user name comes from the session model first, then from conn, and is "[USER]"
            // when both are blank.
            string userName = "[USER]";
            if (SessionManager.Model != null && !StringX.IIsNullOrEmpty(SessionManager.Model.UserName, true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !StringX.IIsNullOrEmpty(conn.UserName, true))
                userName = conn.UserName;

            if (StringX.IIsNullOrEmpty(userName, true))
                userName = "[USER]";

            // For example, "Grid|{0}|Sort" with user staff1 becomes "Grid|staff1|Sort".
            key = string.Format(key, userName);
            object value = CacheManager.Get(key, true);
            if (value == null)
            {
                value = DataAccessManager.GetConfigValue(key, defaultValue, conn);
                CacheManager.Add(key, value, CacheScope.Session);
            }
            return value;
        }

        public static void Set(string fullKey, object value, string type, ConnectionProperties conn = null)
        {
            if (!fullKey.Contains("{0}"))
                throw new Exception("Requires one parameter ({0}) for the username placeholder.");

            string userName = "[USER]";
            if (SessionManager.Model != null && !StringX.IIsNullOrEmpty(SessionManager.Model.UserName, true))
                userName = SessionManager.Model.UserName;
            else if (conn != null && !StringX.IIsNullOrEmpty(conn.UserName, true))
                userName = conn.UserName;

            if (StringX.IIsNullOrEmpty(userName, true))
                userName = "[USER]";

            fullKey = string.Format(fullKey, userName);
            DataAccessManager.SetConfigValue(fullKey, value, type, conn);
            // Updating the cache after the store write keeps a following Get from returning the
            // older cached value.
            CacheManager.Add(fullKey, value, CacheScope.Session);
        }
    }
}
