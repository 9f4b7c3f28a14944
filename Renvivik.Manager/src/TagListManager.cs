/*
 * Wraps data-layer calls for the current user's tags and saved tag lists, and keeps a
 * session-scoped cache of the tagged-record DataTable and its row count. Reads go through
 * GetCachedTagList, which loads from DataAccessManager on a miss; GetTagListCount derives its
 * count from that table. The add, delete, clear and populate methods call ClearCache so the next
 * read reloads. Several overloads take a DataTable and a column name, flatten that column into one
 * comma-separated ID string with GetCsv, and send it to the data layer in a single call. The other
 * saved-list operations pass straight through without touching the cache.
 */
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.SystemTags;
using Renvivik.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Renvivik.Manager
{
    public class TagListManager
    {
        #region Keys
        /// <summary>
        /// Expression-bodied, so the key is rebuilt on every access and includes the currently
        /// logged-in user's ID.
        /// </summary>
        public static string sysTagListKey => CacheManager.GenerateApplicationKey("systag", "searchDialog_SelectedPressed", "RecentlyAddedTagSeq", LoginManager.GetUserID().ToString());

        private string key = CacheManager.GenerateApplicationKey("systag", "searchDialog_SelectedPressed", "RecentlyAddedTagSeq");
        #endregion Keys

        #region Cache
        /// <summary>
        /// Key for the cached tag DataTable, scoped per user ID so different users in the
        /// application cache do not share entries.
        /// </summary>
        public static String GetCacheKeyDataTable()
        {
            return CacheManager.GenerateApplicationKey("TagListManager", "GetCacheKeyDataTable", LoginManager.GetUserID().ToString());
        }
        /// <summary>
        /// Built from the login name under a "CommunityManager" segment rather than from the user
        /// ID, yet ClearCache removes it together with the tag table.
        /// </summary>
        public static String GetCacheKeyTagListDataTable()
        {
            return CacheManager.GenerateApplicationKey("CommunityManager", "GetTagListDataTable", SessionManager.Model.LoginName);
        }
        public static String GetCacheKeyCount()
        {
            return CacheManager.GenerateApplicationKey("TagListManager", "GetCacheKeyCount", LoginManager.GetUserID().ToString());
        }
        /// <summary>
        /// Both flags default to true, and every call in this class uses the defaults, so the
        /// table, the login-keyed table and the count are all removed together.
        /// </summary>
        private static void ClearCache(bool aClearDataTable = true, bool aClearCount = true)
        {
            if (aClearDataTable)
            {
                CacheManager.Remove(GetCacheKeyDataTable());
                CacheManager.Remove(GetCacheKeyTagListDataTable());
            }
            if (aClearCount)
            {
                CacheManager.Remove(GetCacheKeyCount());
            }
        }
        public static DataTable GetCachedTagList()
        {
            var cacheValue = (DataTable)CacheManager.Get(GetCacheKeyDataTable(), true);
            // On a miss the full tag list for the session login is loaded and stored with session
            // scope, so later calls in the session reuse it until ClearCache runs.
            if (cacheValue == null)
            {
                cacheValue = DataAccessManager.GetTagList(SessionManager.Model.LoginName);
                CacheManager.Add(GetCacheKeyDataTable(), cacheValue, CacheScope.Session);
            }
            return cacheValue;
        }
        public static bool IsIdTagged(int aId)
        {
            // Linear scan of the cached table; the table needs an int "ID" column for Field<int>
            // to read it.
            return GetCachedTagList().AsEnumerable().Any(dr => dr.Field<int>("ID") == aId);
        }
        /// <summary>
        /// Returns the first name, in the order given, that exists as a column, or "" when the
        /// table, its columns or the name list is missing or none match.
        /// </summary>
        public static string FindGridField(DataTable aDt, params string[] aFieldNames)
        {
            if (aDt == null)
                return "";
            if (aDt.Columns == null)
                return "";
            if (aFieldNames.Length == 0)
                return "";
            foreach (string s in aFieldNames)
                if (aDt.Columns.Contains(s))
                    return s;
            return "";
        }
        /// <summary>
        /// Default priority order; for example, a table with both StudentID and ID columns yields
        /// "StudentID" because it comes earlier.
        /// </summary>
        public static string FindGridField(DataTable aDt) => FindGridField(aDt, "LinkedID", "RelatedID", "DebtorID", "StaffID", "StudentID", "ID", "SchoolStaffCode");

        public static int GetTagListCount()
        {
            int tagListCount;
            // Recomputes when the cached count is missing or its text does not parse as an int;
            // otherwise the parsed value is returned.
            if (CacheManager.Get(GetCacheKeyCount(), true) == null ||
                !int.TryParse(CacheManager.Get(GetCacheKeyCount(), true).ToString(), out tagListCount))
            {
                // Counting through GetCachedTagList may itself load and cache the table if it was
                // cleared.
                tagListCount = GetCachedTagList().Rows.Count;
                CacheManager.Add(GetCacheKeyCount(), tagListCount, CacheScope.Session);
            }
            return tagListCount;
        }
        #endregion Cache

        #region Lookups
        public static DataTable LookupConstituency(object aIncludeSystemConstitsFlag) => LookupTableManager.GetLookupConstituency(aIncludeSystemConstitsFlag);
        public static DataTable LookupCampus() => LookupTableManager.GetCampus();
        public static DataTable LookupDocumentClassifications() => DataAccessManager.LookupDocumentClassifications(null, null, null, true, null);
        public static DataTable LookupDocumentSourceCode() => LookupTableManager.GetLookupDocumentSourceCode();
        #endregion Lookups

        #region TagLists
        public static DataTable GetTagLists(bool includePublicListsFlag = false) => DataAccessManager.GetTagLists(SessionManager.Model.UserID, includePublicListsFlag);

        public static DataTable GetTagList(int? aId)
        {
            // Null or 0 means the user's whole tag list, served from the cache; any other ID goes
            // to the data layer uncached.
            if (aId == null || aId == 0)
            {
                return GetCachedTagList();
            }
            return DataAccessManager.GetTagList(SessionManager.Model.LoginName, aId);
        }
        #endregion TagLists

        #region Tagging
        /// <summary>
        /// Forces a refresh: drops all cached entries, reloads the table and caches it; the count
        /// is not re-added and GetTagListCount recomputes it lazily.
        /// </summary>
        public static DataTable GetTagList()
        {
            ClearCache();
            CacheManager.Remove(GetCacheKeyDataTable());
            var tagListDt = DataAccessManager.GetTagList(SessionManager.Model.LoginName);
            CacheManager.Add(GetCacheKeyDataTable(), tagListDt, CacheScope.Session);
            return tagListDt;
        }

        public static int? AddTag(int aID, bool? aForceAddFlag)
        {
            // Here the cache is cleared before the data call, and a null force flag is sent as
            // false.
            ClearCache();
            return DataAccessManager.AddTag(SessionManager.Model.LoginName, aID, aForceAddFlag ?? false);
        }

        /// <summary>
        /// Appends each row's value plus a comma, then trims the last comma; rows 5, 7, 9 give
        /// "5,7,9". Callers here check for at least one row first, because with no rows the
        /// Substring length would be -1.
        /// </summary>
        public static string GetCsv(string aFieldName, DataTable aDt)
        {
            var ids = "";
            foreach (DataRow dr in aDt.Rows)
                ids += dr[aFieldName] + ",";
            ids = ids.Substring(0, ids.Length - 1);
            return ids;
        }
        public static void AddTag(string aFieldName, DataTable aDt)
        {
            if (string.IsNullOrEmpty(aFieldName))
                return;
            if (aDt == null)
                return;
            if (aDt.Rows == null)
                return;
            // Each guard returns silently, so an empty name, a null or empty table or a missing
            // column adds nothing and leaves the cache intact.
            if (aDt.Rows.Count <= 0)
                return;
            if (!aDt.Columns.Contains(aFieldName))
                return;

            var ids = GetCsv(aFieldName, aDt);
            // Guards against values that turn out empty: a single DBNull row gives "," which trims
            // to "".
            if (string.IsNullOrEmpty(ids))
                return;

            // The tag count reported by the data layer is discarded in this overload.
            int tagCount = 0;
            DataAccessManager.AddTag(SessionManager.Model.LoginName, ids, out tagCount);
            ClearCache();
        }

        public static void AddTag(IEnumerable<int> IDs, out int tagCount)
        {
            ClearCache();
            DataAccessManager.AddTag(SessionManager.Model.LoginName, IDs.IToCsv(), out tagCount);
        }

        public static void DeleteTag(int aID)
        {
            // Deletes a single tag by calling the stored procedure directly with the session login
            // and record ID.
            var parms = new Dictionary<string, object>
                {
                    { "@LoginName", SessionManager.Model.LoginName },
                    { "@ID", aID }
                };

            DataAccessManager.RunStoredProc("dbo.spdTags", parms, false);
            ClearCache();
        }

        public static void DeleteTag(IEnumerable<int> IDs, out int tagCount)
        {
            DataAccessManager.DeleteTag(SessionManager.Model.LoginName, IDs.IToCsv(), out tagCount);
            ClearCache();
        }

        public static void DeleteTag(string aFieldName, DataTable aDt)
        {
            if (string.IsNullOrEmpty(aFieldName))
                return;
            if (aDt == null)
                return;
            if (aDt.Rows == null)
                return;
            if (aDt.Rows.Count <= 0)
                return;
            if (!aDt.Columns.Contains(aFieldName))
                return;

            // Same guards and CSV building as the DataTable AddTag overload, so the same
            // empty-input rules apply.
            var ids = GetCsv(aFieldName, aDt);
            if (string.IsNullOrEmpty(ids))
                return;

            int tagCount = 0;
            DataAccessManager.DeleteTag(SessionManager.Model.LoginName, ids, out tagCount);
            ClearCache();
        }

        /// <summary>
        /// Removes every tag for the session login, then invalidates the cached table and count.
        /// </summary>
        public static void ClearTag()
        {
            DataAccessManager.ClearTag(SessionManager.Model.LoginName);
            ClearCache();
        }
        #endregion Tagging

        #region TagLists
        /// <summary>
        /// These saved-list operations do not clear the tag cache.
        /// </summary>
        public static void UpdateTagList(int aTagListsSeq, string aDescription, bool? aPublicListFlag)
        {
            DataAccessManager.UpdateTagList(aTagListsSeq, aDescription, aPublicListFlag);
        }

        public static int InsertTagList(string aDescription, bool? aPublicListFlag)
        {
            return DataAccessManager.InsertTagList(aDescription, aPublicListFlag);
        }

        /// <summary>
        /// Overload that passes an explicit sequence through and returns nothing, unlike the
        /// two-argument form, which returns an int.
        /// </summary>
        public static void InsertTagList(string aDescription, bool? aPublicListFlag, int aOverrideTagListsSeq)
        {
            DataAccessManager.InsertTagList(aDescription, aPublicListFlag, aOverrideTagListsSeq);
        }

        /// <summary>
        /// The one saved-list operation here that clears the cache afterwards, so the cached tags
        /// and count are reloaded on next read.
        /// </summary>
        public static void PopulateFromTagList(int aTagListsSeq, bool aRemoveTagsTableItemsFlag)
        {
            DataAccessManager.PopulateFromTagList(aTagListsSeq, aRemoveTagsTableItemsFlag);
            ClearCache();
        }

        public static void DeleteTagList(int aTagListsSeq)
        {
            DataAccessManager.DeleteTagList(aTagListsSeq);
        }

        public static void InsertTaglistCommunityFromTags(int aTagListsSeq)
        {
            DataAccessManager.InsertTaglistCommunityFromTags(aTagListsSeq);
        }
        #endregion TagList

        #region ConstituencyTag
        public static int SetConstituencyTagList(string aLoginName, string aConstitCode, DateTime aDateJoined,
            string aRelatedCampus, DateTime? aRelatedFromDate, DateTime? aRelatedToDate)
        {
            DateTime checkDate;

            if (aRelatedFromDate != null)
            {
                // The value goes through ToString and TryParse; a date outside the SqlDateTime
                // range, such as DateTime.MinValue, becomes null instead of being sent to the
                // database.
                if (DateTime.TryParse(aRelatedFromDate.ToString(), out checkDate))
                {
                    if (checkDate < System.Data.SqlTypes.SqlDateTime.MinValue.Value ||
                        checkDate > System.Data.SqlTypes.SqlDateTime.MaxValue.Value)
                    {
                        aRelatedFromDate = null;
                    }
                }
                else
                {
                    aRelatedFromDate = null;
                }
            }

            // Same range check for the end date; aDateJoined is passed on unchecked.
            if (aRelatedToDate != null)
            {
                if (DateTime.TryParse(aRelatedToDate.ToString(), out checkDate))
                {
                    if (checkDate < System.Data.SqlTypes.SqlDateTime.MinValue.Value ||
                        checkDate > System.Data.SqlTypes.SqlDateTime.MaxValue.Value)
                    {
                        aRelatedToDate = null;
                    }
                }
                else
                {
                    aRelatedToDate = null;
                }
            }

            return
                DataAccessManager.SetConstituencyTagList(SessionManager.Model.LoginName, aConstitCode, aDateJoined,
                    aRelatedCampus, aRelatedFromDate, aRelatedToDate);
        }
        #endregion ConstituencyTag

        #region DocReference
        /// <summary>
        /// Same guards as the DataTable AddTag overload; the comma-separated IDs are linked to the
        /// document identified by aSequence.
        /// </summary>
        public static void InsertDocReferences(int aSequence, string aFieldName, DataTable aDt)
        {
            if (string.IsNullOrEmpty(aFieldName))
                return;
            if (aDt == null)
                return;
            if (aDt.Rows == null)
                return;
            if (aDt.Rows.Count <= 0)
                return;
            if (!aDt.Columns.Contains(aFieldName))
                return;

            var ids = GetCsv(aFieldName, aDt);
            if (string.IsNullOrEmpty(ids))
                return;

            DataAccessManager.InsertDocReferences(aSequence, ids);
        }

        public static int InsertDocmanRecord(string aDescription, int? aDocumentCreatedByID,
            DateTime? aDocumentCreatedDate, int? aDocumentModifiedByID, DateTime? aDocumentModifiedDate,
            string aSourceCode, DateTime? aSourceDate, string aSourceRef, string aSourcePath, byte[] aDocument,
            string aDocumentType, byte[] aDocumentThumbnail, string aClassificationCode, bool? aReuseFlag)
        {
            // Passes 0 as the first argument and null for the parameters this method does not
            // expose.
            return DataAccessManager.InsertDocmanRecord(0, aDescription, aDocumentCreatedByID,
                aDocumentCreatedDate, aDocumentModifiedByID, aDocumentModifiedDate, aSourceCode, aSourceDate,
                aSourceRef, aSourcePath, aDocument, aDocumentType, aDocumentThumbnail, aClassificationCode,
                null, null, aReuseFlag, null
                );
        }
        #endregion DocReferences

        #region TagListPermission

        public static bool CanEditTagList(TagListPermissionCheck m)
        {
            var canPerformAction = false;
            var loggedInUserId = SessionManager.Model.UserID;

            // With IncludePublicLists set, other users' public lists are fetched too, but they
            // cannot grant edit rights because of the creator check below.
            var tagList = GetTagLists(m.IncludePublicLists).ToList<TagListEntity>();

            // If no results are picked, we return false, as there's no tag list for this user at all.
            if (tagList.IAny())
            {
                // True only when a list with the requested sequence exists and was created by the
                // logged-in user.
                canPerformAction = tagList.Where(x => x.TagListsSeq == m.Seq && x.CreatedByID == loggedInUserId).IAny();
            }

            return canPerformAction;
        }
        #endregion
    }
}
