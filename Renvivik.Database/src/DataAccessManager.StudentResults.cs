using System.Collections.Generic;
using System.Data;
using log4net;
using System;
using System.Reflection;
using Renvivik.Common.Assessments;
using Renvivik.Extensions;
using Renvivik.Interface.Manager;
using Renvivik.Model;

namespace Renvivik.Database
{
    #region C-DataAccessManager

    /// <summary>
    /// Data Access Manager -> Holds SQL routines
    /// </summary>
    public static partial class DataAccessManager
    {
        public static DataSet GetSynLicenceDetails(String clientCode, string licenceType)
        {
            // The licence lookup always goes through the registration connection built by
            // GetRenvivikSqlParamsSynReg and takes no ConnectionProperties argument.
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParamsSynReg("dbo.spsSynLicences");

            sqlParams.AddParamItem("@ClientCode", clientCode);
            sqlParams.AddParamItem("@LicenceType", licenceType);

            return GetSqlDataSet(sqlParams);
        }

        public static Int32 AddClientAvailableRequest(String clientCode, String sourceIP, String serverName)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParamsSynReg("dbo.spiClientAvailableRequest");

            sqlParams.AddParamItem("@ClientCode", clientCode);
            sqlParams.AddParamItem("@SourceIP", sourceIP);
            sqlParams.AddParamItem("@ServerName", serverName);
            // The output sequence parameter is created with a null starting value. If the
            // procedure leaves it null, Convert.ToInt32 returns 0 rather than throwing.
            sqlParams.AddParamItem("@ClientAvailableRequestSeq", null, ParameterDirection.Output);

            ExecuteSQL(sqlParams);

            // This is the sequence number assigned to the new availability request row.
            return Convert.ToInt32(sqlParams.OutputParamValue("@ClientAvailableRequestSeq"));
        }

        public static DataTable GetRenvivikHandOverURL(RenvivikWebServiceModel.RenvivikHandoverURL m)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParamsSynReg("dbo.spsRenvivikHandOverURL");

            sqlParams.AddParamItem("@CallingID", m.CallingID);
            sqlParams.AddParamItem("@CommunityID", m.CommunityID);
            sqlParams.AddParamItem("@StudentID", m.StudentID);
            sqlParams.AddParamItem("@FromApplication", m.FromApplication);
            sqlParams.AddParamItem("@ToApplication", m.ToApplication);

