/*
 * Gives callers the permission checks and data operations for external tests and their student
 * results, each a thin pass-through to SecurityManager or DataAccessManager. The permission
 * methods read a security key from XML configuration and ask SecurityManager about it. Results and
 * comments can be saved from a JSON string or from an existing DataTable. The JSON is deserialized
 * to a DataTable first, so both routes end in the same data-access call. The remaining methods
 * each run one named stored procedure and hold no state between calls.
 */
using System.Collections.Generic;
using System.Data;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public static class ExternalTestManager
    {
        /// <summary>
        /// Returns true when the user holds any of insert, delete or update on the results
        /// maintenance key; the || chain stops at the first grant, so the later checks may not run.
        /// </summary>
        public static bool GetUserCanModifyResults()
        {
            return SecurityManager.UserCanInsert(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_RESULTS_MAINT")) ||
                SecurityManager.UserCanDelete(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_RESULTS_MAINT")) ||
                SecurityManager.UserCanUpdate(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_RESULTS_MAINT"));
        }

        /// <summary>
        /// Same rule as the results check, but against the external tests maintenance key.
        /// </summary>
        public static bool GetUserCanModifyTests()
        {
            return SecurityManager.UserCanInsert(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_MAINT")) ||
                SecurityManager.UserCanDelete(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_MAINT")) ||
                SecurityManager.UserCanUpdate(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_MAINT"));
        }

        /// <summary>
        /// Viewing needs only select rights on the results key, so a user may be able to view
        /// results without being able to modify them.
        /// </summary>
        public static bool GetUserCanViewResults()
        {
            return SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_RESULTS_MAINT"));
        }

        public static bool GetUserCanViewTests()
        {
            return SecurityManager.UserCanSelect(RenvivikXMLUtils.ReadXMLString("SEC_EXTERNALTESTS_MAINT"));
        }

        /// <summary>
        /// Names the returned tables so callers can look them up by name; the first table is
        /// expected to exist and is always named Results.
        /// </summary>
        public static DataSet GetStudentExternalTestResultsMaintAllStudents(IDictionary<string, object> inputParams, ConnectionProperties conn = null)
        {
            DataSet ds = DataAccessManager.GetStudentExternalTestResultsMaintAllStudents(inputParams, conn);
            ds.Tables[0].TableName = "Results";
            // The other three names are set only when at least four tables came back; with two or
            // three tables, those tables keep their default names.
            if (ds.Tables.Count >= 4)
            {
                ds.Tables[1].TableName = "ColumnNames";
                ds.Tables[2].TableName = "MaskExpanded";
                ds.Tables[3].TableName = "ExternalTest";
            }
            return ds;
        }

        public static DataTable SaveResults(string jsonInputParams, out int newTick, ConnectionProperties conn = null)
        {
            // The JSON is deserialized into a DataTable and passed on, so this overload ends in
            // the same call as the DataTable overload; newTick is whatever the data layer returns.
            var stagingTable = jsonInputParams.IFromJSON<DataTable>();
            return DataAccessManager.SaveStudentExternalTestResults(stagingTable, out newTick, conn);
        }

        public static DataTable SaveResults(DataTable dt, out int newTick, ConnectionProperties conn = null)
        {
            return DataAccessManager.SaveStudentExternalTestResults(dt, out newTick, conn);
        }

        public static void SaveComments(string jsonInputParams, out int newTick, out string message, ConnectionProperties conn = null)
        {
            // Same pattern as SaveResults: the JSON becomes a DataTable, and newTick and message
            // come straight from the data layer.
            var stagingTable = jsonInputParams.IFromJSON<DataTable>();
            DataAccessManager.SaveStudentExternalTestComments(stagingTable, out newTick, out message, conn);
        }

        public static void SaveComments(DataTable inputParams, out int newTick, out string message, ConnectionProperties conn = null)
        {
            DataAccessManager.SaveStudentExternalTestComments(inputParams, out newTick, out message, conn);
        }

        /// <summary>
        /// The read methods pass true as the last argument and return the table; the write methods
        /// below pass false and return nothing.
        /// </summary>
        public static DataTable Search(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            return DataAccessManager.RunStoredProc("dbo.spsExternalTests", inputParams, true);
        }
        public static DataTable GetStaff(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            return DataAccessManager.RunStoredProc("dbo.spsExternalTestsStaff", inputParams, true);
        }
        public static DataTable GetStudent(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            return DataAccessManager.RunStoredProc("dbo.spsExternalTestsStudents", inputParams, true);
        }
        public static void DeleteStaff(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spdExternalTestsStaff", inputParams, false);
        }
        public static void DeleteStudent(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spdExternalTestsStudents", inputParams, false);
        }
        public static void DeleteStudentBulk(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spdExternalTestsStudentsBulk", inputParams, false);
        }
        public static void InsertStaff(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spiExternalTestsStaff", inputParams, false);
        }
        /// <summary>
        /// Unlike the other writes, this uses the overload that takes outputParams by ref, so the
        /// caller receives whatever the data layer places in that dictionary.
        /// </summary>
        public static void InsertExternalTests(Dictionary<string, object> inputParams, ref Dictionary<string, object> outputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spiExternalTests", inputParams, ref outputParams, false);
        }
        public static void InsertStudents(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spiExternalTestsStudents", inputParams, false);
        }
        public static void SwapStaffSeq(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            DataAccessManager.RunStoredProc("dbo.spuExternalTestsStaffSwap", inputParams, false);
        }
        public static DataTable CheckStudentExternalResults(Dictionary<string, object> inputParams)
        {
            return DataAccessManager.RunStoredProc("dbo.spvExternalTestsStudents", inputParams, true);
        }
    }
}
