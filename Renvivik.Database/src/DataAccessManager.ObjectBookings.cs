/*
 * Wraps stored procedures for object bookings, booking masters and their members, object lookup
 * trees and availability checks as static methods of the shared data access class. Every method
 * follows the same path: GetRenvivikSqlParams names a procedure, AddParamItem fills its
 * parameters, and ExecuteSQL, GetSqlDataTable or GetSqlDataSet runs it. The insert, the allocation
 * calls, the unallocated reader and the count check read results back through output parameters
 * only after execution, as a @Message string, a new sequence number or a count. Several dataset
 * readers add a DataRelation between the first two result tables so callers can move from parent
 * rows to their child rows. No state is held between calls; each method builds its own parameter
 * object.
 */
using System;
using System.Linq;
using System.Data;
using Renvivik.Model;
using Renvivik.Common;
using Renvivik.Interface;
using Renvivik.Utilities;
using Renvivik.Database;
using Renvivik.Model.ObjectBooking;
using Renvivik.Extensions;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        public static void InsertObjectBookingsMasterMembers(int? aObjectBookingsMasterSeq, int? aObjectBookingsSeq, int? aID, string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment, int aRowNumber, Action<int> aCompleteCallback, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spiObjectBookingsMasterMembers");
            if (aGotParamCallback != null)
                aGotParamCallback(aParams);

            aParams.AddParamItem("@ObjectBookingsMasterSeq", aObjectBookingsMasterSeq);
            aParams.AddParamItem("@ObjectBookingsSeq", aObjectBookingsSeq);
            aParams.AddParamItem("@ID", aID);
            aParams.AddParamItem("@Surname", aSurname);
            aParams.AddParamItem("@Given1", aGiven1);
            aParams.AddParamItem("@Title", aTitle);
            aParams.AddParamItem("@Gender", aGender);
            aParams.AddParamItem("@BirthDate", aBirthDate);
            aParams.AddParamItem("@Comment", aComment);
            aParams.AddParamItem("@RowNumber", aRowNumber);
            // The output slot starts as null and is filled by the procedure. It has to be
            // registered before ExecuteSQL so that OutputParamValue can read it afterwards.
            aParams.AddParamItem("@ObjectBookingsMasterMembersSeq", null, ParameterDirection.Output);

            ExecuteSQL(aParams);

            if (aCompleteCallback != null)
                aCompleteCallback(aParams.OutputParamValue("@ObjectBookingsMasterMembersSeq").IToInt(-1));
        }
        
        public static string AutoAllocateObjectBookingsMaster(int objectBookingsMasterSeq, int? objectNumber, int? objectBookingMasterMembersSeq, DataTable objectBookingMasterMembersSeqObjectNumbers, Action<RenvivikSqlParametersPelnoVio> aGotParamCallback)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spiObjectBookingsMasterAutoAllocate");
            if (aGotParamCallback != null)
                aGotParamCallback(aParams);

            aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq);

            if (objectNumber != null)
                aParams.AddParamItem("@ObjectNumber", objectNumber.Value);

            if (objectBookingMasterMembersSeq != null)
                aParams.AddParamItem("@ObjectBookingMasterMembersSeq", objectBookingMasterMembersSeq.Value);

            // A table parameter is still added when no rows are given, so an empty table with two
            // int columns, Int1 and Int2, is built in that order. A caller-supplied table is
            // passed as is, so it must carry the same column layout.
            if (objectBookingMasterMembersSeqObjectNumbers == null)
            {
                objectBookingMasterMembersSeqObjectNumbers = new DataTable();
                objectBookingMasterMembersSeqObjectNumbers.Columns.Add(new DataColumn { ColumnName = "Int1", DataType = typeof(int) });
                objectBookingMasterMembersSeqObjectNumbers.Columns.Add(new DataColumn { ColumnName = "Int2", DataType = typeof(int) });
            }

            // The configuring lambda sets TableFlag and TableTypeName on the new parameter item,
            // naming TIntInt as its table type.
            aParams.AddParamItem("@ObjectBookingMasterMembersSeqObjectNumbers", objectBookingMasterMembersSeqObjectNumbers, (p) =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TIntInt";
            });

            aParams.AddParamItem("@Message", null, ParameterDirection.Output);

            ExecuteSQL(aParams);

            // The message is read only after ExecuteSQL, once the procedure has run. ToString
            // turns it into the return value, and a DBNull value becomes an empty string.
            return aParams.OutputParamValue("@Message").ToString();

        }

        public static string AutoAllocateObjectBookingsMasterMembers(int objectBookingsMasterSeq)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spiObjectBookingsMasterMembersAutoAllocate");
            aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq);
            aParams.AddParamItem("@Message", null, ParameterDirection.Output);

            ExecuteSQL(aParams);

            return aParams.OutputParamValue("@Message").ToString();

        }

        public static string UnallocateObjectBookingsMasterMembers(int? objectBookingsMasterSeq, int? objectBookingsSeq)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spuObjectBookingsMasterMembersUnallocate");
            if (objectBookingsMasterSeq != null)
                aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq.Value);

            if (objectBookingsSeq != null)
                aParams.AddParamItem("@ObjectBookingsSeq", objectBookingsSeq.Value);

            aParams.AddParamItem("@Message", null, ParameterDirection.Output);

            ExecuteSQL(aParams);

            return aParams.OutputParamValue("@Message").ToString();

        }

        /// <summary>
        /// Reads every member of one booking master. The same procedure serves
        /// GetObjectBookingsMasterMembers, which differs only in filtering by a single member
        /// sequence instead.
        /// </summary>
        public static DataTable GetAllObjectBookingsMasterMembers(int objectBookingsMasterSeq)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookingsMasterMembers");
            aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq);

            return GetSqlDataTable(aParams);
        }

        /// <summary>
        /// Reads one member by its own sequence through the procedure that
        /// GetAllObjectBookingsMasterMembers also uses, so the result has that method's columns.
        /// </summary>
        public static DataTable GetObjectBookingsMasterMembers(int objectBookingsMasterMembersSeq)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookingsMasterMembers");
            aParams.AddParamItem("@ObjectBookingsMasterMembersSeq", objectBookingsMasterMembersSeq);

            return GetSqlDataTable(aParams);
        }

        /// <summary>
        /// Overwrites the editable fields of an existing member identified by
        /// aObjectBookingsMasterMembersSeq. Nothing is read back and no callbacks run. A null
        /// argument is sent as null, not skipped.
        /// </summary>
        public static void UpdateObjectBookingsMasterMembers(int aObjectBookingsMasterMembersSeq, int? aID, string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spuObjectBookingsMasterMembers");
            aParams.AddParamItem("@ObjectBookingsMasterMembersSeq", aObjectBookingsMasterMembersSeq);
            aParams.AddParamItem("@ID", aID);
            aParams.AddParamItem("@Surname", aSurname);
            aParams.AddParamItem("@Given1", aGiven1);
            aParams.AddParamItem("@Title", aTitle);
            aParams.AddParamItem("@Gender", aGender);
            aParams.AddParamItem("@BirthDate", aBirthDate);
            aParams.AddParamItem("@Comment", aComment);

            ExecuteSQL(aParams);
        }

        /// <summary>
        /// Object booking availability
        /// </summary>
        /// <param name="objectBookingsMasterSeq">Master Seq, compulsory for automatic search types</param>
        /// <param name="objectNumberLocationCSV">Optional, which provides a list of locations for which to search</param>
        /// <param name="objectTypesSeqCSV">Optional, which provides a list of objects for which to search</param>
        /// <param name="objectTypeCategoryCodeCSV">Optional, which provides a list of Category Codes for which to search</param>
        /// <param name="dateTimeFrom">Optional, which provides the date Time from to book objects</param>
        /// <param name="dateTimeTo">Optoinal, that provides the date time to to book an object</param>
        public static DataSet GetObjectBookingAvailability(int objectBookingsMasterSeq, string objectNumberLocationCSV, string objectTypesSeqCSV, string objectTypeCategoryCodeCSV, DateTime? dateTimeFrom, DateTime? dateTimeTo, bool objectsDataSetFlag, bool buildCSVSearchFromObjectBookingsMasterSeqFlag, string objectTypeElementsNumberCSV, string objectTypeAttributesSeqAndValueCSV)
        {
            // The location, type and category CSVs are always added, even when null; the dates
            // below are added only when they have a value.
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookingAvailability");
            aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq);
            aParams.AddParamItem("@ObjectNumberLocationCSV", objectNumberLocationCSV);
            aParams.AddParamItem("@ObjectTypesSeqCSV", objectTypesSeqCSV);
            aParams.AddParamItem("@ObjectTypeCategoryCodeCSV", objectTypeCategoryCodeCSV);
            
            if (dateTimeFrom != null)
                aParams.AddParamItem("@DateFrom", dateTimeFrom.Value);

            if (dateTimeTo != null)
                aParams.AddParamItem("@DateTo", dateTimeTo.Value);

            // The build flag is added only when true, so a false value leaves the parameter off
            // rather than sending false. The objects flag just after is always sent. Example: with
            // both flags false, only @ObjectsDataSetFlag reaches the procedure of the two.
            if (buildCSVSearchFromObjectBookingsMasterSeqFlag)
                aParams.AddParamItem("@BuildCSVSearchFromObjectBookingsMasterSeqFlag", buildCSVSearchFromObjectBookingsMasterSeqFlag);

            aParams.AddParamItem("@ObjectsDataSetFlag", objectsDataSetFlag);
            aParams.AddParamItem("@ObjectTypeElementsNumberCSV", objectTypeElementsNumberCSV);
            aParams.AddParamItem("@ObjectTypeAttributesSeqAndValueCSV", objectTypeAttributesSeqAndValueCSV);

            // The whole DataSet is returned as produced; no relation is added here, unlike the
            // object datasets further down.
            return GetSqlDataSet(aParams);
        }

        public static DataSet GetObjectBookingsUnallocated(int objectBookingsMasterSeq, out string message)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookingsUnallocated");
            aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq);
            aParams.AddParamItem("@Message", DBNull.Value, ParameterDirection.Output);

            DataSet output = GetSqlDataSet(aParams);

            // message is assigned only after GetSqlDataSet, once the procedure has run and set its
            // output.
            message = aParams.OutputParamValue("@Message").ToString();

            return output;
        }
        
        /// <summary>
        /// Get the tree structrued data set from the data base
        /// </summary>
        /// <returns>A data set containing the tree structure</returns>
        public static DataTable GetParentObjects()
        {
            // The parameter object is passed straight through with only the procedure name set.
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsParentObjectTree"));
        }

        /// <summary>
        /// Gets the object tree data table
        /// </summary>
        /// <returns></returns>
        public static DataTable GetObjectTree()
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectTree");
            // Fixed filters: ActiveFlag is the string "Y", not a bool, and IncludeAllObjects is
            // true; callers cannot change either.
            aParams.AddParamItem("@ActiveFlag", "Y");
            aParams.AddParamItem("@IncludeAllObjects", true);

            return GetSqlDataTable(aParams);
        }

        /// <summary>
        /// Gets the object data table
        /// </summary>
        public static DataTable GetObjects()
        {
            // Same procedure as GetObjectDataTable, called here with no filters at all.
            return GetSqlDataTable(GetRenvivikSqlParams("dbo.spsObjects"));
        }

        /// <summary>
        /// To get the Object available child nodes
        /// </summary>
        /// <param name="locationCsv">Locations objects to show</param>
        /// <param name="objectTypesSeqCsv">Room types objects to show</param>
        /// <param name="objectTypeCategoryCodeCsv">Room types categories to show</param>
        /// <returns></returns>
        public static DataSet GetObjectWithChilObjects(string locationCsv, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectWithChildObjects");
            aParams.AddParamItem("@LocationObjectNumberCsv", locationCsv);
            aParams.AddParamItem("@ObjectTypesSeqCsv", objectTypesSeqCsv);
            aParams.AddParamItem("@ObjectTypeCategoryCodeCsv", objectTypeCategoryCodeCsv);
            // The booking date range is always sent as null, so callers cannot limit by dates
            // through this method.
            aParams.AddParamItem("@BookingDateTimeFrom", null);
            aParams.AddParamItem("@BookingDateTimeTo", null);

            return GetSqlDataSet(aParams);
        }

        /// <summary>
        /// Gets the possible object types for booking in datatable
        /// </summary>
        public static DataTable GetObjectTypes(bool showOnlyRoomBookingObjectTypeFlag)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectTypes");
            // The flag is always sent, so both true and false reach the procedure.
            aParams.AddParamItem("@ShowOnlyRoomBookingObjectTypeFlag", showOnlyRoomBookingObjectTypeFlag);

            return GetSqlDataTable(aParams);
        }

        /// <summary>
        /// To get the object data table
        /// </summary>
        /// <param name="aObjectNumber"></param>
        /// <param name="aObjectTypeSeq"></param>
        /// <param name="aObjectTypeCategoryCode"></param>
        /// <param name="aDescription"></param>
        /// <param name="aBarcode"></param>
        /// <param name="aSerial"></param>
        /// <param name="aModel"></param>
        /// <returns></returns>
        public static DataTable GetObjectDataTable(int aObjectNumber, int aObjectTypeSeq, string aObjectTypeCategoryCode, string aDescription, string aBarcode, string aSerial, string aModel)
        {
            // Every filter is added as given. Zero ints and null or empty strings are sent as
            // values, not dropped, unlike the null checks in GetObjectBookingsMaster.
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjects");
            aParams.AddParamItem("@ObjectNumber", aObjectNumber);
            aParams.AddParamItem("@ObjectTypesSeq", aObjectTypeSeq);
            aParams.AddParamItem("@ObjectTypeCategoryCode", aObjectTypeCategoryCode);
            aParams.AddParamItem("@Description", aDescription);
            aParams.AddParamItem("@Barcode", aBarcode);
            aParams.AddParamItem("@Serial", aSerial);
            aParams.AddParamItem("@Model", aModel);

            return GetSqlDataTable(aParams);
        }

        /// <summary>
        /// Gets the object tree data set
        /// </summary>
        /// <param name="aObjectTypeSeq"></param>
        /// <param name="aObjectTypeCategoryCode"></param>
        /// <param name="aBookingDateFrom"></param>
        /// <param name="aBookingDateTo"></param>
        /// <param name="aPeriodViewFlag"></param>
        /// <param name="activeOnlyFlag"></param>
        /// <returns></returns>
        public static DataSet GetObjectDataSet(int aObjectTypeSeq, string aObjectTypeCategoryCode, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aPeriodViewFlag, bool activeOnlyFlag)
        {
            // This overload sends only type, category, dates and two flags to
            // spsObjectsWithBookings. It returns the DataSet without the ObjectToBookings relation
            // that the longer overload adds.
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectsWithBookings");
            aParams.AddParamItem("@ObjectTypesSeq", aObjectTypeSeq);
            aParams.AddParamItem("@ObjectTypeCategoryCode", aObjectTypeCategoryCode);
            aParams.AddParamItem("@BookingDateFrom", aBookingDateFrom);
            aParams.AddParamItem("@BookingDateTo", aBookingDateTo);
            aParams.AddParamItem("@PeriodViewFlag", aPeriodViewFlag);
            aParams.AddParamItem("@ActiveOnlyFlag", activeOnlyFlag);

            return GetSqlDataSet(aParams);
        }

        public static DataSet GetObjectDataSet(int aObjectNumber, int aObjectTypeSeq, string aObjectTypesSeqCsv, string aObjectTypeCategoryCode, string aObjectTypeCategoryCodeCsv, string aDescription, string aBarcode, string aSerial, string aModel, int? aBookedById, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aShowLocationFlag, bool aPeriodViewFlag, string aObjectOrderBy, bool activeOnlyFlag = false)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectsWithBookings");
            aParams.AddParamItem("@ObjectNumber", aObjectNumber);
            aParams.AddParamItem("@ObjectTypesSeq", aObjectTypeSeq);
            aParams.AddParamItem("@ObjectTypesSeqCsv", aObjectTypesSeqCsv);
            aParams.AddParamItem("@ObjectTypeCategoryCode", aObjectTypeCategoryCode);
            aParams.AddParamItem("@ObjectTypeCategoryCodeCsv", aObjectTypeCategoryCodeCsv);
            aParams.AddParamItem("@Description", aDescription);
            aParams.AddParamItem("@Barcode", aBarcode);
            aParams.AddParamItem("@Serial", aSerial);
            aParams.AddParamItem("@Model", aModel);
            aParams.AddParamItem("@BookedById", aBookedById);
            aParams.AddParamItem("@BookingDateFrom", aBookingDateFrom);
            aParams.AddParamItem("@BookingDateTo", aBookingDateTo);
            aParams.AddParamItem("@ShowLocationFlag", aShowLocationFlag);
            aParams.AddParamItem("@PeriodViewFlag", aPeriodViewFlag);
            // Always true here; the shorter overload does not send it at all.
            aParams.AddParamItem("@BookableObjectsFlag", true);
            aParams.AddParamItem("@ObjectOrderBy", aObjectOrderBy);
            aParams.AddParamItem("@ActiveOnlyFlag", activeOnlyFlag);

            DataSet ds = GetSqlDataSet(aParams);
            // Relations.Add with columns creates a unique constraint on the parent column and a
            // foreign key on the child by default. Each ObjectNumber must therefore appear once in
            // table 0, and each booking's ObjectNumber must match an object or be null, or the
            // call throws. Example: object 101 with two bookings lets callers reach both booking
            // rows through GetChildRows("ObjectToBookings") on the 101 row.
            ds.Relations.Add("ObjectToBookings", ds.Tables[0].Columns["ObjectNumber"], ds.Tables[1].Columns["ObjectNumber"]);
            return ds;
        }


        /// <summary>
        /// Calendar variant on a separate procedure. It adds location, booking ID and booking
        /// status filters and omits the single type and category values, the period view, bookable
        /// and active-only flags of the general overload. It builds the same ObjectToBookings
        /// relation, so the same table order and ObjectNumber uniqueness rules apply.
        /// </summary>
        public static DataSet GetObjectDataSetForAccommodationCalendar(int aObjectNumber, string aObjectTypesSeqCsv, string aObjectTypeCategoryCodeCsv, string aDescription, string aBarcode, string aSerial, string aModel, int? aBookedById, DateTime aBookingDateFrom, DateTime aBookingDateTo, bool aShowLocationFlag, string aObjectOrderBy, 
            string aObjectNumberLocationCSV, string aBookingID, string aBookingStatusCsv
            )

        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectsWithAccommodationBookings");
            aParams.AddParamItem("@ObjectNumber", aObjectNumber);
            aParams.AddParamItem("@ObjectTypesSeqCsv", aObjectTypesSeqCsv);
            aParams.AddParamItem("@ObjectTypeCategoryCodeCsv", aObjectTypeCategoryCodeCsv);
            aParams.AddParamItem("@ObjectNumberLocationCSV", aObjectNumberLocationCSV);
            aParams.AddParamItem("@Description", aDescription);
            aParams.AddParamItem("@Barcode", aBarcode);
            aParams.AddParamItem("@Serial", aSerial);
            aParams.AddParamItem("@Model", aModel);
            aParams.AddParamItem("@BookedById", aBookedById);
            aParams.AddParamItem("@BookingDateFrom", aBookingDateFrom);
            aParams.AddParamItem("@BookingDateTo", aBookingDateTo);
            aParams.AddParamItem("@ShowLocationFlag", aShowLocationFlag);

            aParams.AddParamItem("@ObjectOrderBy", aObjectOrderBy);
            aParams.AddParamItem("@BookingID", aBookingID);
            aParams.AddParamItem("@BookingStatusCsv", aBookingStatusCsv);

            DataSet ds = GetSqlDataSet(aParams);
            ds.Relations.Add("ObjectToBookings", ds.Tables[0].Columns["ObjectNumber"], ds.Tables[1].Columns["ObjectNumber"]);
            return ds;
        }


        /// <summary>
        /// Gets the object bookings master dataset
        /// </summary>
        /// <param name="bookedById"></param>
        /// <param name="objectNumber"></param>
        /// <param name="dateFrom"></param>
        /// <param name="dateTo"></param>
        /// <param name="bookingDate"></param>
        /// <param name="objectTypesSeqCsv"></param>
        /// <param name="objectTypeCategoryCodeCsv"></param>
        /// <param name="objectBookingTypeCsv"></param>
        /// <param name="objectBookingStatusCsv"></param>
        /// <param name="objectBookingsMasterSeq"></param>
        /// <param name="ignoreObjectBookingStatusFlag"></param>
        /// <param name="showUnallocatedBookingsOnlyFlag"></param>
        /// <param name="ignoreObjectBookingWithoutMasterFlag"></param>
        /// <returns></returns>
        public static DataSet GetObjectBookingsMaster(
          int? bookedById,
          int? objectNumber,
          DateTime? dateFrom,
          DateTime? dateTo,
          DateTime? bookingDate,
          string objectTypesSeqCsv,
          string objectTypeCategoryCodeCsv,
          string objectBookingTypeCsv,
          string objectBookingStatusCsv,
          int? objectBookingsMasterSeq,
          bool ignoreObjectBookingStatusFlag,
          bool showUnallocatedBookingsOnlyFlag,
          bool ignoreObjectBookingWithoutMasterFlag,
          string bookingID,
          string guestName)
        {
            // Filters are added only when present: nullable values when non-null, and strings when
            // neither null nor empty, so an empty CSV and a null CSV both mean no filter. Example:
            // bookedById 7 with everything else null or empty sends @BookedById plus the three
            // flags below and nothing else.
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookingsMaster");

            if (bookedById != null)
                aParams.AddParamItem("@BookedById", bookedById.Value);

            if (objectNumber != null)
                aParams.AddParamItem("@ObjectNumber", objectNumber.Value);

            if (dateFrom != null)
                aParams.AddParamItem("@BookingDateFrom", dateFrom.Value);

            if (dateTo != null)
                aParams.AddParamItem("@BookingDateTo", dateTo.Value);

            if (bookingDate != null)
                aParams.AddParamItem("@BookingDate", bookingDate.Value);

            if (!String.IsNullOrEmpty(objectTypesSeqCsv))
                aParams.AddParamItem("@ObjectTypesSeqCsv", objectTypesSeqCsv);

            if (!String.IsNullOrEmpty(objectTypeCategoryCodeCsv))
                aParams.AddParamItem("@ObjectTypeCategoryCodeCsv", objectTypeCategoryCodeCsv);

            if (!String.IsNullOrEmpty(objectBookingTypeCsv))
                aParams.AddParamItem("@ObjectBookingTypeCsv", objectBookingTypeCsv);

            if (!String.IsNullOrEmpty(objectBookingStatusCsv))
                aParams.AddParamItem("@ObjectBookingStatusCsv", objectBookingStatusCsv);

            if (objectBookingsMasterSeq != null)
                aParams.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq.Value);
            
            if (!string.IsNullOrEmpty(guestName))
                aParams.AddParamItem("@GuestName", guestName);

            // These three flags are always sent, false included.
            aParams.AddParamItem("@IgnoreObjectBookingStatusFlag", ignoreObjectBookingStatusFlag);
            aParams.AddParamItem("@ShowUnallocatedBookingsOnlyFlag", showUnallocatedBookingsOnlyFlag);
            aParams.AddParamItem("@IgnoreObjectBookingsWithoutMasterFlag", ignoreObjectBookingWithoutMasterFlag);

            if (!String.IsNullOrEmpty(bookingID))
                aParams.AddParamItem("@BookingID", bookingID);

            DataSet ds = GetSqlDataSet(aParams);
            // Links masters in table 0 to bookings in table 1 by BookingID. With the default
            // constraints, each BookingID must be unique among masters and every booking's
            // BookingID must match a master or be null, or Relations.Add throws.
            ds.Relations.Add("ObjectBookingsMasterToObjectBookings", ds.Tables[0].Columns["BookingID"], ds.Tables[1].Columns["BookingID"]);

            return ds;
        }

        /// <summary>
        /// Unpacks a BookingObjectModel into the explicit overload. Integer fields pass through
        /// IIntNullIf with 0 and the CSV strings through IStringNullIf with an empty string first.
        /// The overload then drops any filter it receives as null, and any CSV it receives empty.
        /// </summary>
        public static DataTable GetObjectBookings(BookingObjectModel m)
        {
            return DataAccessManager.GetObjectBookings(m.objectBookingsSeq.IIntNullIf(0), m.BookedByID.IIntNullIf(0), m.ObjectNumber.IIntNullIf(0), m.DateFrom, m.DateTo, m.bookingDate, m.objectTypesSeqCsv.IStringNullIf(string.Empty), m.objectTypeCategoryCodeCsv.IStringNullIf(string.Empty));
        }

        public static DataTable GetObjectBookings(int? objectBookingsSeq, int? bookedById, int? objectNumber, DateTime? dateFrom, DateTime? dateTo, DateTime? bookingDate, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spsObjectBookings");

            if (objectBookingsSeq != null)
                aParams.AddParamItem("@ObjectBookingsSeq", objectBookingsSeq.Value);

            if (bookedById != null)
                aParams.AddParamItem("@BookedById", bookedById.Value);

            if (objectNumber != null)
                aParams.AddParamItem("@ObjectNumber", objectNumber.Value);

            if (dateFrom != null)
                aParams.AddParamItem("@BookingDateFrom", dateFrom.Value);

            if (dateTo != null)
                aParams.AddParamItem("@BookingDateTo", dateTo.Value);

            if (bookingDate != null)
                aParams.AddParamItem("@BookingDate", bookingDate.Value);

            if (!String.IsNullOrEmpty(objectTypesSeqCsv))
                aParams.AddParamItem("@ObjectTypesSeqCsv", objectTypesSeqCsv);

            if (!String.IsNullOrEmpty(objectTypeCategoryCodeCsv))
                aParams.AddParamItem("@ObjectTypeCategoryCodeCsv", objectTypeCategoryCodeCsv);

            aParams.AddParamItem("@IncludeIssuedBookings", true);

            return GetSqlDataTable(aParams);
        }

        public static int GetObjectBookingAvailability(int? aObjectNumber, int? aObjectBookingsSeq, DateTime? aDateFrom, DateTime? aDateTo)
        {
            RenvivikSqlParametersPelnoVio aParams = GetRenvivikSqlParams("dbo.spgObjectBookingAvailability");
            aParams.AddParamItem("@ObjectNumber", aObjectNumber);
            aParams.AddParamItem("@ObjectBookingsSeq", aObjectBookingsSeq);
            aParams.AddParamItem("@DateFrom", aDateFrom);
            aParams.AddParamItem("@DateTo", aDateTo);
            aParams.AddParamItem("@AvailableCount", null, ParameterDirection.Output);
            aParams.AddParamItem("@AllowBookIfNotAvailableFlag", null, ParameterDirection.Output);

            ExecuteSQL(aParams);

            // Convert.ToInt32 turns the output object into an int after ExecuteSQL. A null
            // reference converts to 0, while a DBNull value makes it throw InvalidCastException.
            return System.Convert.ToInt32(aParams.OutputParamValue("@AvailableCount"));
        }
    }
}
