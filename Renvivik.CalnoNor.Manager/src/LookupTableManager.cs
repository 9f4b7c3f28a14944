/*
 * Serves lookup tables from database procedures as DataTables, mostly through one caching path.
 * Named lookups build a parameter dictionary and call the two-argument GetDataTable. That method
 * derives an application-scope cache key from the procedure name and parameters, and queries the
 * data layer through Get only on a cache miss. The one-argument GetDataTable skips that cache and
 * calls Get with no parameters, so lookups that use it reach the database on each call. A few
 * methods add their own CacheManager.CacheMethodResult layer, in application or session scope.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Renvivik.CalnoNor.Manager;
using Renvivik.Common;

namespace Renvivik.CalnoNor.Manager
{
    public static class LookupTableManager
    {

        /// <summary>
        /// Goes straight to Get with null parameters rather than through the cached overload,
        /// because overload resolution picks this one for a single string argument.
        /// </summary>
        public static DataTable GetDataTable(string procName)
        {
            return Get(procName, null);
        }

        public static DataTable Get(string aLookupObject, Dictionary<string, Object> aParams)
        {
            return Database.SynComPortDataAccessManager.GetLookup(aLookupObject, aParams);
        }

        /// <summary>
        /// Works like Get but reads through the data layer's finance lookup call; nothing in this
        /// class caches its results.
        /// </summary>
        public static DataTable GetFromFinance(string aLookupObject, Dictionary<string, Object> aParams)
        {
            return Database.SynComPortDataAccessManager.GetLookupFinance(aLookupObject, aParams);
        }
        
        /// <summary>
        /// aParams must not be null, since the foreach over it would throw. Key parts follow the
        /// dictionary's enumeration order, so the key depends on that order as well as on the names
        /// and values.
        /// </summary>
        public static DataTable GetDataTable(string procName, Dictionary<string, object> aParams)
        {
            DataTable dt = null;
            List<string> keyParams= new List<string>();
            keyParams.Add(procName);
            foreach (KeyValuePair<string, Object> param in aParams)
            {
                // With the format {0}-{1}, a key @Code with value VI gives the part @Code-VI, so
                // each distinct set of values gets its own cache entry.
                keyParams.Add(Extensions.StringX.IFormat("{0}-{1}", param.Key,param.Value));
            }

            string dataObjName = CacheManager.GenerateKey("LookupTableManager", nameof(GetDataTable), keyParams.ToArray());

            dt = (DataTable)CacheManager.Get(dataObjName);

            // A null from the cache counts as a miss, so the procedure runs and its result is
            // stored at application scope.
            if (dt == null)
            {
                dt = Get(procName, aParams);

                CacheManager.Insert(dataObjName, dt, CacheScope.Application);
            }

            return dt;
        }

        public static DataTable GetCreditCardType(string creditCardCode, bool showSurchargeInDescriptionFlag)
        {
            Dictionary<string, object> qsParams = new Dictionary<string, object>();
            qsParams.Add("@Code", creditCardCode);
            // The portal flag is fixed to true here, unlike the bool overload below, which can
            // turn it off. The code and surcharge flag both go into the cache key, so each
            // combination is cached separately.
            qsParams.Add("@UseOnCommPortalFlag", true);
            qsParams.Add("@ShowSurchargeInDescriptionFlag", showSurchargeInDescriptionFlag);
            return GetDataTable("dbo.LookupCreditCard", qsParams);
        }

        /// <summary>
        /// Every card type (any code). getAll false keeps only the types used on the community
        /// portal; true sends the portal flag off so the procedure does not filter on it.
        /// </summary>
        public static DataTable GetCreditCardType(bool getAll)
        {
            Dictionary<string, object> qsParams = new Dictionary<string, object>();
            qsParams.Add("@Code", string.Empty);
            qsParams.Add("@UseOnCommPortalFlag", !getAll);
            // Surcharge text is always requested in this overload, whatever getAll is.
            qsParams.Add("@ShowSurchargeInDescriptionFlag", true);
            return GetDataTable("dbo.LookupCreditCard", qsParams);
        }

        public static DataTable GetBanks()
        {
            return GetDataTable("dbo.LookupBank");
        }

        public static DataTable GetBoarder()
        {
            return GetDataTable("dbo.LookupBoarder");
        }

        public static DataTable GetCommunityCurrEventStatusWithSynergyMeaning(string synergyMeaning = "", string code = "")
        {
            Dictionary<string, object> qsParams = new Dictionary<string, object>();
            qsParams.Add("@SynergyMeaning", synergyMeaning);
            qsParams.Add("@Code", code);
            return GetDataTable("dbo.LookupCommunityEventStatusWithSynergyMeaning", qsParams);
        }

        public static DataTable GetCommunityCurrEventStatusWithSynergyMeaning(Common.SynComPort.PortalGlobal.EventStatusSynergyMeaning synergyMeaning = Common.SynComPort.PortalGlobal.EventStatusSynergyMeaning.Default, string code = "")
        {
            // Maps the enum to its string meaning through EventsManager and reuses the string
            // overload, so both overloads share cache entries for the same meaning and code.
            return GetCommunityCurrEventStatusWithSynergyMeaning(EventsManager.GetEventStatusSynergyMeaning(synergyMeaning), code);
        }

        public static DataTable GetLocation()
        {
            return GetDataTable("dbo.LookupLocation");
        }

        public static DataTable GetluReportResultTypeMaskExpanded(string code)
        {
            Dictionary<string, object> qsParams = new Dictionary<string, object> { { "@Code", code } };
            // Wraps the already cached GetDataTable call in a second, method-level cache keyed on
            // the code.
            return CacheManager.CacheMethodResult<DataTable>(() => GetDataTable("dbo.LookupReportResultTypeMaskExpanded", qsParams), CacheScope.Application, false, nameof(LookupTableManager), nameof(GetluReportResultTypeMaskExpanded),  code);
        }

        public static DataTable GetLookupRefOnlinePaymentGatewayProviderSuccessCodes()
        {
            return GetDataTable("dbo.LookupRefOnlinePaymentGatewayProviderSuccessCodes");
        }

        public static DataTable GetLookupFund(string code = "")
        {
            Dictionary<string, object> qsParams = new Dictionary<string, object>();
            qsParams.Add("@Code", code);
            return GetDataTable("dbo.LookupFund", qsParams);
        }

        public static DataTable GetTaskStatus()
        {
            return GetDataTable("dbo.LookupTaskStatus");
        }

        public static string GetMedicalConditionDefaultVisibility()
        {
            // Cached per session rather than per application; the value comes from a dedicated
            // data-layer call, not from a lookup procedure.
            return CacheManager.CacheMethodResult<string>(() => Renvivik.Database.SynComPortDataAccessManager.GetMedicalConditionDefaultVisibility(), CacheScope.Session, false, "LookupTableManager", "GetMedicalConditionDefaultVisibility");
        }

        public static DataTable GetLookupSkillLevel()
        {
            // Uses the uncached one-argument overload, as do the medical lookups below, so each
            // call queries the database.
            return GetDataTable("LookupSkillLevel");
        }

        public static DataTable GetMedicalConditionType()
        {
            return LookupTableManager.GetDataTable("LookupMedicalConditionType");
        }

        public static DataTable GetMedicalConditionSeverity()
        {
            return LookupTableManager.GetDataTable("LookupMedicalConditionSeverity");
        }

        public static DataTable GetMedicalAllergyType()
        {
            return LookupTableManager.GetDataTable("LookupMedicalAllergyType");
        }

        public static DataTable GetMedicationAdministration()
        {
            return LookupTableManager.GetDataTable("LookupMedicationAdministration");
        }

        public static DataTable GetMedication()
        {
            return LookupTableManager.GetDataTable("LookupMedication");
        }

        public static DataTable GetMedicationType()
        {
            return LookupTableManager.GetDataTable("LookupMedicationType");
        }

        public static DataTable GetLookupFormItems(string application, string form, string page = "", string section = "", string field = "")
        {
            Dictionary<string, object> attributes = new Dictionary<string, object>
            { 
                { "@Application", application }, 
                { "@Form", form }, 
                { "@Page", page }, 
                { "@Section", section }, 
                { "@Field", field } 
            };

            // Caches at method level, keyed on all five arguments, on top of the parameter-keyed
            // cache inside GetDataTable.
            return CacheManager.CacheMethodResult<DataTable>(() => GetDataTable("LookupFormItems", attributes), CacheScope.Application, false, nameof(LookupTableManager), nameof(GetLookupFormItems), application, form, page, section, field);
        }
    }
}
