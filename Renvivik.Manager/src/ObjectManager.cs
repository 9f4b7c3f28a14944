/*
 * Wraps the object and booking data layer: nearly every method forwards to DataAccessManager or
 * LookupTableManager, filling the unused arguments of the wider data calls with null, zero or
 * empty strings. Lookups such as object types, categories, object rows, timetables and parent
 * objects are memoised through CacheManager. Their key is built from the method name and each
 * argument, and on a miss the data is fetched and stored in Application or Session scope. Booking
 * writes clear per-object, per-day keys built by GetObjectBookingCacheKey. Two queries also join
 * their first two result tables with a DataRelation before returning them.
 */
using Renvivik.Attributes;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.ObjectBooking;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;

namespace Renvivik.Manager
{
    /// <summary>
    /// Holds no fields of its own; the only state its methods share is the CacheManager entries
    /// keyed by the strings built below.
    /// </summary>
    public static class ObjectManager
    {
        /// <summary>
        /// Status values for creating a master booking; AddObjectBookingMaster turns Empty into an
        /// empty string instead of its name.
        /// </summary>
        public enum ObjectBookingStatus { Pending, Confirmed, Cancelled, Empty }

        public static DataTable GetObjectBookingType()
        {
            // Always asks the lookup procedure to ignore the blank entry, whereas
            // GetObjectBookingStatus lets the caller choose.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "@IgnoreBlankFlag", true },
            };
            return LookupTableManager.GetDataTable("dbo.LookupObjectBookingType", parameters);
        }

        /// <summary>
        /// Whole-master form; the four trailing nulls leave the single-member and table-driven
        /// arguments of the shared data call unused.
        /// </summary>
        public static string AutoAllocateObjectBookingsMaster(int objectBookingsMasterSeq)
        {
            return DataAccessManager.AutoAllocateObjectBookingsMaster(objectBookingsMasterSeq, null, null, null, null);
        }

        /// <summary>
        /// Single-member form: passes one object number and the member's seq, with no table and no
        /// callback.
        /// </summary>
        public static string AutoAllocateObjectBookingsMaster(int objectBookingsMasterSeq, int objectNumber, int objectBookingMasterMembersSeq)
        {
            return DataAccessManager.AutoAllocateObjectBookingsMaster(objectBookingsMasterSeq, objectNumber, objectBookingMasterMembersSeq, null, null);
        }

        /// <summary>
        /// Batch form: a table of member seq and object number pairs replaces the single pair. The
        /// callback is handed through, and the data layer decides when it runs.
        /// </summary>
        public static string AutoAllocateObjectBookingsMaster(int objectBookingsMasterSeq, DataTable objectBookingMasterMembersSeqObjectNumbers, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            return DataAccessManager.AutoAllocateObjectBookingsMaster(objectBookingsMasterSeq, null, null, objectBookingMasterMembersSeqObjectNumbers, aGotParamCallback);
        }

        public static string AutoAllocateObjectBookingsMasterMembers(int objectBookingsMasterSeq)
        {
            return DataAccessManager.AutoAllocateObjectBookingsMasterMembers(objectBookingsMasterSeq);
        }

        /// <summary>
        /// Master seq with a null booking seq selects every member of that master;
        /// UnallocateObjectBookingsMasterMember uses the opposite pairing.
        /// </summary>
        public static string UnallocateAllObjectBookingsMasterMembers(int objectBookingsMasterSeq)
        {
            return DataAccessManager.UnallocateObjectBookingsMasterMembers(objectBookingsMasterSeq, null);
        }

        public static string UnallocateObjectBookingsMasterMember(int objectBookingsSeq)
        {
            return DataAccessManager.UnallocateObjectBookingsMasterMembers(null, objectBookingsSeq);
        }

        public static DataTable GetAllObjectBookingsMasterMembers(int objectBookingsMasterSeq)
        {
            return DataAccessManager.GetAllObjectBookingsMasterMembers(objectBookingsMasterSeq);
        }

        public static DataTable GetObjectBookingsMasterMembers(int objectBookingsMasterMembersSeq)
        {
            return DataAccessManager.GetObjectBookingsMasterMembers(objectBookingsMasterMembersSeq);
        }

