using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Renvivik.Model;
using Renvivik.Database;
using Newtonsoft.Json;
using Renvivik.Model.MedicalMaintenance;
using Renvivik.Model.Medical;
using MedicalIncidentType = Renvivik.Model.Medical.MedicalIncidentType;
using Renvivik.Extensions;

namespace Renvivik.Manager
{
    /// <summary>
    /// Thin layer over DataAccessManager for medical centre data, plus application-wide caching of
    /// lookup tables.
    /// </summary>
    public static class MedicalManager 
    {
        public enum TLookupCoursesSelectionMode
        {
            CoursesSeq = 0,
            LinkedCoursesSeq = 1,
            CommissionLinkCoursesSeq = 2
        }

        public const string MedicalSummaryMedicalMaintenance = "MedicalMaint";

        #region Medical Maintenance Wizard

        /// <summary>
        /// Returns the table as requested.
        /// Not supporting partial results yet.
        /// Caching supported
        /// </summary>
        public static DataTable GetDataTable(string aSQL, Dictionary<string, object> aParamInputValuePairs)
        {
            string KeyValuePair = "";
            // The cache key joins each key and value with no separator, so different parameter
            // sets can produce the same text, for example "a"+"1b" and "a1"+"b". A null value
            // throws here.
            aParamInputValuePairs.ToList().ForEach(p => KeyValuePair += p.Key + p.Value.ToString());
            // Get the key ready, needed if no data is in cache
            string cacheName = CacheManager.GenerateApplicationKey("LookupTableManager", "GetDataTable", aSQL + KeyValuePair);
            // Populate data from the cache
            DataTable dt = (DataTable)CacheManager.Get(cacheName);
            if (dt == null)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                dt = DataAccessManager.GetLookupDataTable(aSQL, aParamInputValuePairs);
                // Application scope means all users share the result until the entry is evicted;
                // there is no refresh on data change.
                CacheManager.Add(cacheName, dt, CacheScope.Application);
            }

            return dt;
        }

        #region LookupTableManager
        /// <summary>
        /// Returns the table as requested.
        /// Allows a full SQL statement with parameters defined
        /// Supports caching
        /// </summary>
        public static DataTable GetDataTable(string SQL)
        {
            return GetDataTable(SQL, false);
        }
        /// <summary>
        /// Returns the table as requested.
        /// Allows a full SQL statement with parameters defined
        /// Supports caching
        /// </summary>
        public static DataTable GetDataTable(string SQL, bool ignoreCache)
        {
            DataTable dt = null;

            // Get the key ready, needed if no data is in cache
            string cacheName = CacheManager.GenerateApplicationKey("LookupTableManager", "GetDataTable", SQL);
            // With ignoreCache set, the database is always queried, but the fresh result still
            // replaces the cached entry.
            if (!ignoreCache)
            {
                // Populate data from the cache
                dt = (DataTable)CacheManager.Get(cacheName);
            }

            if (dt == null)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                dt = DataAccessManager.GetLookupDataTable(SQL);
                CacheManager.Add(cacheName, dt, CacheScope.Application);
            }