            return GetSqlDataTable(sqlParams);
        }

        public static DataSet GetCommandQueue(string clientCode)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParamsSynReg("dbo.spsCommandQueue");
            sqlParams.AddParamItem("@ClientCode", clientCode);

            return GetSqlDataSet(sqlParams);
        }

        public static void UpdateCommandQueue(int commandQueueSeq, string requestXml, string responseXml)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParamsSynReg("dbo.spuCommandQueue");
            sqlParams.AddParamItem("@CommandQueueSeq", commandQueueSeq);
            sqlParams.AddParamItem("@RequestXML", requestXml);
            sqlParams.AddParamItem("@ResponseXML", responseXml);

            ExecuteSQL(sqlParams);
        }

        /// <summary>
        /// Gets the external test results maintenance data for all students.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataSet GetStudentExternalTestResultsMaintAllStudents(IEnumerable<KeyValuePair<String, Object>> inputParams, ConnectionProperties conn = null)
        {
            // When conn is null, the default connection chosen by GetRenvivikSqlParams is used.
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spsStudentExternalTestResultsMaintAllStudents", conn);
            // Each key/value pair becomes one procedure parameter, so the keys must match the
            // procedure's parameter names.
            sqlParams.AddParams(inputParams);
            return GetSqlDataSet(sqlParams);
        }

        /// <summary>
        /// Saves the external test results held in the given DataTable.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="newTick"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataTable SaveStudentExternalTestResults(System.Data.DataTable inputParams, out Int32 newTick, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentExternalTestResults", conn);
            // The DataTable is sent as a table-valued parameter. Its columns have to match the
            // server table type TExternalTestResultsInput in order and type, or the call fails.
            sqlParams.AddParamItem("@TestResults", inputParams, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TExternalTestResultsInput";
            });
            // The 0 here only gives the output parameter a starting value and type. The value the
            // caller sees is the one written back by the procedure.
            sqlParams.AddParamItem("@NewTick", 0, ParameterDirection.Output);

            DataTable returnDataTable = GetSqlDataTable(sqlParams);
            // @NewTick is read after the result table has been loaded. Reading it earlier would
            // give the placeholder value 0 rather than the value returned by the procedure.
            newTick = sqlParams.OutputParamValue("@NewTick").IToInt();

            return returnDataTable;
        }

        public static void SaveStudentExternalTestComments(System.Data.DataTable inputParams, out Int32 newTick, out String message, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentExternalTestComments", conn);
            // The comments table must match the server table type TExternalTestStudentComments.
            sqlParams.AddParamItem("@Comments", inputParams, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TExternalTestStudentComments";
            });
            sqlParams.AddParamItem("@NewTick", 0, ParameterDirection.Output);
            // The starting value of the output @Message is an empty string, which fixes its type
            // as a string.
            sqlParams.AddParamItem("@Message", "", ParameterDirection.Output);
            ExecuteSQL(sqlParams);

            newTick = sqlParams.OutputParamValue("@NewTick").IToInt();
            // Both output values are read only after ExecuteSQL has returned.
            message = sqlParams.OutputParamValue("@Message").IToString();
        }
        public static void DoStudentResultsCalc(Dictionary<string, object> inputParams, ConnectionProperties conn = null)
        {
            // The third argument is false. The nightly calculation is run through the shared
            // RunStoredProc helper instead of building parameters here.
            RunStoredProc("dbo.spuStudentResultsCalcNightly", inputParams, false, conn);
        }
        
        /// <summary>
        /// Executes the Student Classes PTI report for a given set of input parameters.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="message">Holds a message that may be to do with the results returned from the database report or data issues.</param>
        /// <param name="conn"></param>
        /// <returns>Returns a datatable with the desired results.</returns>
        public static DataTable GetStudentClassesPTI(IDictionary<string, object> inputParams, out string message, ConnectionProperties conn = null)
        {
            // This is the only procedure name in the class with no "dbo." schema prefix, so the
            // server resolves it through the connection's default schema.
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("spsStudentClassesPTI", conn);
            sqlParams.AddParams(inputParams);
            sqlParams.AddParamItem("@Message", "", ParameterDirection.Output);
            var result = GetSqlDataTable(sqlParams);
            // The message is trimmed, so a reply made only of spaces reaches the caller as an
            // empty string.
            message = sqlParams["@Message"].ParamValue.IToString().Trim();
            return result;
        }
        /// <summary>
        /// Executes the Save Student Results PTI for a given set of input parameters.
        /// </summary>
        /// <param name="results"></param>
        /// <param name="message">Holds a error message that may be to do with the datatable updates or data issues.</param>
        /// <param name="conn"></param>
        public static void SaveStudentClassesPTI(DataTable results, out string message, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentResultsPTI", conn);

            // The columns of the results table must line up with the server table type
            // TStudentResultsPTI.
            sqlParams.AddParamItem("@PTI", results, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TStudentResultsPTI";
            });
            sqlParams.AddParamItem("@Message", "", ParameterDirection.Output);

            ExecuteSQL(sqlParams);
            message = sqlParams["@Message"].ParamValue.IToString().Trim();
        }
        /// <summary>
        /// Executes the Student Assessment Results Pivot report for a given set of input parameters.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="message">Holds an error message/information if there was any.</param>
        /// <param name="conn"></param>
        /// <returns>Returns a list of TPivotTable Dataset to be decoupled.</returns>
        public static DataSet GetStudentResultsPivot(IDictionary<string, object> inputParams, out string message, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spsStudentAssessmentResultsPivot", conn);
            sqlParams.AddParams(inputParams);
            sqlParams.AddParamItem("@Message", "", ParameterDirection.Output);

            int count = 0;
            // The output @Message is only read after GetSqlDataSet has finished, because an output
            // parameter is not populated until the command has run and its results have been
            // consumed.
            var result =GetSqlDataSet(sqlParams);
            message = sqlParams["@Message"].ParamValue.IToString().Trim();
            foreach (DataTable lTableTemp in result.Tables)
            {
                // Table names come from the TPivotTableName enum in result-set order, so the first
                // table is named after enum value 0, the second after value 1, and so on. If the
                // procedure returns its result sets in a different order or adds one, the names
                // shift to the wrong tables.
                lTableTemp.TableName = (TPivotTableName)(count++)+"";
            }
            return result;
        }
        /// <summary>
        /// Executes the Save Student Assessment Results for a given set of input parameters.
        /// </summary>
        /// <param name="results"></param>
        /// <param name="userDisplayMask"></param>
        /// <param name="newTick"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataSet SaveStudentResults(System.Data.DataTable results,int userDisplayMask, out Int32 newTick, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentAssessmentResults", conn);
            
            // The column layout of the results table must match the server table type
            // TStudentAssessmentResultsInput.
            sqlParams.AddParamItem("@Results", results, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TStudentAssessmentResultsInput";
            });
            // The user display mask is passed through to the procedure as given. Its meaning is
            // decided on the server side.
            sqlParams.AddParamItem("@UserDisplayMask", userDisplayMask);
            sqlParams.AddParamItem("@NewTick", 0, ParameterDirection.Output);
            DataSet returnDataTable = GetSqlDataSet(sqlParams);
            newTick = sqlParams.OutputParamValue("@NewTick").IToInt();
            // Only the first result set is renamed, so the procedure must return at least one
            // table or this line throws. Callers look the table up by the name "MergeOutput".
            returnDataTable.Tables[0].TableName = "MergeOutput";
            return returnDataTable;
        }
        /// <summary>
        /// Executes the Save Student Overall Comment for a given set of input parameters.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="userDisplayMask"></param>
        /// <param name="newTick"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataTable SaveStudentOverallComment(System.Data.DataTable inputParams,int userDisplayMask, out Int32 newTick, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentAssessmentComments", conn);

            // The comments table is passed as @Results and must match the server table type
            // TStudentAssessmentCommentsInput.
            sqlParams.AddParamItem("@Results", inputParams, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TStudentAssessmentCommentsInput";
            });
            sqlParams.AddParamItem("@UserDisplayMask", userDisplayMask);
            sqlParams.AddParamItem("@NewTick", 0, ParameterDirection.Output);
            System.Data.DataTable returnDataTable = GetSqlDataTable(sqlParams);
            newTick = sqlParams.OutputParamValue("@NewTick").IToInt();

            return returnDataTable;
        }
        /// <summary>
        /// Executes the Save Student Marks in Markbook for a given set of input parameters.
        /// </summary>
        /// <param name="inputParams"></param>
        /// <param name="newTick"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static DataTable SaveStudentMarkbook(System.Data.DataTable inputParams, out Int32 newTick, ConnectionProperties conn = null)
        {
            RenvivikSqlParametersPelnoVio sqlParams = GetRenvivikSqlParams("dbo.spmStudentAssessmentMarkbook", conn);

            // The column layout of the markbook table must match the server table type
            // TStudentAssessmentMarkbookInput.
            sqlParams.AddParamItem("@Results", inputParams, p =>
            {
                p.TableFlag = true;
                p.TableTypeName = "TStudentAssessmentMarkbookInput";
            });
            sqlParams.AddParamItem("@NewTick", 0, ParameterDirection.Output);
            DataTable returnDataTable = GetSqlDataTable(sqlParams);
            newTick = sqlParams.OutputParamValue("@NewTick").IToInt();

            return returnDataTable;
        }
        #region L-Logger

        /// <summary>
        /// This logger is named after the declaring type, found through reflection.
        /// </summary>
        private static readonly ILog m_logger = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// This logger uses the fixed name "DataAccessManager", so it can be configured separately
        /// from the type-based logger.
        /// </summary>
        private static readonly ILog GeneralLogger = LogManager.GetLogger("DataAccessManager");

        #endregion

        #region F-Functions
        /// <summary>
        /// spsSynDatabases is queried with ShowAllDatabasesFlag set, so the list includes every
        /// database rather than a filtered subset.
        /// </summary>
        private static readonly Func<IEnumerable<SpsSynDatabasesRecord>> CreateSpsSynDatabasesRecord = () => Query<SpsSynDatabasesRecord>("spsSynDatabases", new Dictionary<string, object> { { "@ShowAllDatabasesFlag", true } });
        /// <summary>
        /// Lazy runs the query only once, on first access, and the result is then shared for the
        /// lifetime of the process. Changes to the database list are not seen until a restart. If
        /// the first query throws, Lazy caches the exception and rethrows it on every later access.
        /// </summary>
        private static Lazy<IEnumerable<SpsSynDatabasesRecord>> m_synDatabases = new Lazy<IEnumerable<SpsSynDatabasesRecord>>(CreateSpsSynDatabasesRecord);
        /// <summary>
        /// This class implements IStaffScheduleDefinitionDay with private setters, so its values
        /// can only be set from inside the class.
        /// </summary>
        private class StaffScheduleDefinition : IStaffScheduleDefinitionDay
        {
            public Int32 DayNumber { get; private set; }
            public String DayName { get; private set; }
            public Boolean IncludeFlag { get; private set; }
            public DateTime TimesheetStartTime { get; private set; }
            public DateTime TimesheetEndTime { get; private set; }
            public Int32 TimesheetBreakMinute { get; private set; }
        }
        #endregion


    }
    #endregion
}