        public static void UpdateObjectBookingsMasterMembers(int aObjectBookingsMasterMembersSeq, int? aID, string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment)
        {
            DataAccessManager.UpdateObjectBookingsMasterMembers(aObjectBookingsMasterMembersSeq, aID, aSurname, aGiven1, aTitle, aGender, aBirthDate, aComment);
        }

        public static DataSet GetObjectBookingAvailability(int objectBookingsMasterSeq, string objectNumberLocationCSV, string objectTypesSeqCSV,
            string objectTypeCategoryCodeCSV, DateTime dateTimeFrom, DateTime dateTimeTo, bool objectsDataSetFlag, string objectTypeElementsNumberCSV, string objectTypeAttributesSeqAndValueCSV)
        {
            // Passes false in the eighth argument, where the one-argument overload passes true.
            DataSet ds = DataAccessManager.GetObjectBookingAvailability(objectBookingsMasterSeq, objectNumberLocationCSV, objectTypesSeqCSV, objectTypeCategoryCodeCSV, dateTimeFrom, dateTimeTo, objectsDataSetFlag, false, objectTypeElementsNumberCSV, objectTypeAttributesSeqAndValueCSV);
            // Links table 0 as parent to table 1 as child on ObjectTypesSeq so callers can use
            // GetChildRows. Relations.Add also creates a unique constraint on the parent column
            // and a foreign key on the child. It therefore throws if there are fewer than two
            // tables, the column is missing, a parent seq repeats, or a child seq has no parent.
            ds.Relations.Add("ObjectTypeToObjectTypeCategory", ds.Tables[0].Columns["ObjectTypesSeq"], ds.Tables[1].Columns["ObjectTypesSeq"]);
            return ds;
        }

        /// <summary>
        /// Leaves every filter null and passes true for both boolean flags. Unlike the filtered
        /// overload it adds no DataRelation, so GetChildRows finds no relation on this result.
        /// </summary>
        public static DataSet GetObjectBookingAvailability(int objectBookingsMasterSeq)
        {
            return DataAccessManager.GetObjectBookingAvailability(objectBookingsMasterSeq, null, null, null, null, null, true, true, null, null);
        }

        public static DataSet GetObjectBookingsUnallocated(int objectBookingsMasterSeq, out string message)
        {
            return DataAccessManager.GetObjectBookingsUnallocated(objectBookingsMasterSeq, out message);
        }