            return dt;
        }

        /// <summary>
        /// Returns the table as requested.
        /// Allows a full SQL statement with parameters defined
        /// Supports caching
        /// </summary>
        public static DataTable GetDataTable(string SQL, ConnectionProperties conn)
        {
            // This overload never caches, because the result depends on the connection given.
            return DataAccessManager.GetLookupDataTable(SQL, conn);
        }

        /// <summary>
        /// Gets the result type properties lookup recordset
        /// </summary>
        /// <param name="aResultTypeCode"></param>
        /// <param name="aSubjectAssessmentAreaGUID"></param>
        /// <param name="aStaffAssessmentMarkbookSeq"></param>
        /// <returns></returns>
        public static DataTable GetLookupReportResultTypeMaskExpanded(string aResultTypeCode, int aSubjectAssessmentAreaGUID, int aStaffAssessmentMarkbookSeq)
        {
            // Get the key ready, needed if no data is in cache
            string cacheName = CacheManager.GenerateApplicationKey("LookupTableManager",
                "GetLookupReportResultTypeMaskExpanded", aResultTypeCode, aSubjectAssessmentAreaGUID.ToString(), aStaffAssessmentMarkbookSeq.ToString());

            // Populate data from the cache
            DataTable dtLookUpUsers = (DataTable)CacheManager.Get(cacheName);
            if (dtLookUpUsers == null)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                dtLookUpUsers = DataAccessManager.GetLookupReportResultTypeMaskExpanded(aResultTypeCode, aSubjectAssessmentAreaGUID, aStaffAssessmentMarkbookSeq);
                CacheManager.Add(cacheName, dtLookUpUsers, CacheScope.Application);
            }

            return dtLookUpUsers;
        }

        /// <summary> 
        /// Gets all the result type properties lookup recordset
        /// </summary>
        /// <returns></returns>
        public static EnumerableRowCollection<DataRow>  GetLookupReportResultTypeMaskExpanded()
        {
            // Get the key ready, needed if no data is in cache
            string cacheName = CacheManager.GenerateApplicationKey("LookupTableManager",
                "GetLookupReportResultTypeMaskExpanded", "All");

            // Populate data from the cache
            EnumerableRowCollection<DataRow> lookupReportResultTypeMaskExpanded = CacheManager.Get(cacheName) as EnumerableRowCollection<DataRow>;
            if (lookupReportResultTypeMaskExpanded == null)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                lookupReportResultTypeMaskExpanded = DataAccessManager.GetLookupReportResultTypeMaskExpanded(null, null, null).AsEnumerable();
                CacheManager.Add(cacheName, lookupReportResultTypeMaskExpanded, CacheScope.Application);
            }

            return lookupReportResultTypeMaskExpanded;
        }
        #endregion

        #region consumeAPI
        // Get incident type
        // Took json returned from SP and parsing it to the model
        public static MedicalIncidentType MedicalIncidentType(string code)
        {
            var mz = DataAccessManager.GetMedicalIncidentTypes();
            // CopyToDataTable throws InvalidOperationException when no row matches the code, so an
            // unknown code raises an exception and is not returned as null. SingleOrDefault also
            // throws if the code matches more than one row.
            return JsonConvert.DeserializeObject<List<MedicalIncidentTypeUnmapped>>(mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable().IToJSON())
                .Select(i => new MedicalIncidentType {
                    code = i.Code,
                    description = i.Description
                }).SingleOrDefault();
        }
        // get location
        public static MedicalLocation MedicalLocation(string code)
        {
            var mz = DataAccessManager.GetMedicalLocations();
            // The same rules apply as for incident types: an unknown code throws, and a duplicate
            // code throws.
            return JsonConvert.DeserializeObject<List<MedicalVenue>>(mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable().IToJSON())
                .Select(i => new MedicalLocation {
                    code = i.Code,
                    description = i.Description
                }).SingleOrDefault();
        }
        /// <summary>
        /// ScaleOfInjury
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static ScaleOfInjury ScaleOfInjury(string code)
        {
            var mz = DataAccessManager.GetScaleOfInjury();
            // An unknown code throws in CopyToDataTable rather than returning null.
            return JsonConvert.DeserializeObject<List<ScaleOfInjuryUnmapped>>(mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable().IToJSON())
                .Select(i => new ScaleOfInjury {
                    code = i.Code,
                    description = i.Description
                }).SingleOrDefault();
        }

        /// <summary>
        /// RestrictedActivity
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public static DataTable RestrictedActivity(int Id)
        {
            return DataAccessManager.GetRestrictedActivities(Id);
        }

        public static DataTable MedicalLocation()
        {
            return DataAccessManager.GetMedicalLocations();
        }

        // get referral
        public static Referral Referral(string code)
        {
            var mz = DataAccessManager.GetReferral();
            // active and sortOrder are fixed here and not read from the row; an unknown code
            // throws.
            return JsonConvert.DeserializeObject<List<ReferralUnmapped>>(mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable().IToJSON())
                .Select(i => new Referral {
                    code = i.Code,
                    description = i.Description,
                    active = true,
                    sortOrder = 0
                }).SingleOrDefault();
        }
        public static ActionTaken ActionTaken(string code)
        {
            var mz = DataAccessManager.GetMedicalActionTaken();
            // active and sortOrder are fixed here, as in Referral; an unknown code throws.
            return JsonConvert.DeserializeObject<List<ActionTakenUnmapped>>(mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable().IToJSON())
                .Select(i => new ActionTaken {
                    code = i.Code,
                    description = i.Description,
                    active = true,
                    sortOrder = 0
                }).SingleOrDefault();

        }
        // get the list of incidents for the selected time frame
        public static DataTable MedicalList(MedicalIncidentSearchParams medicalIncidentSearchParams)
        {
            int selectIdentifierTypeEnumValue;
            // Turns the time frame text into the numeric selector the data layer expects. 3 is
            // never produced, and an unknown or null time frame falls back to "now" (0).
            switch (medicalIncidentSearchParams.timeFrame)
            {
                case "now":
                    selectIdentifierTypeEnumValue = 0;
                    break;
                case "today":
                    selectIdentifierTypeEnumValue = 1;
                    break;
                case "yesterday":
                    selectIdentifierTypeEnumValue = 2;
                    break;
                case "dateRange":
                    selectIdentifierTypeEnumValue = 4;
                    break;
                default:
                    selectIdentifierTypeEnumValue = 0;
                    break;
            }

            return DataAccessManager.GetMedicalCentre(selectIdentifierTypeEnumValue, medicalIncidentSearchParams.lookupMedicalLocationId, medicalIncidentSearchParams.dateRangeStart, medicalIncidentSearchParams.dateRangeEnd, medicalIncidentSearchParams.communityId);
        }
        /// <summary>
        /// API calls
        /// </summary>
        /// <returns></returns>
        public static DataTable MedicalIncidentTypes()
        {
            return DataAccessManager.GetMedicalIncidentTypes();
        }
        public static DataTable MedicalInjuryReferral()
        {
            return DataAccessManager.GetReferral();
        }

        public static DataTable MedicalScaleOfInjury()
        {
            return DataAccessManager.GetScaleOfInjury();
        }

        public static DataTable MedicalActionTaken()
        {
            return DataAccessManager.GetMedicalActionTaken();
        }

        /// <summary>
        /// Gets Medical Summary
        /// </summary>
        /// <param name="id"></param>
        /// <param name="activeFlag"></param>
        /// <returns></returns>
        public static DataTable GetMedicalSummaryDataTable(int id, bool activeFlag)
        {
            return DataAccessManager.GetMedicalSummaryDataTable(id, activeFlag);
        }

        /// <summary>
        /// Gets the list of medical summary
        /// </summary>
        /// <param name="amedicalSummarySearchParams"></param>
        /// <returns></returns>
        public static DataTable GetMedicalSummaryList(MedicalSummarySearchParams amedicalSummarySearchParams)
        {
            int communityId;
            // A community ID that is not a number makes TryParse leave 0, so the query runs for ID
            // 0 instead of failing. The same holds wherever TryParse is used below.
            int.TryParse(amedicalSummarySearchParams.communityId, out communityId);
            return DataAccessManager.GetMedicalSummary(communityId, MedicalSummaryMedicalMaintenance, false);
        }

        #region Medical Condition Search
        public static System.Data.DataSet GetMedicalConditionList(Model.MedicalCondition.MedicalConditionSearch aMedicalConditionSearch)
        {
            int communityId;
            int.TryParse(aMedicalConditionSearch.communityId, out communityId);
            return DataAccessManager.GetMedicalConditionList(communityId, null, false);
        }
        #endregion
        //Get Medical Plans
        public static DataTable GetMedicalPlanList(MedicalPlanListSearch medicalPlanListSearch)
        {
            int communityId;
            int.TryParse(medicalPlanListSearch.communityId, out communityId);
            return DataAccessManager.GetMedicalPlanList(communityId);
        }

        public static byte[] GetMedicalPlanLinkedDoc(string medicalPlanDocumentId, string communityId, out string documentType)
        {
            int communityIdInt;
            // IDs that cannot be parsed become 0.
            int.TryParse(communityId, out communityIdInt);
            int medicalPlanDocumentIdInt;
            int.TryParse(medicalPlanDocumentId, out medicalPlanDocumentIdInt);

            DataTable dt = DataAccessManager.GetMedicalPlanLinkedDoc(medicalPlanDocumentIdInt, communityIdInt);
            // Assumes at least one row with non-null Document and DocumentType; an empty table
            // throws IndexOutOfRangeException, and DBNull throws on the cast. Only the first row
            // is used.
            byte[] document = (byte[])dt.Rows[0]["Document"];
            documentType = (string)dt.Rows[0]["DocumentType"];
            return document;
        }

        /// <summary>
        /// Gets medical allergy list
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalAllergyList(Model.MedicalAllergy.MedicalAllergySearch aMedicalAllergySearch)
        {
            int communityId;
            int.TryParse(aMedicalAllergySearch.communityId, out communityId);
            return DataAccessManager.GetMedicalAllergyList(communityId, null, false);
        }

        /// <summary>
        /// Gets medication list - called from the widget
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicationList(Model.Medication.MedicationSearch aMedicationSearch)
        {
            int communityId;
            int.TryParse(aMedicationSearch.communityId, out communityId);
            return DataAccessManager.GetMedicationList(communityId, null, false);
        }
        /// <summary>
        /// Gets medical details from API
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalDetails_API(int aID)
        {
            return DataAccessManager.GetMedicalDetails_API(aID);
        }

        public static DataTable GetConsentList(int aID)
        {
            return DataAccessManager.GetConsentList(aID);
        }

        /// <summary>
        /// Medical incident sign out
        /// </summary>
        /// <returns></returns>
        public static void MedicalIncidentSignOut(Model.IncidentSignOut.IncidentSignOut aIncidentSignOut)
        {
            int id;
            // An ID that is not a number signs out ID 0.
            int.TryParse(aIncidentSignOut.id, out id);
            DataAccessManager.MedicalIncidentSignOut(id, aIncidentSignOut.timeOut);
        }

        public static DataSet GetMedicalStudentContactList(int aID)
        {
            return DataAccessManager.GetMedicalStudentContactList(aID);
        }

        /// <summary>
        /// Add Reminder Action Message
        /// </summary>
        /// <param name="aMessage"></param>
        /// <returns></returns>
        public static void AddMedicalReminderActionMassage(Model.MedicalActionMessage.MedicalActionMessage aMessage)
        {
            int communityId;
            int.TryParse(aMessage.communityId, out communityId);
            DataAccessManager.AddMedicalReminderActionMassage(communityId, aMessage.userNotes);
        }

        #region LookupTableManager - Finance
        /// <summary>
        /// Returns the table of data from finance as requested.
        /// Allows a full SQL statement with parameters defined
        /// Supports caching.
        /// Caching forced if in cache
        /// </summary>
        public static DataTable GetDataTableFromFinance(string aSQL)
        {
            return GetDataTableFromFinance(aSQL, false);
        }
        /// <summary>
        /// Returns the table of data from finance as requested.
        /// Allows a full SQL statement with parameters defined
        /// Supports caching
        /// </summary>
        public static DataTable GetDataTableFromFinance(string aSQL, bool ignoreCache)
        {
            // Get the key ready, needed if no data is in cache
            string cacheName = CacheManager.GenerateApplicationKey("LookupTableManager", "GetDataTableFromFinance", aSQL);
            // Populate data from the cache
            DataTable dt = (DataTable)CacheManager.Get(cacheName);
            // With ignoreCache set, the database is always queried and the cache is overwritten,
            // so callers that skip the flag still see the newer table.
            if (dt == null || ignoreCache)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                dt = DataAccessManager.GetLookupDataTableFromFinance(aSQL);
                CacheManager.Add(cacheName, dt, CacheScope.Application);
            }

            return dt;
        }
        /// <summary>
        /// Returns the table as requested.
        /// Not supporting partial results yet.
        /// Optional caching (NOT a smart refresh -> always forces) 
        /// </summary>
        public static DataTable GetDataTableFromFinance(string aSQL, Dictionary<string, object> aParamInputValuePairs, CacheScope? aCacheScope)
        {
            string KeyValuePair = "";
            // A null parameter value throws here, even when no caching is requested.
            aParamInputValuePairs.ToList().ForEach(p => KeyValuePair += p.Key + p.Value.ToString());
            // Populate data from the cache
            DataTable dt = null;
            string cacheName = null;
            // A null scope skips the cache completely, on both the read and the write. A non-null
            // scope reads through the application-scoped key but writes with the scope given.
            if (aCacheScope != null)
            {   // Only caching if a caching scope is passed in
                // Get the key ready, needed if no data is in cache
                cacheName = CacheManager.GenerateApplicationKey("LookupTableManager", "GetDataTableFromFinance", aSQL + KeyValuePair);
                // Get Application cache
                dt = (DataTable)CacheManager.Get(cacheName);
            }
            if (dt == null)
            {
                // No data was cached or a non-supported scenario has occurred, connect to database, get the data and cache the results
                dt = DataAccessManager.GetLookupDataTableFromFinance(aSQL, aParamInputValuePairs);
                if (aCacheScope != null)
                {
                    CacheManager.Add(cacheName, dt, aCacheScope.Value);
                }
            }

            return dt;
        }
        #endregion
        /// <summary>
        /// Get History based on community id
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalDetailsHistory(int id)
        {
            return DataAccessManager.GetMedicalDetailsHistory(id);
        }
        /// <summary>
        /// Get History based on community id
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalIncidentsHistory(MedicalIncidentHistorySearchParams aMedicalincidentSearchParams)
        {
            int communityId;
            int.TryParse(aMedicalincidentSearchParams.communityId, out communityId);
            return DataAccessManager.GetMedicalIncidentsHistory(communityId);
        }
        /// <summary>
        /// Gets the medical incident summary data
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalIncidentSummary(MedicalIncidentSummarySearchParams aMedicalincidentSearchParams)
        {
            int medicalIncidentId;
            int.TryParse(aMedicalincidentSearchParams.medicalIncidentId, out medicalIncidentId);
            return DataAccessManager.GetMedicalIncidentSummary(medicalIncidentId);
        }
        /// <summary>
        /// Get Medical Incident for the id
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalIncident(int? id, int? incidentSeq)
        {
            return DataAccessManager.GetMedicalIncident(id, incidentSeq);
        }
        /// <summary>
        /// Gets Medical Details for the id from database
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalDetails(int id)
        {
            return DataAccessManager.GetMedicalDetails(id);
        }
        /// <summary>
        /// Gets immunisations based upon UserID.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetImmunisations(int Id)
        {
            // The second argument is always 0 here.
            return DataAccessManager.GetAttendeeEventImmunisations(Id, 0);
        }

        /// <summary>
        /// Gets immunisation form status
        /// </summary>
        /// <returns></returns>
        public static ImmunisationformstatusSyn ImmunisationFormStatuses(string code)
        {
            var mz = DataAccessManager.GetImmunisationFormStatuses();

            Model.MedicalMaintenance.ImmunisationformstatusSyn imz = new Model.MedicalMaintenance.ImmunisationformstatusSyn();

            // This throws when no status has the code, because CopyToDataTable does not accept an
            // empty sequence; on two or more matches an empty model is returned.
            var dr = mz.AsEnumerable().Where(r => r.Field<string>("Code") == code).CopyToDataTable();
            if (dr.Rows.Count == 1)
            {
                DataRow row = dr.Rows[0];
                imz.Code = (string)row["Code"];
                imz.Description = (string)row["Description"];
            }
            return imz;
        }

        /// <summary>
        /// Gets Medical summary sort order
        /// </summary>
        /// <returns></returns>
        public static DataTable GetMedicalSummarySortOrder()
        {
            return DataAccessManager.GetMedicalMaintenanceSummarySortOrder();
        }

        /// <summary>
        /// Add Medical Incident
        /// </summary>
        /// <returns></returns>
        public static int AddMedicalIncident(MedicalIncidentCreate medicalIncident)
        {
            return DataAccessManager.AddMedicalIncident(medicalIncident);
        }

        /// <summary>
        /// Find Student or Staff in Medical
        /// </summary>
        public static DataTable GetStudentStaffSearchResults(SearchStudentStaff searchStudentStaff, out int recordCount)
        {
            return DataAccessManager.GetStudentStaffSearchResults(searchStudentStaff, out recordCount);
        }
        /// <summary>
        /// Add Restricted Activities
        /// </summary>
        /// <param name="restrictedActivities"></param>
        public static void AddRestrictedActivities(RestrictedActivitiesCreate restrictedActivities)
        {
            DataAccessManager.AddRestrictedActivities(restrictedActivities);
        }

        /// <summary>
        /// Update Medical Incidents
        /// </summary>
        /// <returns></returns>
        public static void UpdateMedicalIncident(MedicalIncidentUpdate medicalIncident)
        {
            DataAccessManager.UpdateMedicalIncident(medicalIncident);
        }

        /// <summary>
        /// Update Restricted Activities
        /// </summary>
        /// <param name="restrictedActivities"></param>
        public static void UpdateRestrictedActivities(RestrictedActivitiesUpdate restrictedActivities)
        {
            DataAccessManager.UpdateRestrictedActivities(restrictedActivities);
        }

        #endregion

        #endregion
    }
}
