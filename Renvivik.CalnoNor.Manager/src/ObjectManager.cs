/*
 * Passes booking-master queries and member inserts straight through to
 * SynComPortDataAccessManager, adding no checks or logic of its own. The readers return its
 * DataSet or DataTable as given, and the insert forwards every argument unchanged, so validation
 * and null handling rest with that layer.
 */
using Renvivik.Database; //for SynComPortDataAccessManager
using Renvivik.Extensions;
using Renvivik.Manager;
using System;
using System.Data;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Renvivik.CalnoNor.Manager
{
    /// <summary>
    /// Summary description for ObjectManager
    /// </summary>
    public class ObjectManager
    {
        /// <summary>
        /// The nullable filters, CSV strings and flags reach the data layer unchanged, so how a
        /// null or empty value affects the result is decided there.
        /// </summary>
        public static DataSet GetObjectBookingsMaster(int? bookedById, int? objectNumber, DateTime? dateFrom, DateTime? dateTo, DateTime? bookingDate, string objectTypesSeqCsv, string objectTypeCategoryCodeCsv, string objectBookingStatusCsv, int? objectBookingsMasterSeq, bool ignoreObjectBookingStatusFlag, bool showUnallocatedBookingsOnlyFlag, bool ignoreObjectBookingWithoutMasterFlag)
        {
            return SynComPortDataAccessManager.GetObjectBookingsMaster(bookedById, objectNumber, dateFrom, dateTo, bookingDate, objectTypesSeqCsv, objectTypeCategoryCodeCsv, objectBookingStatusCsv, objectBookingsMasterSeq, ignoreObjectBookingStatusFlag, showUnallocatedBookingsOnlyFlag, ignoreObjectBookingWithoutMasterFlag);
        }
        public static DataTable GetObjectBookingsMasterMembers(int ObjectBookingsMasterSeq)
        {
            return SynComPortDataAccessManager.GetObjectBookingsMasterMembers(ObjectBookingsMasterSeq);
        }
        /// <summary>
        /// Returns nothing, so the caller learns of no outcome unless the data layer throws.
        /// </summary>
        public static void InsertObjectBookingsMasterMembers(int? aObjectBookingsMasterSeq, int? aObjectBookingsSeq, int? aID, string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment, int aRowNumber)
        {
            SynComPortDataAccessManager.InsertObjectBookingsMasterMembers(aObjectBookingsMasterSeq, aObjectBookingsSeq, aID, aSurname, aGiven1, aTitle, aGender, aBirthDate, aComment, aRowNumber);
        }
    }
}