        public static DataTable GetParentObjects()
        {
            // The key includes the logged-in user's ID and the entry is stored in Session scope,
            // so each user keeps a separate copy of the parent object list.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetParentObjects", LoginManager.GetUserID().ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            // Casting a missing entry gives null, which is the cache-miss signal used by every
            // cached getter in this class.
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetParentObjects();
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Session);
            }

            return aResult;
        }

        public static DataTable GetObjectTree()
        {
            return DataAccessManager.GetObjectTree();
        }

        public static DataTable GetObjects()
        {
            return DataAccessManager.GetObjects();
        }

        public static DataSet GetObjectWithChilObjects(string locationCsv, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv)
        {
            DataSet ds = DataAccessManager.GetObjectWithChilObjects(locationCsv, objectTypesSeqCsv, objectTypeCategoryCodeCsv);
            // Same DataRelation rule as the availability query: ObjectTypesSeq must be unique in
            // table 0, and each value in table 1 must appear there, or Add throws.
            ds.Relations.Add("ObjectTypeToObject", ds.Tables[0].Columns["ObjectTypesSeq"], ds.Tables[1].Columns["ObjectTypesSeq"]);
            return ds;
        }

        /// <summary>
        /// Defaults to a blank first row and no restriction to room-booking types.
        /// </summary>
        public static DataTable GetObjectTypes()
        {
            return GetObjectTypes(true);
        }

        public static DataTable GetObjectTypes(bool includeBlankRowField)
        {
            return GetObjectTypes(includeBlankRowField, false);
        }

        public static DataTable GetObjectTypes(bool includeBlankRowField, bool showOnlyRoomBookingObjectTypeFlag)
        {
            // Both flags are part of the key, so each of the four flag combinations is cached as
            // its own table.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectTypes", includeBlankRowField.ToString(), showOnlyRoomBookingObjectTypeFlag.ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetObjectTypes(showOnlyRoomBookingObjectTypeFlag);

                // The blank row is inserted before the table is cached, so a later hit already
                // contains it and it is never added twice.
                if (includeBlankRowField)
                {
                    // Row 0 gets ObjectTypesSeq 0 and an empty Description; other columns keep the
                    // defaults NewRow gives them.
                    DataRow blankRow = aResult.NewRow();
                    blankRow["ObjectTypesSeq"] = 0;
                    blankRow["Description"] = "";
                    aResult.Rows.InsertAt(blankRow, 0);
                }

                // Stored with Application scope, not the Session scope used for the per-user
                // parent object list.
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        public static DataTable GetObjectTypeCategories(int objectTypesSeq)
        {
            // Keyed by the single seq; the CSV overload uses the same method name, with the CSV
            // text as the varying key part.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectTypeCategories", objectTypesSeq.ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetObjectTypeCategories(objectTypesSeq);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        public static DataTable GetObjectTypeCategories(string ojectTypesSeqCsv)
        {
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectTypeCategories", ojectTypesSeqCsv);
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetObjectTypeCategories(ojectTypesSeqCsv);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        public static DataTable GetObjectTypeCategories()
        {
            // The literal third key part keeps this unfiltered result apart from the seq and CSV
            // variants.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectTypeCategories", "IgnoreObjectTypesFlag");
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetObjectTypeCategories();
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        /// <summary>
        /// This overload only returns the object type ans information about the object
        /// </summary>
        /// <param name="aObjectNumber"></param>
        /// <returns></returns>
        public static DataTable GetObjectDataTableByNumber(int aObjectNumber)
        {
            // Goes through the cached GetObjectDataTable, so repeated lookups of the same number
            // are served from the Application cache.
            return GetObjectDataTable(aObjectNumber, 0, "", "", "", "", "");
        }

        public static string GetObjectName(int aObjectNumber)
        {
            string objName = "";

            // A number of zero or below returns an empty string without querying, as does a number
            // with no matching row.
            if (aObjectNumber > 0)
            {
                DataTable dt = ObjectManager.GetObjectDataTableByNumber(aObjectNumber);

                if (dt.Rows.Count > 0)
                {
                    // Takes the Description of the first row only.
                    objName = (string)dt.Rows[0]["Description"];
                }
            }

            return objName;
        }

        /// <summary>
        /// This overload only returns the object type ans information about the object
        /// </summary>
        /// <param name="aObjectTypeSeq"></param>
        /// <returns></returns>
        public static DataTable GetObjectDataTable(int aObjectTypeSeq)
        {
            // Object number 0 plus blank filters; the entry is cached apart from by-number lookups
            // because all seven arguments form the key.
            return GetObjectDataTable(0, aObjectTypeSeq, "", "", "", "", "");
        }

        public static DataTable GetObjectDataTable(int aObjectNumber, int aObjectTypeSeq, string aObjectTypeCategoryCode, string aDescription, string aBarcode, string aSerial, string aModel)
        {
            // Every argument is in the key: number 42 with type 0 and five empty strings gives one
            // entry, and number 42 with type 3 gives another. No method in this class removes
            // these entries.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectDataTable", aObjectNumber.ToString(), aObjectTypeSeq.ToString(), aObjectTypeCategoryCode, aDescription, aBarcode, aSerial, aModel);
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetObjectDataTable(aObjectNumber, aObjectTypeSeq, aObjectTypeCategoryCode, aDescription, aBarcode, aSerial, aModel);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        public static int GetObjectAvailability(int aObjectNumber, int aObjectBookingsSeq, DateTime aDateFrom, DateTime aDateTo)
        {
            // Uses the four-argument data overload and returns its integer as is.
            return DataAccessManager.GetObjectBookingAvailability(aObjectNumber, aObjectBookingsSeq, aDateFrom, aDateTo);
        }

        public static DataSet GetObjectDataSet(int aObjectTypeSeq, string aObjectTypeCategoryCode, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aPeriodViewFlag, bool activeOnlyFlag)
        {
            return DataAccessManager.GetObjectDataSet(aObjectTypeSeq, aObjectTypeCategoryCode, aBookingDateFrom, aBookingDateTo, aPeriodViewFlag, activeOnlyFlag);
        }

        public static DataSet GetObjectDataSet(int aObjectNumber, int aObjectTypeSeq, string aObjectTypeCategoryCode, string aDescription, string aBarcode, string aSerial, string aModel, int aBookedById, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aShowLocationFlag, bool aPeriodViewFlag, string aObjectOrderBy, bool activeOnlyFlag = false)
        {
            // Forwards to the wider overload with empty strings for the type-seq CSV and
            // category-code CSV. Only the single seq and code act as type filters.
            return ObjectManager.GetObjectDataSet(aObjectNumber, aObjectTypeSeq, string.Empty, aObjectTypeCategoryCode, string.Empty, aDescription, aBarcode, aSerial, aModel, aBookedById, aBookingDateFrom, aBookingDateTo, aShowLocationFlag, aPeriodViewFlag, aObjectOrderBy, activeOnlyFlag);
        }

        public static DataSet GetObjectDataSet(int aObjectNumber, int aObjectTypeSeq, string aObjectTypesSeqCsv, string aObjectTypeCategoryCode, string aObjectTypeCategoryCodeCsv, string aDescription, string aBarcode, string aSerial, string aModel, int aBookedById, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aShowLocationFlag, bool aPeriodViewFlag, string aObjectOrderBy, bool activeOnlyFlag = false)
        {
            return DataAccessManager.GetObjectDataSet(aObjectNumber, aObjectTypeSeq, aObjectTypesSeqCsv, aObjectTypeCategoryCode, aObjectTypeCategoryCodeCsv, aDescription, aBarcode, aSerial, aModel, aBookedById, aBookingDateFrom, aBookingDateTo, aShowLocationFlag, aPeriodViewFlag, aObjectOrderBy, activeOnlyFlag);
        }

        public static DataSet GetObjectDataSetForAccommodationCalendar(int aObjectNumber, string aObjectTypesSeqCsv, string aObjectTypeCategoryCodeCsv, string aDescription, string aBarcode, string aSerial, string aModel, int aBookedById, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aShowLocationFlag, string aObjectOrderBy, string aObjectNumberLocationCSV, string aBookingID, string aBookingStatusCsv)
        {
            return DataAccessManager.GetObjectDataSetForAccommodationCalendar(aObjectNumber, aObjectTypesSeqCsv, aObjectTypeCategoryCodeCsv, aDescription, aBarcode, aSerial, aModel, aBookedById, aBookingDateFrom, aBookingDateTo, aShowLocationFlag, aObjectOrderBy, aObjectNumberLocationCSV, aBookingID, aBookingStatusCsv);
        }

        public static DataTable GetObjectBookings(int objectBookingsSeq)
        {
            // Only the booking seq is given. UpdateObjectBooking and DeleteObjectBooking read
            // objectNumber and dateFrom from this result to find cache keys.
            return DataAccessManager.GetObjectBookings(objectBookingsSeq, null, null, null, null, null, null, null);
        }

        public static DataSet GetObjectBookingsMaster(int objectBookingsMasterSeq)
        {
            // Looks up one master by seq in the tenth argument. The first boolean, which the last
            // overload fills from ignoreObjectBookingStatusFlag, is true here; the next two are
            // false.
            return DataAccessManager.GetObjectBookingsMaster(null, null, null, null, null, null, null, null, null, objectBookingsMasterSeq, true, false, false, null, null);
        }

        public static DataSet GetObjectBookingsMaster(DateTime dateFrom, DateTime dateTo, int bookedbyID, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv, string objectBookingTypeCsv, string objectBookingStatusCsv, bool showUnallocatedBookingsOnlyFlag, string bookingID, string guestName)
        {
            // Date-range search with booking ID and guest name; the ignore-status and
            // ignore-without-master slots are both false.
            return DataAccessManager.GetObjectBookingsMaster(bookedbyID, null, dateFrom, dateTo, null, objectTypesSeqCsv, objectTypeCategoryCodeCsv, objectBookingTypeCsv, objectBookingStatusCsv, null, false, showUnallocatedBookingsOnlyFlag, false, bookingID, guestName);
        }

        public static DataSet GetObjectBookingsMaster(DateTime dateFrom, DateTime dateTo, int bookedbyID, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv, string objectBookingTypeCsv, string objectBookingStatusCsv, bool showUnallocatedBookingsOnlyFlag, bool ignoreObjectBookingStatusFlag, bool ignoreObjectBookingWithoutMasterFlag)
        {
            // Same search without booking ID or guest name, with both ignore flags chosen by the
            // caller.
            return DataAccessManager.GetObjectBookingsMaster(bookedbyID, null, dateFrom, dateTo, null, objectTypesSeqCsv, objectTypeCategoryCodeCsv, objectBookingTypeCsv, objectBookingStatusCsv, null, ignoreObjectBookingStatusFlag, showUnallocatedBookingsOnlyFlag, ignoreObjectBookingWithoutMasterFlag, null, null);
        }

        public static void AddObjectBooking(int aObjectNumber, int aBookedByID, DateTime aDateFrom, DateTime aDateTo, string aComment)
        {
            // Plain booking: quantity 0, no status code and the accommodation flag false.
            AddObjectBooking(aObjectNumber, aBookedByID, 0, aDateFrom, aDateTo, aComment, string.Empty, false);
        }
        /// <summary>
        /// Checks a booking model against the existing bookings the data layer returns for it,
        /// optionally leaving out the booking being edited. The model is changed in place:
        /// BookedByID is set to 0 before the query, and the caller's object keeps that value
        /// afterwards.
        /// </summary>
        public static IEnumerable<ValidationResult> ValidatebjectBooking(BookingObjectModel model, string objectBookingsSeq)
        {
            model.BookedByID = 0;
            DataTable objectBookingDT = DataAccessManager.GetObjectBookings(model);
            DataTable referencedDataTable = objectBookingDT;
            // An empty seq removes nothing. A null seq is not equal to "" and enters the loop, but
            // no row's text equals null, so the table stays whole.
            if (objectBookingsSeq != "")
            {
                foreach (DataRow row in objectBookingDT.Rows)
                {
                    // Seqs are compared as text: "105" matches a row whose ObjectBookingsSeq is
                    // 105.
                    if (row["ObjectBookingsSeq"].ToString() == objectBookingsSeq)
                    {
                        objectBookingDT.Rows.Remove(row);
                        // Breaking straight after Remove matters, because continuing the foreach
                        // over a modified Rows collection throws InvalidOperationException.
                        break;
                    }
                }
                // Commits the table's pending row states: rows marked deleted are dropped and the
                // rest read as Unchanged.
                objectBookingDT.AcceptChanges();
                referencedDataTable = objectBookingDT;
            }
            // The table becomes the context's ObjectInstance, which is the only way model.Validate
            // receives the other bookings to check against.
            var validationContext = new ValidationContext(referencedDataTable);
            return model.Validate(validationContext);
        }

        public static void AddObjectBooking(int aObjectNumber, int aBookedByID, DateTime aDateFrom, DateTime aDateTo, string aComment, string aStatusCode)
        {
            // Status-carrying overload: always sets the accommodation flag true, with quantity 0.
            AddObjectBooking(aObjectNumber, aBookedByID, 0, aDateFrom, aDateTo, aComment, aStatusCode, true);
        }

        public static void AddObjectBooking(int aObjectNumber, int aBookedByID, int aQuantity, DateTime aDateFrom, DateTime aDateTo, string aComment)
        {
            AddObjectBooking(aObjectNumber, aBookedByID, aQuantity, aDateFrom, aDateTo, aComment, string.Empty, false);
        }

        public static void AddObjectBooking(int aObjectNumber, int aBookedByID, int aQuantity, DateTime aDateFrom, DateTime aDateTo, string aComment, string aStatusCode, bool aAccommodationFlag)
        {
            // Every other AddObjectBooking overload ends here. The data write runs first, then
            // only the start day's cache entry for the object is cleared; a booking over days 3 to
            // 5 clears day 3 alone.
            DataAccessManager.AddObjectBooking(aObjectNumber, aBookedByID, aQuantity, aDateFrom, aDateTo, aComment, aStatusCode, aAccommodationFlag);

            // remove cache for the booking.
            CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey(aObjectNumber, aDateFrom.Date));
        }

        public static void UpdateObjectBooking(int aObjectBookingsSeq, int aObjectNumber, int aBookedByID, DateTime aDateFrom, DateTime aDateTo, string aComment)
        {
            // Discards the string the full overload returns.
            UpdateObjectBooking(aObjectBookingsSeq, aObjectNumber, aBookedByID, aDateFrom, aDateTo, aComment, string.Empty, false, null, null, null);
        }

        /// <summary>
        /// Clears cache entries before writing, but only when the seq is positive and the booking
        /// is found; otherwise the update runs with no cache change. For example, a booking stored
        /// on object 12 from day 3, moved to object 15 for days 5 to 7, clears (12, day 3), (12,
        /// day 5), (12, day 7) and (15, day 5).
        /// </summary>
        public static string UpdateObjectBooking(int aObjectBookingsSeq, int aObjectNumber, int aBookedByID, DateTime aDateFrom, DateTime aDateTo, string aComment, string aStatusCode, bool aAccommodationFlag, string aObjectBookingsType, int? aPABXPIN, string aPABXPINStatusCode)
        {
            // first remove the cache for the booking's existing object number as well as for the new object number.
            if (aObjectBookingsSeq > 0)
            {
                // Reads the stored row first, because its old objectNumber and dateFrom are no
                // longer available once the update is written.
                DataTable dt = ObjectManager.GetObjectBookings(aObjectBookingsSeq);

                if (dt.Rows.Count > 0)
                {
                    // remove cached of old and new dates for that booking.
                    CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey((int)dt.Rows[0]["objectNumber"], ((DateTime)dt.Rows[0]["dateFrom"]).Date));

                    CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey((int)dt.Rows[0]["objectNumber"], aDateFrom.Date));
                    CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey((int)dt.Rows[0]["objectNumber"], aDateTo.Date));

                    // remove cache for the booking.
                    CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey(aObjectNumber, aDateFrom.Date));
                }
            }

            return DataAccessManager.UpdateObjectBooking(aObjectBookingsSeq, aObjectNumber, aBookedByID, aDateFrom, aDateTo, aComment, aStatusCode, aAccommodationFlag, aObjectBookingsType, aPABXPIN, aPABXPINStatusCode);
        }

        public static void UpdateObjectBookingStatus(string objectBookingsMasterMembersSeqCsv, string objectBookingsSeqCsv, string statusCodeSynergyMeaning)
        {
            DataAccessManager.UpdateObjectBookingStatus(objectBookingsMasterMembersSeqCsv, objectBookingsSeqCsv, statusCodeSynergyMeaning);
        }

        public static void UpdateObjectBookingMasterStatus(int aObjectBookingsMasterSeq, string aStatusCode)
        {
            DataAccessManager.UpdateObjectBookingMasterStatus(aObjectBookingsMasterSeq, aStatusCode);
        }

        /// <summary>
        /// Deletes only when the booking is found; an unknown seq does nothing and raises no error
        /// here. The cache entry for the stored start day is cleared before the row is deleted.
        /// </summary>
        public static void DeleteObjectBooking(int aObjectBookingsSeq)
        {
            // first, get the object number that that booking is linked to. remove the cache associated with that object number
            DataTable dt = ObjectManager.GetObjectBookings(aObjectBookingsSeq);

            if (dt.Rows.Count > 0)
            {
                // remove cached booking for the booking date.
                CacheManager.Remove(ObjectManager.GetObjectBookingCacheKey((int)dt.Rows[0]["objectNumber"], ((DateTime)dt.Rows[0]["dateFrom"]).Date));

                DataAccessManager.DeleteObjectBooking(aObjectBookingsSeq);
            }
        }

        public static int AddObjectBookingMaster(int objectBookingsMasterSeq, int bookedByID, DateTime dateFrom, DateTime dateTo, string comment, string objectBookingsType, ObjectBookingStatus statusCode, bool createConstitFlag, DateTime? expiryDate)
        {
            string objectBookingStatus;
            // The enum's name is the status text sent, so Confirmed becomes "Confirmed"; Empty
            // becomes "".
            if (statusCode == ObjectBookingStatus.Empty) objectBookingStatus = string.Empty; else objectBookingStatus = statusCode.ToString();
            return DataAccessManager.AddObjectBookingMaster(objectBookingsMasterSeq, bookedByID, dateFrom, dateTo, comment, objectBookingsType, objectBookingStatus, createConstitFlag, expiryDate);
        }

        public static string AddObjectLoan(string objectBookingsSeqCsv)
        {
            return DataAccessManager.AddObjectLoan(objectBookingsSeqCsv);
        }

        public static string UpdateObjectLoanReturn(string objectBookingsSeqCsv)
        {
            return DataAccessManager.UpdateObjectLoanReturn(objectBookingsSeqCsv);
        }

        public static int GetMasterBookingHoldMinutes()
        {
            // Reads the hold time in minutes from the pipe-separated config path, with 10 passed
            // as the default argument.
            return ConfigManager.GetConfigValue<int>("Objects|Booking|MasterBooking|HoldMinutes", 10);
        }

        public static void AddObjectBookingUnallocated(int objectBookingMasterSeq, int objectNumberLocation, int objectTypesSeq, string objectTypeCategoryCode, int bookingCount)
        {
            DataAccessManager.AddObjectBookingUnallocated(objectBookingMasterSeq, objectNumberLocation, objectTypesSeq, objectTypeCategoryCode, bookingCount);
        }

        public static void DeleteObjectBookingUnallocated(int objectBookingMasterSeq)
        {
            DataAccessManager.DeleteObjectBookingUnallocated(objectBookingMasterSeq);
        }

        public static DataTable GetObjectTypeElements(string objectTypeSeqCsv)
        {
            return DataAccessManager.GetObjectTypeElements(objectTypeSeqCsv);
        }

        public static DataTable GetObjectTypeAttributes(string objectTypeSeqCsv)
        {
            return DataAccessManager.GetObjectTypeAttributes(objectTypeSeqCsv);
        }

        public static DataTable GetObjectAttributeValues(string objectTypeAttributesSeqCsv)
        {
            return DataAccessManager.GetObjectAttributeValues(objectTypeAttributesSeqCsv, string.Empty);
        }

        public static DataTable GetTimeTableGroup()
        {
            // The key has no varying part, so one table is cached for the whole application.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetTimeTableGroup");
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetTimeTableGroup();
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        /// <summary>
        /// Private helper for GetTimetable: maps a group and date to a timetable day number, cached
        /// per group and date.
        /// </summary>
        private static int GetTimetableDay(string aTimetableGroup, DateTime aDate)
        {
            // aDate.ToString() includes the time, so the same day at two different times produces
            // two cache entries.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetTimetableDay", aTimetableGroup, aDate.ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            // The boxed int is read back as int?, so a missing entry is null and triggers the
            // fetch.
            int? aResult = (int?)cachedResult;

            if (aResult == null)
            {
                aResult = DataAccessManager.GetTimetableDay(aTimetableGroup, aDate);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            // Falls back to 0 if the value is still null.
            return aResult ?? 0;
        }

        public static DataTable GetTimetable(string aTimetableGroup, DateTime aDate, int aFileYear, int aFileSemester, string aFileType, bool aIncludeRecessFlag, bool aIncludeBlankFlag)
        {
            // The day number is resolved first because the data query takes it in place of the
            // date and it is also part of the cache key.
            int intTime = ObjectManager.GetTimetableDay(aTimetableGroup, aDate);

            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetTimetable", intTime.ToString(), aTimetableGroup, aDate.ToString(), aFileYear.ToString(), aFileSemester.ToString(), aFileYear.ToString(), aFileType, aIncludeRecessFlag.ToString(), aIncludeBlankFlag.ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            DataTable aResult = (DataTable)cachedResult;

            if (aResult == null)
            {
                // Receives intTime rather than aDate, so the date reaches the query only through
                // its day number.
                aResult = DataAccessManager.GetTimetable(aTimetableGroup, aFileYear, aFileSemester, intTime, aFileType, aIncludeRecessFlag, aIncludeBlankFlag);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Application);
            }

            return aResult;
        }

        public static string GetStaffTimetableGroup(int aStaffID)
        {
            // One entry per staff ID, stored in Session scope.
            string cacheKeyString = CacheManager.GenerateApplicationKey("ObjectManager", "GetStaffTimetableGroup", aStaffID.ToString());
            object cachedResult = CacheManager.Get(cacheKeyString);
            string aResult = (string)cachedResult;

            // Uses IsNullOrEmpty, so a staff member whose group is an empty string is looked up
            // again on every call.
            if (string.IsNullOrEmpty(aResult))
            {
                aResult = StaffManager.GetStaffTimetableGroup(aStaffID);
                CacheManager.Add(cacheKeyString, aResult, CacheScope.Session);
            }

            return aResult;
        }

        private static string GetObjectBookingCacheKey(int aObjectNumber, DateTime aDate)
        {
            // Per-object, per-day key. Every caller in this class passes a .Date value, so the
            // time part is midnight and one day maps to one key. Here the key is only built for
            // CacheManager.Remove.
            return CacheManager.GenerateApplicationKey("ObjectManager", "GetObjectBookings", aObjectNumber.ToString(), aDate.ToString());
        }

        public static DataTable GetLuObjectBookingStatus()
        {
            // Both ignore flags false: the blank entry and the cancelled status are not excluded.
            return GetObjectBookingStatus(false, false);
        }

        public static DataTable GetObjectBookingStatus(bool ignoreBlankFlag)
        {
            return GetObjectBookingStatus(ignoreBlankFlag, false);
        }

        public static DataTable GetObjectBookingStatus(bool ignoreBlankFlag, bool ignoreCancelledBookingStatusFlag)
        {
            // The flags reach the lookup procedure as named SQL parameters.
            Dictionary<string, object> parameters = new Dictionary<string, object>
            {
                { "@IgnoreBlankFlag", ignoreBlankFlag },
                { "@IgnoreCancelledBookingStatusFlag", ignoreCancelledBookingStatusFlag },
            };

            return LookupTableManager.GetDataTable("dbo.LookupObjectBookingStatus", parameters);
        }

        public static DataTable GetPABXPINStatus()
        {
            return LookupTableManager.GetDataTable("dbo.LookupPABXPINStatus");
        }

        public static string GetDefaultObjectBookingType(int communityID)
        {
            return DataAccessManager.GetDefaultObjectBookingType(communityID);
        }

        public static DataTable GetObjectCategoryAvailability(string aObjectNumber, DateTime aDateFrom, DateTime aDateTo, string objectTypeCategoryCodeCsv, string objectTypesSeqCsv)
        {
            return DataAccessManager.GetObjectCategoryAvailability(aObjectNumber, aDateFrom, aDateTo, objectTypeCategoryCodeCsv, objectTypesSeqCsv);
        }

        public static void InsertObjectBookingsMasterMembers(int? aObjectBookingsMasterSeq, int? aObjectBookingsSeq, int? aID,
            string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment, int aRowNumber, Action<int> aCompleteCallback, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            // Passes both callbacks through; when and how often they run is decided by the data
            // layer.
            DataAccessManager.InsertObjectBookingsMasterMembers(aObjectBookingsMasterSeq, aObjectBookingsSeq, aID, aSurname, aGiven1, aTitle, aGender, aBirthDate, aComment, aRowNumber, aCompleteCallback, aGotParamCallback);
        }

        public static DataTable GetObjectTasks(int? communityID, string statusCode, bool includeClosedFlag)
        {
            return DataAccessManager.GetObjectTasks(communityID, statusCode, includeClosedFlag);
        }

        public static DataTable GetObjectTaskDetail(int objectTaskSeq)
        {
            return DataAccessManager.GetObjectTaskDetail(objectTaskSeq);
        }

        public static void InsertObjectTask(ObjectTaskModel ot)
        {
            DataAccessManager.InsertObjectTask(ot);
        }
    }
}
