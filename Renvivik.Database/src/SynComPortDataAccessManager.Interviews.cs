/*
 * Each method here wraps one database call: it gets a parameter object from
 * GetRenvivikSqlParameters, or from the Media or Finance variant for procedures in those schemas,
 * adds named parameters, and hands it to RenvivikSqlServerConnect to get a DataTable, a DataSet or
 * nothing back. A few methods instead build the parameter object with an empty procedure name, put
 * a query into SQLText with the argument values formatted into the text, and run it through
 * GetSqlDataTableFromQuery. Methods with results in output parameters declare them with
 * ParameterDirection.Output, execute, and only then read them with OutputParamValue. The methods
 * here keep no state of their own; each call builds a fresh parameter object, so the methods can
 * be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Renvivik.Common;
using Renvivik.Common.SynComPort;
using Renvivik.Database.Connect;
using Renvivik.Utilities;
using Renvivik.Model;
using Renvivik.Interface;
using Renvivik.Common.PelnoVio;
using Renvivik.Extensions;

namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        /// <summary>
        /// Sends the year, semester and student ID to dbo.LookupStudentClasses and returns the
        /// table that GetSqlDataTable produces from it.
        /// </summary>
        public static DataTable GetLookupStudentClassesDataTable(int aFileYear, int aFileSemester, int aStudentID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.LookupStudentClasses");

            aPara.AddParamItem("@FileYear", aFileYear);
            aPara.AddParamItem("@FileSemester", aFileSemester);
            aPara.AddParamItem("@ID", aStudentID);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// The nullable semester is passed through unchanged, so a null semester goes to the
        /// procedure as it is instead of being replaced by a default here; how a null value is sent
        /// depends on AddParamItem.
        /// </summary>
        public static DataSet GetAttendanceSummary(int aID, int? aFileSemester, string aTimetableGroup)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsAttendanceSemesterSummary");

            aPara.AddParamItem("@ID", aID);
            aPara.AddParamItem("@FileSemester", aFileSemester);
            aPara.AddParamItem("@TimetableGroup", aTimetableGroup);

            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }

        /// <summary>
        /// Returns a single string column: a literal 'ALL' row, then each semester of the given
        /// year up to aFileSemesterTo, converted to text so that both halves of the UNION share a
        /// type. For aFileYear 5 and aFileSemesterTo 2, the rows are 'ALL', '1' and '2', if those
        /// semesters exist. UNION drops duplicate rows, and with no ORDER BY the row order is up to
        /// the server.
        /// </summary>
        public static DataTable GetFileSemesters(int aFileYear, int aFileSemesterTo)
        {
            // The procedure name is left empty because SQLText carries the whole query and
            // GetSqlDataTableFromQuery runs that text.
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters(String.Empty);
            aPara.SQLText = String.Format("SELECT FileSemester = 'ALL' " +
                                          "UNION " +
                                          "SELECT FileSemester = CONVERT (VARCHAR, FileSemester) " +
                                          "FROM dbo.FileSemesters fs " +
                                          "WHERE fs.FileYear = {0} AND fs.Filesemester <= {1}", aFileYear, aFileSemesterTo);

            return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aPara);
        }

        /// <summary>
        /// Differs from GetStudentTimetableGroup further down, which calls dbo.spgTimetableGroup
        /// and returns its results through ref arguments; this one returns whatever result sets
        /// dbo.spsStudentTimetablegroup produces.
        /// </summary>
        public static DataSet GetStudentTimeTableGroup(int aID, int aFileYear)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsStudentTimetablegroup");

            aPara.AddParamItem("@ID", aID);
            aPara.AddParamItem("@FileYear", aFileYear);
            // The semester is always sent as null, so callers can't narrow this lookup below the
            // year.
            aPara.AddParamItem("@FileSemester", null);

            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }

        /// <summary>
        /// Takes the same arguments as GetAttendanceSummary and forwards them the same way, but
        /// calls the by-subject procedure and returns its full DataSet.
        /// </summary>
        public static DataSet GetAttendanceSummaryBySubjects(int aID, int? aFileSemester, string aTimetableGroup)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsAttendanceSummaryBySubjects");

            aPara.AddParamItem("@ID", aID);
            aPara.AddParamItem("@FileSemester", aFileSemester);
            aPara.AddParamItem("@TimetableGroup", aTimetableGroup);

            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }

        public static DataSet GetAttendanceSemesterDays(int aID, int aFileYear, int? aFileSemester)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsAttendanceSemesterDays");

            aPara.AddParamItem("@ID", aID);
            // These two parameter names carry an a prefix, unlike the @FileYear and @FileSemester
            // used elsewhere. Named parameters must match what dbo.spsAttendanceSemesterDays
            // declares, so changing them here alone would make the call fail.
            aPara.AddParamItem("@aFileYear", aFileYear);
            aPara.AddParamItem("@aFileSemester", aFileSemester);

            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }



        /// <summary>
        /// Every filter is nullable and is passed through as given, so the procedure decides what a
        /// null filter means. The two Return flags ask the procedure for extra summary data, which
        /// is why this returns a DataSet instead of one table.
        /// </summary>
        public static DataSet GetStudentAttendanceDataSet(string aFileType, int? aFileYear, int? aFileSemester, string aClassCampus, string aClassCode, DateTime? aAttendanceDate,
             int? aAttendancePeriod, int? aID, bool? aShowAttendedFlag,
              bool? aShowNonAttendedFlag, bool? aReturnUnattendedSummaryByClass, bool? aReturnFullDayAbsentSummary)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsStudentAttendance");

            aPara.AddParamItem("@FileType", aFileType);
            aPara.AddParamItem("@FileYear", aFileYear);
            aPara.AddParamItem("@FileSemester", aFileSemester);
            aPara.AddParamItem("@ClassCampus", aClassCampus);
            aPara.AddParamItem("@ClassCode", aClassCode);
            aPara.AddParamItem("@AttendanceDate", aAttendanceDate);
            aPara.AddParamItem("@AttendancePeriod", aAttendancePeriod);
            aPara.AddParamItem("@ID", aID);
            aPara.AddParamItem("@ShowAttendedFlag", aShowAttendedFlag);
            aPara.AddParamItem("@ShowNonAttendedFlag", aShowNonAttendedFlag);
            aPara.AddParamItem("@ReturnUnattendedSummaryByClass", aReturnUnattendedSummaryByClass);
            aPara.AddParamItem("@ReturnFullDayAbsentSummary", aReturnFullDayAbsentSummary);
            // Fixed at 1 for every call from this method, as in the other portal-facing calls in
            // this file that send @CommPortalFlag.
            aPara.AddParamItem("@CommPortalFlag", 1);

            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }

        /// <summary>
        /// Returns the Code of the first active document classification with the PortalEmail
        /// meaning, or an empty string when none matches. If several rows match, only the first is
        /// used, and with no ORDER BY it is not fixed which one that is.
        /// </summary>
        public static string GetPortalEmailDocumentClassificationCode()
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("");

            aPara.SQLText = "SELECT Code FROM dbo.luDocumentClassification WHERE SynergyMeaning = 'PortalEmail' AND ActiveFlag = 1";

            DataTable docClassCodeDataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aPara);

            if (docClassCodeDataTable.Rows.Count > 0)
                return docClassCodeDataTable.Rows[0]["Code"].ToString();
            return "";
        }

        public static void InsertDocument(int aStudID, int aUserID, string aDescription, string aEmailText, byte[] aASCIIEncodedDocumentBytes, string aDocumentType, string aClassificationCode,
                                    string aSourceRef)
        {
            // Every media-schema procedure in this file is built through
            // GetRenvivikSqlParametersMedia, and the finance-schema one through
            // GetRenvivikSqlParametersFinance, instead of the plain factory.
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spiDocuments");
            aPara.AddParamItem("@ID", aStudID);
            aPara.AddParamItem("@Description", aDescription);
            aPara.AddParamItem("@DocumentCreatedByID", aUserID);
            aPara.AddParamItem("@DocumentModifiedByID", aUserID);
            aPara.AddParamItem("@Document", aASCIIEncodedDocumentBytes);
            aPara.AddParamItem("@DocumentType", aDocumentType);
            aPara.AddParamItem("@SourceRef", aSourceRef);
            aPara.AddParamItem("@ClassificationCode", aClassificationCode);

            RenvivikSqlServerConnect.ExecuteSql(aPara);
        }

        /// <summary>
        /// Lists the portal documents for a user and a selected person. aDateRangeCode is sent as
        /// given, and its meaning is left to the procedure.
        /// </summary>
        public static DataTable GetPortalDocumentManagementDataTable(int aUserID, int aSelectedID, string aDateRangeCode)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spsCommPortalDocumentManagement");

            aPara.AddParamItem("@UserID", aUserID);
            aPara.AddParamItem("@SelectedID", aSelectedID);
            aPara.AddParamItem("@DateRangeCode", aDateRangeCode);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Fetches one archived student report row set, keyed by its sequence number.
        /// </summary>
        public static DataTable GetStudentReportsArchive(int studentReportsArchiveSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spgStudentReportsArchive");

            aPara.AddParamItem("@StudentReportsArchiveSeq", studentReportsArchiveSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Fetches the blob rows stored for one document sequence number.
        /// </summary>
        public static DataTable GetDocumentBlobsDatTable(int atDocumentsSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spsDocumentBlobs");

            aPara.AddParamItem("@tDocumentsSeq", atDocumentsSeq);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Lists the document classifications offered to the given user in the portal.
        /// </summary>
        public static DataTable GetDocumentClassificationDataTable(int aUserID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spsDocumentClassificationsCommPortal");

            aPara.AddParamItem("@UserID", aUserID);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        public static DataTable GetTimetableDataTable(int aID, int aFileYear, int aFileSemester, string aFileType, DateTime aDate, ref Int16 aDayNumber)
        {
            DataTable nDataTable = new DataTable();

            if (aID > 0)
            {
                RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsTimetable");

                aPara.AddParamItem("@ID", aID);
                aPara.AddParamItem("@FileYear", aFileYear);
                aPara.AddParamItem("@FileSemester", aFileSemester);
                aPara.AddParamItem("@FileType", aFileType);
                // Only the date part is sent, so a time of 14:30 on a day becomes midnight of that
                // same day.
                aPara.AddParamItem("@Date", aDate.Date);
                aPara.AddParamItem("@IncludeMedicalIncidentsFlag", 1);
                aPara.AddParamItem("@IncludeStaffScheduleFlag", 1);
                aPara.AddParamItem("@CurrentDay", null, ParameterDirection.Output);
                aPara.AddParamItem("@CommPortalFlag", 1);

                nDataTable = RenvivikSqlServerConnect.GetSqlDataTable(aPara);
                // Read only after the table has been fetched, because output parameters are filled
                // once the command has run. Convert.ToInt16 turns a null reference into 0 but
                // throws for DBNull, so what OutputParamValue returns when @CurrentDay is unset
                // decides which of those happens.
                aDayNumber = Convert.ToInt16(aPara.OutputParamValue("@CurrentDay"));
            }
            return nDataTable;
        }

        /// <summary>
        /// Fills five ref arguments from the output parameters of dbo.spgTimetableGroup. The two
        /// strings come from ToString, and the three counts are parsed with a fallback to 0.
        /// </summary>
        public static void GetStudentTimetableGroup(int aStudentID, int aFileYear, ref string aTimetableGroup, ref string aDescription,
                                     ref int aCycleDays, ref int aActualDaysInWeek, ref int aPeriods)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spgTimetableGroup");

            aPara.AddParamItem("@FileYear", aFileYear);
            aPara.AddParamItem("@ID", aStudentID);
            aPara.AddParamItem("@TimetableGroup", null, ParameterDirection.Output);
            aPara.AddParamItem("@Description", null, ParameterDirection.Output);
            aPara.AddParamItem("@CycleDays", null, ParameterDirection.Output);
            aPara.AddParamItem("@ActualDaysInWeek", null, ParameterDirection.Output);
            aPara.AddParamItem("@Periods", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aPara);

            aTimetableGroup = aPara.OutputParamValue("@TimetableGroup").ToString();
            aDescription = aPara.OutputParamValue("@Description").ToString();

            // An output of "10" gives aCycleDays = 10, while an empty or non-numeric value, such
            // as the empty string that DBNull turns into, makes TryParse fail and leaves 0.
            if (!int.TryParse(aPara.OutputParamValue("@CycleDays").ToString(), out aCycleDays))
                aCycleDays = 0;
            if (!int.TryParse(aPara.OutputParamValue("@ActualDaysInWeek").ToString(), out aActualDaysInWeek))
                aActualDaysInWeek = 0;

            if (!int.TryParse(aPara.OutputParamValue("@Periods").ToString(), out aPeriods))
                aPeriods = 0;
        }

        /// <summary>
        /// Sends the student, year, semester and file type to dbo.crspStudentWeeklyTimetable and
        /// returns the resulting table.
        /// </summary>
        public static DataTable GetTimetableWeeklyDataTable(int studentID, int fileYear, int fileSemester, string fileType)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.crspStudentWeeklyTimetable");

            aPara.AddParamItem("@ID", studentID);
            aPara.AddParamItem("@FileYear", fileYear);
            aPara.AddParamItem("@FileSemester", fileSemester);
            aPara.AddParamItem("@FileType", fileType);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Passes the embedded report text with the user and student IDs, and sets all five ref
        /// arguments from the procedure's outputs after the execute, whatever values they held
        /// before.
        /// </summary>
        public static void GetEmbeddedCrystalRecordSelectionFormula(string aUserHTMLEmbeddedReportText, int aUserID, int aStudentID,
                                                             ref string aReportName, ref string aRecordSelectionFormula, ref string aWindowCaption,
                                                             ref string aWindowTarget, ref bool aOverwriteRecordSelectionFormulaFlag)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spgCommPortalGetEmbeddedReportDetails");

            aPara.AddParamItem("@UserEmbeddedReportText", aUserHTMLEmbeddedReportText);
            aPara.AddParamItem("@UserID", aUserID);
            aPara.AddParamItem("@StudentID", aStudentID);
            aPara.AddParamItem("@ReportName", null, ParameterDirection.Output);
            aPara.AddParamItem("@RecordSelectionFormula", null, ParameterDirection.Output);
            aPara.AddParamItem("@WindowCaption", null, ParameterDirection.Output);
            aPara.AddParamItem("@WindowTarget", null, ParameterDirection.Output);
            aPara.AddParamItem("@OverwriteRecordSelectionFormulaFlag", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aPara);

            aReportName = aPara.OutputParamValue("@ReportName").ToString();
            aRecordSelectionFormula = aPara.OutputParamValue("@RecordSelectionFormula").ToString();
            aWindowCaption = aPara.OutputParamValue("@WindowCaption").ToString();
            aWindowTarget = aPara.OutputParamValue("@WindowTarget").ToString();
            // Convert.ToBoolean maps a numeric output of 0 to false and any other number to true.
            // A null reference gives false, while DBNull throws.
            aOverwriteRecordSelectionFormulaFlag = Convert.ToBoolean(aPara.OutputParamValue("@OverwriteRecordSelectionFormulaFlag"));
        }

        public static string GetEmbeddedCrystalReportAnchor(string aUserHTMLEmbeddedReportText, string aReportLabel)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spgCommPortalGetEmbeddedReportAnchor");

            aPara.AddParamItem("@UserEmbeddedReportText", aUserHTMLEmbeddedReportText);
            aPara.AddParamItem("@ReportLabel", aReportLabel);
            aPara.AddParamItem("@Anchor", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aPara);

            return aPara.OutputParamValue("@Anchor").ToString();
        }

        /// <summary>
        /// This overload reads stored statement documents from the media schema by document and
        /// recipient sequence numbers. The other overload, with the same name, queries a finance
        /// procedure instead. Which one runs depends only on the argument types: three values with
        /// a string last, or four ints.
        /// </summary>
        public static DataTable GetDebtorStatementDocuments(int aDebtorStatementsDocumentsSeq, int debtorStatementBalancesRecipientsSeq, string databaseCode)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spsDebtorStatementsDocuments");

            aPara.AddParamItem("@DebtorStatementsDocumentsSeq", aDebtorStatementsDocumentsSeq);
            aPara.AddParamItem("@DebtorStatementBalancesRecipientsSeq", debtorStatementBalancesRecipientsSeq);
            aPara.AddParamItem("@DatabaseCode", databaseCode);

            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }
        public static DataTable GetDebtorStatementDocuments(int aStatementNumber, int aDebtorID, int aDebtorStudentID, int userID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersFinance("finance.spsDebtorStatementBalancesRecipients");

            aPara.AddParamItem("@StatementNumber", aStatementNumber);
            aPara.AddParamItem("@DebtorID", aDebtorID);
            aPara.AddParamItem("@DebtorStudentID", aDebtorStudentID);
            aPara.AddParamItem("@ID", userID);
            aPara.AddParamItem("@AuthorisedFlag", true);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }
        /// <summary>
        /// Records that the given viewer opened a statement preview. The call returns nothing, so
        /// any failure can only surface as an exception from ExecuteSql.
        /// </summary>
        public static void AddDebtorStatementDocumentsPreviewLog(int aStatementNumber, int aDebtorID, int aDebtorStudentID, int aViewedByID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParametersMedia("media.spiDebtorStatementsDocumentsPreviewLog");

            aPara.AddParamItem("@StatementNumber", aStatementNumber);
            aPara.AddParamItem("@DebtorID", aDebtorID);
            aPara.AddParamItem("@DebtorStudentID", aDebtorStudentID);
            aPara.AddParamItem("@ViewedByID", aViewedByID);

            RenvivikSqlServerConnect.ExecuteSql(aPara);
        }

        public static DataTable GetReportBasicInfoEx(string reportCode, bool isHotReportFlag)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsConfigReports");
            aPara.AddParamItem("@ReportCode", reportCode);
            aPara.AddParamItem("@IsHotReportsFlag", isHotReportFlag);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Both flags are fixed at 1, so every caller gets the same session selection for a cycle
        /// code.
        /// </summary>
        public static DataTable GetPTIInterviewSessionsDataTable(string cycleCode)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTInterviewSessions");

            aPara.AddParamItem("@PTICycleCode", cycleCode);
            aPara.AddParamItem("@RealSessionFlag", 1);
            aPara.AddParamItem("@PortalFlag", 1);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        public static DataTable GetPTIInterviewsDataTable(int ptiSessionSeq, int studentID, int contactID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTInterviews");

            aPara.AddParamItem("@PTISessionSeq", ptiSessionSeq);
            aPara.AddParamItem("@StudentID", studentID);
            // A contactID of zero or less leaves @ContactID out entirely, so the procedure's
            // declared default for it applies. If the procedure declares no default, SQL Server
            // rejects the call.
            if (contactID > 0)
                aPara.AddParamItem("@ContactID", contactID);
            aPara.AddParamItem("@CommPortalFlag", 1);
            aPara.AddParamItem("@AllStaffFlag", 0);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Sends the slot sequence and staff ID and returns the matching rows for that slot.
        /// </summary>
        public static DataTable GetPTIInterviewStaffSlotDataTable(int ptiSessionSlotSeq, int staffID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTInterviewStaffSlot");

            aPara.AddParamItem("@PTISessionSlotSeq", ptiSessionSlotSeq);
            aPara.AddParamItem("@StaffID", staffID);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        public static DataTable GetPTICyclesForContactDataTable(int studentID, int fileYear, DateTime startDate)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTICyclesForContact");

            aPara.AddParamItem("@StudentID", studentID);
            aPara.AddParamItem("@FileYear", fileYear);
            aPara.AddParamItem("@SessionDate", startDate);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        public static DataTable GetPTInterviewContactScheduleDataTable(string ptiCycleCode, int studentID, int contactID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTInterviewContactSchedule");

            aPara.AddParamItem("@PTICycleCode", ptiCycleCode);
            if (studentID > 0)
                aPara.AddParamItem("@StudentID", studentID);
            if (contactID > 0)
                aPara.AddParamItem("@ContactID", contactID);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        public static string GetPTInterviewClashMessage(int slotSeq, int staffID, int contactID, int id, out int clashSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spgWEBPTInterviewClashCheck");

            aPara.AddParamItem("@PTISessionSlotSeq", slotSeq);
            aPara.AddParamItem("@StaffID", staffID);
            aPara.AddParamItem("@ContactID", contactID);
            aPara.AddParamItem("@ID", id);
            aPara.AddParamItem("@Message", null, ParameterDirection.Output);
            aPara.AddParamItem("@ClashPTISessionSlotSeq", null, ParameterDirection.Output);

            RenvivikSqlServerConnect.ExecuteSql(aPara);
            clashSeq = Convert.ToInt32(aPara.OutputParamValue("@ClashPTISessionSlotSeq"));
            return aPara.OutputParamValue("@Message").ToString();
        }

        public static string InsertAppointment(int slotSeq, int staffID, int contactID, int studentID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spiPTInterviews");

            aPara.AddParamItem("@PTISessionSlotSeq", slotSeq);
            aPara.AddParamItem("@StaffID", staffID);
            aPara.AddParamItem("@ContactID", contactID);
            aPara.AddParamItem("@Contact2ID", 0);
            aPara.AddParamItem("@ID", studentID);
            aPara.AddParamItem("@Message", null, ParameterDirection.Output);
            aPara.AddParamItem("@CommPortalFlag", 1);
            RenvivikSqlServerConnect.ExecuteSql(aPara);
            return aPara.OutputParamValue("@Message").IToString();
        }

        /// <summary>
        /// Identifies the appointment to remove by slot and staff member only. Neither contact nor
        /// student takes part in matching.
        /// </summary>
        public static void DeleteAppointment(int slotSeq, int staffID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spdPTInterviews");

            aPara.AddParamItem("@PTISessionSlotSeq", slotSeq);
            aPara.AddParamItem("@StaffID", staffID);
            aPara.AddParamItem("@CommPortalFlag", 1);
            RenvivikSqlServerConnect.ExecuteSql(aPara);
        }

        /// <summary>
        /// Returns one PTISessionSlotSeq row for each interview already stored for that slot and
        /// staff member. An empty table means the pair is free.
        /// </summary>
        public static DataTable CheckForSameClashes(int sesSlotSeq, int staffID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters(string.Empty);
            aPara.SQLText = string.Format("SELECT PTISessionSlotSeq from dbo.PTInterviews WHERE PTISessionSlotSeq = {0} AND StaffID = {1}",sesSlotSeq, staffID);
            return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aPara);
        }

        /// <summary>
        /// The contact ID fills both {1} placeholders, so a row matches when the contact is either
        /// the first or the second contact. Each returned row holds the StaffID already booked in
        /// that slot.
        /// </summary>
        public static DataTable GetTimeBookedDataTable(int contactID, int slotSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters(string.Empty);
            aPara.SQLText = string.Format("SELECT StaffID from dbo.PTInterviews WHERE PTISessionSlotSeq = {0} AND (ContactID = {1} OR Contact2ID = {1})", slotSeq, contactID);
            return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aPara);
        }


        /// <summary>
        /// Makes the same procedure call with the same parameters as
        /// GetPTICyclesForContactDataTable and returns the whole table; it counts nothing itself,
        /// so any count comes from the caller.
        /// </summary>
        public static DataTable GetCycCount(int studentID, int fileYear, DateTime startDate)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsPTICyclesForContact");

            aPara.AddParamItem("@StudentID", studentID);
            aPara.AddParamItem("@FileYear", fileYear);
            aPara.AddParamItem("@SessionDate", startDate);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Both keys must match, so a slot sequence that belongs to a different session gives an
        /// empty table instead of that slot's start time.
        /// </summary>
        public static DataTable GetPTInterviewSessionSlotsDataTable(int ptiSessionSlotSeq, int ptiSessionSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters(string.Empty);
            aPara.SQLText = string.Format("SELECT TimeStart FROM dbo.PTInterviewSessionSlots WHERE PTISessionSlotSeq = {0} AND PTISessionSeq = {1}",ptiSessionSlotSeq, ptiSessionSeq);
            return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(aPara);
        }

        public static DataSet GetSynCommPortalMenuDataTables(int currentUserID, int currentStudentID, bool isAdminAllPagesEnabled)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsCommPortalMenu");
            aPara.AddParamItem("@CurrentUserID", currentUserID);
            aPara.AddParamItem("@CurrentStudentID", currentStudentID);
            aPara.AddParamItem("@GetAllPagesFlag", isAdminAllPagesEnabled);
            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }

        public static DataSet GetSynCommPortalMenuDataTables(int currentUserID, int currentStudentID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsCommPortalMenu");
            aPara.AddParamItem("@CurrentUserID", currentUserID);
            aPara.AddParamItem("@CurrentStudentID", currentStudentID);
            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }
        public static DataSet GetSynCommPortalMenuDataTables(string currentPageName, int currentUserID, int currentStudentID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsCommPortalMenu");
            aPara.AddParamItem("@CurrentPageName", currentPageName);
            aPara.AddParamItem("@CurrentUserID", currentUserID);
            aPara.AddParamItem("@CurrentStudentID", currentStudentID);
            return RenvivikSqlServerConnect.GetSqlDataSet(aPara);
        }
        /// <summary>
        /// Takes no parameters and returns the table produced by dbo.spsSystemMessagesPelnoVio.
        /// </summary>
        public static DataTable GetSystemMessages()
        {
            return RenvivikSqlServerConnect.GetSqlDataTable(GetRenvivikSqlParameters("dbo.spsSystemMessagesPelnoVio"));
        }
        /// <summary>
        /// Takes no parameters and returns the table produced by
        /// dbo.spsCommPortalResultsPublishAfterDate.
        /// </summary>
        public static DataTable GetResultsPublishAfterDate()
        {
            return RenvivikSqlServerConnect.GetSqlDataTable(GetRenvivikSqlParameters("dbo.spsCommPortalResultsPublishAfterDate"));
        }

        public static DataTable GetPortalPages(int UserID)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsCommunityLoginsPage");
            aPara.AddParamItem("@ID", UserID);
            // Always false here, so disabled pages are excluded, as far as the procedure honours
            // this flag.
            aPara.AddParamItem("@IncludeDisabledPage", false);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Lists the members stored under one master booking sequence number.
        /// </summary>
        public static DataTable GetObjectBookingsMasterMembers(int ObjectBookingsMasterSeq)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsObjectBookingsMasterMembers");
            aPara.AddParamItem("@ObjectBookingsMasterSeq", ObjectBookingsMasterSeq);
            return RenvivikSqlServerConnect.GetSqlDataTable(aPara);
        }

        /// <summary>
        /// Each optional filter is added only when it has a value: nullable ones when non-null, CSV
        /// strings when non-empty. An empty string therefore behaves like null, and the procedure's
        /// defaults apply to any filter left out. The three boolean flags are always sent.
        /// </summary>
        public static DataSet GetObjectBookingsMaster(int? bookedById, int? objectNumber,
            DateTime? dateFrom, DateTime? dateTo, DateTime? bookingDate,
            string objectTypesSeqCsv, string objectTypeCategoryCodeCsv, string objectBookingStatusCsv, int? objectBookingsMasterSeq,
            bool ignoreObjectBookingStatusFlag, bool showUnallocatedBookingsOnlyFlag, bool ignoreObjectBookingWithoutMasterFlag)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spsObjectBookingsMaster");

            if (bookedById != null) { aPara.AddParamItem("@BookedById", bookedById.Value); }
            if (objectNumber != null) { aPara.AddParamItem("@ObjectNumber", objectNumber.Value); }
            if (dateFrom != null) { aPara.AddParamItem("@BookingDateFrom", dateFrom.Value); }
            if (dateTo != null) { aPara.AddParamItem("@BookingDateTo", dateTo.Value); }
            if (bookingDate != null) { aPara.AddParamItem("@BookingDate", bookingDate.Value); }
            if (!string.IsNullOrEmpty(objectTypesSeqCsv)) { aPara.AddParamItem("@ObjectTypesSeqCsv", objectTypesSeqCsv); }
            if (!string.IsNullOrEmpty(objectTypeCategoryCodeCsv)) { aPara.AddParamItem("@ObjectTypeCategoryCodeCsv", objectTypeCategoryCodeCsv); }
            if (!string.IsNullOrEmpty(objectBookingStatusCsv)) { aPara.AddParamItem("@ObjectBookingStatusCsv", objectBookingStatusCsv); }
            if (objectBookingsMasterSeq != null) { aPara.AddParamItem("@ObjectBookingsMasterSeq", objectBookingsMasterSeq.Value); }
            aPara.AddParamItem("@IgnoreObjectBookingStatusFlag", ignoreObjectBookingStatusFlag);
            aPara.AddParamItem("@ShowUnallocatedBookingsOnlyFlag", showUnallocatedBookingsOnlyFlag);
            // The C# argument is ignoreObjectBookingWithoutMasterFlag, but the parameter name has
            // Bookings in plural, and that plural form is what the procedure must declare.
            aPara.AddParamItem("@IgnoreObjectBookingsWithoutMasterFlag", ignoreObjectBookingWithoutMasterFlag);

            DataSet ds = RenvivikSqlServerConnect.GetSqlDataSet(aPara);
            // Requires at least two result tables, each with a BookingID column. Adding the
            // relation this way also adds constraints, so BookingID must be unique in table 0, and
            // every non-null BookingID in table 1 must exist in table 0, or Add throws. With
            // parents 1 and 2 and children 1, 1, 2, parent 1 gets two child rows.
            ds.Relations.Add("ObjectBookingsMasterToObjectBookings", ds.Tables[0].Columns["BookingID"], ds.Tables[1].Columns["BookingID"]);
            return ds;
        }

        /// <summary>
        /// All values are passed through as given, nullable ones included. aRowNumber is the only
        /// value that can't be null, and the procedure returns nothing to this method.
        /// </summary>
        public static void InsertObjectBookingsMasterMembers(int? aObjectBookingsMasterSeq, int? aObjectBookingsSeq, int? aID, string aSurname, string aGiven1, string aTitle, string aGender, DateTime? aBirthDate, string aComment, int aRowNumber)
        {
            RenvivikSqlParameters aPara = GetRenvivikSqlParameters("dbo.spiObjectBookingsMasterMembers");
            aPara.AddParamItem("@ObjectBookingsMasterSeq", aObjectBookingsMasterSeq);
            aPara.AddParamItem("@ObjectBookingsSeq", aObjectBookingsSeq);
            aPara.AddParamItem("@ID", aID);
            aPara.AddParamItem("@Surname", aSurname);
            aPara.AddParamItem("@Given1", aGiven1);
            aPara.AddParamItem("@Title", aTitle);
            aPara.AddParamItem("@Gender", aGender);
            aPara.AddParamItem("@BirthDate", aBirthDate);
            aPara.AddParamItem("@Comment", aComment);
            aPara.AddParamItem("@RowNumber", aRowNumber);
            RenvivikSqlServerConnect.ExecuteSql(aPara);
        }
    }
}
