/*
 * Reads and writes configuration values through DataAccessManager, and keeps what it reads in
 * CacheManager so that repeated lookups skip the database. Most readers build a cache key from
 * their method name, the full config key and, in several overloads, the default value or a marker.
 * On a miss they fetch the value and store it in application or session scope. SetConfigValue
 * writes through and then removes the application keys those readers would have built for that
 * full key. The file also forwards message logging and session state to DataAccessManager, fills
 * properties tagged with ConfigFileAttribute recursively, and reads fallback values from a
 * local-machine registry key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QUATAVIO.WebControls;
using System.Web.UI;
using System.Web.SessionState;
using System.IO;
using System.Xml;
using log4net;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Interface;
using System.Reflection;
using Renvivik.Model;
using Renvivik.Common;
using Renvivik.Model.SAML;
using System.Linq.Expressions;
using Renvivik.Attributes.ConfigFile;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public static partial class ConfigManager
    {
        /// <summary>
        /// Exposes the session state held by DataAccessManager, so setting it here changes what
        /// DataAccessManager sees as well.
        /// </summary>
        public static HttpSessionState SessionState
        {
            get { return DataAccessManager.SessionState; }
            set { DataAccessManager.SessionState = value; }
        }

        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse, ConnectionProperties conn = null)
        {
            DataAccessManager.InsertMessage(conn, aProgramCode, aMessage, aResponse);
        }

        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse, string aSpecialId, ConnectionProperties conn = null)
        {
            DataAccessManager.InsertMessage(conn, aProgramCode, aMessage, aResponse, aSpecialId);
        }

        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse, string traceType, string aSpecialId, ConnectionProperties conn = null)
        {
            DataAccessManager.InsertMessage(aProgramCode, aMessage, aResponse, traceType, aSpecialId, conn);
        }

        /// <summary>
        /// The cache key holds only the full key, which is the same key the bool overload builds,
        /// so both read one shared entry. A cached value is passed through Convert.ChangeType on
        /// every call; a null result with a value-type T makes that conversion throw.
        /// </summary>
        public static T GetConfigValue<T>(string aFullKey, T aDefaultValueStr = default(T))
        {
            string lKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey);
            object lResult = CacheManager.Get(lKey);

            if (lResult == null)
            {
                lResult = DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr);
                CacheManager.Add(lKey, lResult, CacheScope.Application);
            }

            return (T)Convert.ChangeType(lResult, typeof(T));
        }

        public static T ServiceSuiteGetConfigValue<T>(string aFullKey, T aDefaultValueStr)
        {
            // The check lowercases the AppDomain friendly name, so any host whose name contains
            // ".exe" passes. Every call reads the database directly, without touching the cache.
            if (AppDomain.CurrentDomain.FriendlyName.ToLower().Contains(".exe") == false)
                throw new ApplicationException("ServiceSuiteGetConfigValue is only a valid call from SynServiceSuite.");
            return (T)Convert.ChangeType(DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr), typeof(T));
        }


        /// <summary>
        /// The default string is part of the cache key, so the same full key read with two
        /// different defaults is cached twice. A call with just two string arguments resolves to
        /// this overload rather than the one with an optional scope.
        /// </summary>
        public static object GetConfigValue(string aFullKey, string aDefaultValueStr)
        {
            string lKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, aDefaultValueStr);
            object lResult = CacheManager.Get(lKey);

            if (lResult == null)
            {
                lResult = DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr);
                CacheManager.Add(lKey, lResult, CacheScope.Application);
            }

            return lResult;
        }

        public static object GetConfigValue(string aFullKey, string aDefaultValueStr, out bool centrallyManagedFlag)
        {
            // The "CentrallyManaged" marker keeps this entry apart from the plain string overload.
            // The flag is stored under this key plus "|CentrallyManagedFlagValue", so a cache hit
            // can restore the out parameter without a database call.
            string lKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, aDefaultValueStr, "CentrallyManaged");
            object lResult = CacheManager.Get(lKey);

            if (lResult == null)
            {
                lResult = DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr, out centrallyManagedFlag);
                CacheManager.Add(lKey, lResult, CacheScope.Application);
                CacheManager.Add($"{lKey}|CentrallyManagedFlagValue", centrallyManagedFlag, CacheScope.Application);
            }
            else
            {
                // If the flag entry is gone while the value entry remains, the flag comes from
                // IToBool with false as its argument, not from the database.
                centrallyManagedFlag = CacheManager.Get($"{lKey}|CentrallyManagedFlagValue").IToBool(false);
            }

            return lResult;
        }

        public static object GetConfigValue(string aFullKey, string aDefaultValueStr, CacheScope defaultScope = CacheScope.Application)
        {
            // Builds the same key as the two-string overload, so a value cached by either one is
            // returned by the other; only the scope of a new entry differs.
            string vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, aDefaultValueStr);
            object vResult = CacheManager.Get(vKey);

            if (vResult == null)
            {
                vResult = DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr);
                CacheManager.Add(vKey, vResult, defaultScope);
            }

            return vResult;
        }

        public static object GetConfigValue(string aFullKey, string aDefaultValueStr, bool aGetFromCacheFlag)
        {
            // When the flag is false the value comes straight from the database and the cache is
            // neither read nor refreshed; when it is true the two-string overload handles caching.
            if (!aGetFromCacheFlag)
                return DataAccessManager.GetConfigValue(aFullKey, aDefaultValueStr);
            else
                return GetConfigValue(aFullKey, aDefaultValueStr);
        }

        public static bool GetConfigValue(string fullKey, bool defaultValue, IConnectionPropertiesReadOnly conn = null)
        {
            string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey);

            object result = CacheManager.Get(key);
            if (result == null)
            {
                result = DataAccessManager.GetConfigValue(fullKey, defaultValue, conn);
                CacheManager.Add(key, result, CacheScope.Application);
            }

            // Convert.ToBoolean accepts booleans, numbers and the strings "True"/"False" in any
            // case; other strings throw FormatException.
            return Convert.ToBoolean(result);
        }

        public static int GetConfigValue(string fullKey, int defaultValue, IConnectionPropertiesReadOnly conn = null)
        {
            // The cache key includes the default, so SetConfigValue clears only the entries whose
            // default is "0", "25" or "1".
            string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, defaultValue.ToString());

            object result = CacheManager.Get(key);
            // A cached value that does not parse as an int is treated as a miss. For example, a
            // cached "abc" triggers a reread; a database value of "42" then gives 42, and null
            // gives defaultValue.
            if (result == null || int.TryParse(result.ToString(), out int value) == false)
            {
                result = DataAccessManager.GetConfigValue(fullKey, conn);

                if (result == null || int.TryParse(result.ToString(), out value) == false)
                    value = defaultValue;
            }

            // The parsed int is stored again on every call, hits included, so later hits find a
            // boxed int rather than the raw value.
            result = value;
            CacheManager.Add(key, result, CacheScope.Application);
            return Convert.ToInt32(result);
        }

        public static object GetConfigValue(string fullKey, string defaultValueStr, IConnectionPropertiesReadOnly conn)
        {
            // The "aConn" marker separates this entry from the overloads without a connection, and
            // it is stored in session scope, so each session reads the database once.
            string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullKey, defaultValueStr, "aConn");
            object result = CacheManager.Get(key);
            if (result == null)
            {
                result = DataAccessManager.GetConfigValue(fullKey, defaultValueStr, conn);
                CacheManager.Add(key, result, CacheScope.Session);
            }

            return result;
        }

        /// <summary>
        /// The cache key comes from GenerateFullConfigKey, but the database read receives the five
        /// parts separately.
        /// </summary>
        public static object GetConfigValue(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5)
        {
            string key = GenerateFullConfigKey(aKey1, aKey2, aKey3, aKey4, aKey5);

            object result = CacheManager.Get(key);
            if (result == null)
            {
                result = DataAccessManager.GetConfigValue(aKey1, aKey2, aKey3, aKey4, aKey5);
                CacheManager.Add(key, result, CacheScope.Session);
            }

            return result;
        }

        /// <summary>
        /// Joins the parts with "|" and leaves out empty ones, except that an empty fourth part
        /// followed by a fifth keeps an empty slot. For example, ("A","B","C",null,"E") gives
        /// "A|B|C||E", ("A","B",null,null,null) gives "A|B", and ("A","B","","D","") gives "A|B|D".
        /// </summary>
        private static string GenerateFullConfigKey(string aKey1, string aKey2, string aKey3, string aKey4, string aKey5)
        {
            string fullConfigKey = "{0}|{1}{2}";
            string key3 = aKey3.IIsNullOrEmpty(true) ? "" : "|" + aKey3;
            bool key4IsEmpty = aKey4.IIsNullOrEmpty(true);

            string key4 = "";
            if (!key4IsEmpty)
                key4 = "|" + aKey4;
            else if (!aKey5.IIsNullOrEmpty(true))
                key4 = "|";

            string key5 = (aKey5.IIsNullOrEmpty(true)) ? string.Empty : "|" + aKey5;
            string midPartOfFullConfigKey = key3 + key4 + key5;

            fullConfigKey = fullConfigKey.IFormat(aKey1, aKey2, midPartOfFullConfigKey);
            return CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), fullConfigKey);
        }

        private static bool ConfigValueExists(string aFullKey)
        {
            return DataAccessManager.ConfigValueExists(aFullKey);
        }

        /// <summary>
        /// Creates the key only when it does not exist yet, as type "STR", using the registry value
        /// of the same purpose if there is one. Any failure ends quietly without writing anything.
        /// </summary>
        private static void AddConfigIfNotThere(string aFullKey, string aRegKey, string aQUATAVIOComment)
        {
            try
            {
                string retVal = "";
                if (!ConfigValueExists(aFullKey))
                {
                    try
                    {
                        // A null registry value makes ToString throw; the inner catch then leaves
                        // retVal empty and the empty value is still written.
                        if (!string.IsNullOrEmpty(GetRegistryValue(aRegKey).ToString()))
                            retVal = GetRegistryValue(aRegKey).ToString();
                    }
                    catch { }

                    DataAccessManager.SetConfigValue(aFullKey, retVal, "STR", aQUATAVIOComment);
                }
            }
            catch { }
        }

        public static void SetConfigValue(string aFullKey, string aValueStr, string aType)
        {
            // The write is done first; the removals below then make the next read of each listed
            // key go to the database.
            DataAccessManager.SetConfigValue(aFullKey, aValueStr, aType, "");

            // Covers the generic and bool overloads, whose keys carry no default. The keys below
            // cover the string and int overloads for the defaults listed. Entries from the
            // centrally managed, connection and five-part overloads use other keys and are left in
            // place.
            string vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey);
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "True");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "False");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "0");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "25");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "1");
            CacheManager.Remove(vKey);

            vKey = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetConfigValue), aFullKey, "(Unlocked)");
            CacheManager.Remove(vKey);
        }

        public static string GetUser()
        {
            // When the session model has no user name, the placeholder "[USER]" is returned
            // instead.
            string user = SessionManager.Model.UserName;
            if (string.IsNullOrEmpty(user))
                user = "[USER]";
            return user;
        }

        public static DataTable GetConfigValuesAsDataTable(XmlDocument xmlDocument)
        {
            return DataAccessManager.GetConfigValuesAsDataTable(xmlDocument);
        }

        static Microsoft.Win32.RegistryKey GetRegistryKey()
        {
            // OpenSubKey with one argument opens the key read-only and returns null when it does
            // not exist.
            return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\PrilaNex\PelnoVio");
        }

        static object GetRegistryValue(string ValueName)
        {
            object value = null;
            try
            {
                // A missing key makes GetValue run on null; the catch reports that the same way as
                // a missing value.
                value = GetRegistryKey().GetValue(ValueName);
            }
            catch
            {
                ExceptionManager.OnGeneralException(ExceptionManager.ConstructErrorMessage(RenvivikXMLUtils.ReadXMLString("ErrRegistryKeyMissing"), ValueName));
            }

            // This report is made even after the catch above has reported, so a failed lookup can
            // report twice; the method then returns whatever value holds.
            if (value == null)
            {
                ExceptionManager.OnGeneralException(ExceptionManager.ConstructErrorMessage(RenvivikXMLUtils.ReadXMLString("ErrRegistryKeyMissing"), ValueName));
            }
            return value;
        }

        public static DataTable GetConfigMobile()
        {
            return DataAccessManager.GetConfigMobile();
        }

        /// <summary>
        /// Callers may pass null for processed. The same list is then handed down through every
        /// nested call, so objects that refer to each other are visited once each. For example, if
        /// A.Child is B and B.Parent is A, then A and B are added and the visit to B.Parent stops
        /// at once.
        /// </summary>
        public static void PopulateFromConfig(object objectToPopulate, List<object> processed)
        {
            if (processed == null)
                processed = new List<object>();
            if (processed.Exists(o => object.ReferenceEquals(o, objectToPopulate))) // any class that referenced itself (a ConfigFAQTriggerMySql - for eg) would infinitely recurse.
                return;
            processed.Add(objectToPopulate);

            foreach (var p in objectToPopulate.GetType().GetProperties())
            {
                // A property is filled only when it carries ConfigFileAttribute, is writable and
                // has one of the listed type names. Its value comes from GetConfigValue using the
                // attribute's key and default.
                ConfigFileAttribute configFileAttribute = p.GetCustomAttributes(typeof(ConfigFileAttribute), false).Cast<ConfigFileAttribute>().FirstOrDefault();
                string typeName = p.PropertyType.Name.ToLower();
                if (configFileAttribute != null && p.CanWrite && typeName.IIsIn("int", "integer", "int32", "boolean", "bool", "string"))
                {
                    object value = GetConfigValue(configFileAttribute.Key, configFileAttribute.DefaultValue);

                    if (value == null && !configFileAttribute.AllowEmptyFlag)
                        throw new Exception("Config value '{0}' is not allowed to be empty. Please set this value in Renvivik > System > Config File Maintenance".IFormat(configFileAttribute.Key));

                    p.SetValue(objectToPopulate, value, null);
                }

                if (!typeName.IIsIn("int", "integer", "int32", "boolean", "bool", "string")) // not an else - so that populate config stuff can use built propertie attributes.
                {
                    // Indexed or write-only properties are skipped. Only non-null values whose
                    // runtime type is a reference type are walked, so structs are not.
                    var value = p.CanRead && p.GetIndexParameters().Length < 1 ? p.GetValue(objectToPopulate, null) : null;
                    if (value != null && !value.GetType().IsValueType)
                        PopulateFromConfig(value, processed);
                }
            }
        }

        /// <summary>
        /// Results are kept in application scope for each module code, and this file does not
        /// remove them.
        /// </summary>
        public static bool GetIsModuleInstalled(string aCode)
        {
            // remember that this is not a per user setting.
            string key = CacheManager.GenerateApplicationKey(nameof(ConfigManager), nameof(GetIsModuleInstalled), aCode);

            object result = CacheManager.Get(key);
            if (result == null)
            {
                result = DataAccessManager.GetIsModuleInstalled(aCode);
                CacheManager.Add(key, result, CacheScope.Application);
            }

            return result.IToBool(false);
        }
    }
}
