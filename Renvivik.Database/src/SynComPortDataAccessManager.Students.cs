/*
 * Provides static data-access calls for the community portal: member and student lookups,
 * assessment-report data, message logging, the current semester, and debtor, statement and
 * payment-gateway records. Almost every method follows the same path. It asks one of three factory
 * helpers (default, media or finance) for a parameter set naming a stored procedure, adds named
 * parameters, and hands the set to RenvivikSqlServerConnect, which either fills a DataTable or
 * DataSet or executes and leaves output parameters to be read back. A few methods skip the
 * procedure and set SQLText to a literal SELECT. No state is shared between calls; each call
 * builds and discards its own parameter object. The one required order is that the sequence number
 * returned by AddRequestPaymentGatewayLog is the key AddResponsePaymentGatewayLog takes.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Renvivik.Common;
using Renvivik.Extensions;
using Renvivik.Model;
using Renvivik.Model.Finance;
using Renvivik.Database.Connect;

namespace Renvivik.Database
{
    public static partial class SynComPortDataAccessManager
    {
        /// <summary>
        /// Get the collection of list of students and their associated contacts from the Database.
        /// </summary>
        /// <param name="searchString"></param>
        /// <returns></returns>
        public static DataTable CommunityMembersLoginsBySearchString(string searchString, string constitsFiter)
        {
            // Forwards with CommunityLoginsOnlyFlag set to false, so the two-argument form always
            // searches without the logins-only restriction.
            return CommunityMembersLoginsBySearchString(searchString, constitsFiter, false);
        }

        public static DataTable CommunityMembersLoginsBySearchString(string searchString, string constitsFiter, bool CommunityLoginsOnlyFlag)
        {
            // -----------------------------------------------------
            // Get Search Results
            // -----------------------------------------------------

            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalCommunity");
            // The search text, constituent filter and flag are passed through unchanged; empty or
            // null values are left for the procedure to interpret.
            sqlParams.AddParamItem("@SearchString", searchString);
            sqlParams.AddParamItem("@ConstitFilter", constitsFiter);
            sqlParams.AddParamItem("@CommunityLoginsOnlyFlag", CommunityLoginsOnlyFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);

        }

        /// <summary>
        /// Returns the detail of a specific Community Member 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DataTable GetCommunityDataTable(int id)
        {
            // Forwards with CommunityLoginsOnlyFlag false, matching the default used by the
            // two-argument search overload.
            return GetCommunityDataTable(id, false);
        }

        /// <summary>
        /// Returns the detail of a specific Community Member 
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public static DataTable GetCommunityDataTable(int aID, bool CommunityLoginsOnlyFlag)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalCommunity");
            // Only the member id and the flag are sent here; @SearchString and @ConstitFilter are
            // left out entirely, which is how this single-member lookup differs from the search on
            // the same procedure.
            sqlParams.AddParamItem("@ID", aID);
            sqlParams.AddParamItem("@CommunityLoginsOnlyFlag", CommunityLoginsOnlyFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Get the collection of list of students of a specific parent
        /// </summary>
        /// <param name="parentID"></param>
        /// <param name="includeParentFlag">Include Parent Flag</param>
        /// <returns></returns>
        public static DataTable GetCommunityStudentListOfParent(int parentID, bool includeParentFlag)
        {
            // Get Search Results

            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsStudentContactsOfParent");
            // includeParentFlag goes through as @IncludeParent, so whether the parent's own row
            // appears alongside the students is decided by the caller for each call.
            sqlParams.AddParamItem("@ParentID", parentID);
            sqlParams.AddParamItem("@IncludeParent", includeParentFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Gets the Last Login Date from the CommLoginHistory Table
        /// for the login before today.
        /// </summary>
        public static DateTime GetLastLoginDateBeforeToday(int aUserID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spgCommunityLoginHistory");
            sqlParams.AddParamItem("@ID", aUserID);
            // The output parameter is registered with a null value and is only populated once
            // ExecuteSql has run, so it must not be read before the next call.
            sqlParams.AddParamItem("@LastPortalLoginDate", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            // Convert.ToDateTime turns a null object into DateTime.MinValue, so a user with no
            // recorded value gets DateTime.MinValue rather than null.
            return Convert.ToDateTime(sqlParams.OutputParamValue("@LastPortalLoginDate"));
        }

        /// <summary>
        /// Returns Last login date message for display on web page
        /// </summary>
        /// <param name="aUserID"></param>
        /// <returns></returns>
        public static string GetLastLoginDateMessage(int aUserID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spgCommunityLoginHistory");
            // Same procedure as GetLastLoginDateBeforeToday but requesting the message output
            // instead of the date; each method runs the procedure separately, so a page needing
            // both makes two database calls.
            sqlParams.AddParamItem("@ID", aUserID);
            sqlParams.AddParamItem("@LastPortalLoginDateMessage", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            // The output value is returned through ToString, so whatever type the procedure sets
            // is rendered as text for the page.
            return sqlParams.OutputParamValue("@LastPortalLoginDateMessage").ToString();
        }

        /// <summary>
        /// Retrieve every student who is contact belong to the sets, that is REG, SEC, or USER CODES.
        /// </summary>
        /// <param name="aUserID"></param>
        /// <param name="aPageName"></param>
        /// <returns></returns>
        public static List<StudentRecord> GetStudentNamesRecordList(int aUserID, string aPageName)
        {
            // The list is created up front so the caller receives an empty list, never null, when
            // there are no matching rows.
            List<StudentRecord> outPutStudentList = new List<StudentRecord>();

            // The rows come from GetStudentNamesDataTable for the same user and page name; this
            // method only wraps them in StudentRecord objects.
            DataTable studentTable = GetStudentNamesDataTable(aUserID, aPageName);

            // Guards against both a null table and an empty one; either way the empty list from
            // above is returned.
            if (studentTable != null && studentTable.Rows.Count > 0)
            {
                // Each row becomes one StudentRecord, in the order the rows were returned, so the
                // list order follows the query's ordering.
                foreach (DataRow eachRow in studentTable.Rows)
                {
                    // Save the record ...
                    outPutStudentList.Add(new StudentRecord(eachRow));
                }
            }

            return outPutStudentList;
        }

        /// <summary>
        /// Uses the media parameter factory, so this runs a media-schema procedure rather than a
        /// dbo one.
        /// </summary>
        public static DataTable GetPhotosDataTable(int userID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersMedia("media.spsPhoto");
            sqlParams.AddParamItem("@UserID", userID);
            // The image resolution is fixed to "T" for every call; callers cannot request another
            // resolution through this method.
            sqlParams.AddParamItem("@ImageResolution", "T");

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns the student's details for one file year; the same student can yield different
        /// rows for different years.
        /// </summary>
        public static DataTable GetStudentDetails(int studentID, int fileYear)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsStudentDetails");
            sqlParams.AddParamItem("@StudentID", studentID);
            sqlParams.AddParamItem("@FileYear", fileYear);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static DataTable GetFutureStudentApplications(int studentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsFutureStudentApplications");
            sqlParams.AddParamItem("@ID", studentID);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static string GetClassDescByCode(int aFileYear, int aFileSemester, string aClassCode)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spgCommPortalSubjectClassDescription");
            sqlParams.AddParamItem("@FileYear", aFileYear);
            sqlParams.AddParamItem("@FileSemester", aFileSemester);
            sqlParams.AddParamItem("@ClassCode", aClassCode);
            sqlParams.AddParamItem("@Description", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            return sqlParams.OutputParamValue("@Description").ToString();
        }

        public static string GetClassDesc(int aSubjectClassesSeq)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spgCommPortalSubjectClassDescription");
            sqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            sqlParams.AddParamItem("@Description", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            return sqlParams.OutputParamValue("@Description").ToString();
        }

        /// <summary>
        /// Returns true when a dbo.Students row has this id; the answer comes from a literal query
        /// rather than a stored procedure.
        /// </summary>
        public static bool UserIsStudentFlag(int aUserID)
        {
            bool isStudentFlag = false;

            // An empty procedure name is passed because the command text is set directly through
            // SQLText and run with GetSqlDataTableFromQuery.
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters(string.Empty);
            sqlParams.SQLText = "SELECT ID FROM dbo.Students where ID = " + aUserID.ToString();
            DataTable aTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);
            // Any non-zero row count counts as a student, so duplicate matches still give true and
            // no match leaves the initial false.
            if(aTable.Rows.Count > 0) isStudentFlag = true;
            
            return isStudentFlag;
        }

        /// <summary>
        /// Syllabus documents for one subject class are read through the media factory, keyed by
        /// the same sequence number GetClassDesc uses.
        /// </summary>
        public static DataTable GetSubjectClassesSyllabusURLDataTable(int aSubjectClassesSeq)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersMedia("media.spsCommPortalSyllabusDocuments");
            sqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// The class is identified by year, semester, campus and code; the user id and
        /// since-last-login flag are sent as well, so two users viewing the same student's results
        /// can receive different rows.
        /// </summary>
        public static DataTable GetStudentAssessmentResultsTable(int aStudentID, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, bool aShowSinceLastLoginFlag, int aUserID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalSARAssessmentResults");
            sqlParams.AddParamItem("@ID", aStudentID);
            sqlParams.AddParamItem("@FileYear", aFileYear);
            sqlParams.AddParamItem("@FileSemester", aFileSemester);
            sqlParams.AddParamItem("@ClassCampus", aClassCampus);
            sqlParams.AddParamItem("@ClassCode", aClassCode);
            sqlParams.AddParamItem("@UserID", aUserID);
            sqlParams.AddParamItem("@ShowSinceLastLoginFlag", aShowSinceLastLoginFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Reads the overall report comment for a student in one subject class; like the results
        /// query it also passes the viewing user and the since-last-login flag.
        /// </summary>
        public static DataTable GetSAROverallCommentDataTable(int aStudentID, int aSubjectClassesSeq, int aUserID, bool aShowSinceLastLoginFlag)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalSAROverallComment");
            sqlParams.AddParamItem("@StudentID", aStudentID);
            sqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            sqlParams.AddParamItem("@UserID", aUserID);
            sqlParams.AddParamItem("@ShowSinceLastLoginFlag", aShowSinceLastLoginFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Lists the classes a student has assessment reports for in a given year and semester.
        /// </summary>
        public static DataTable GetStudentAssessmentClassesTable(int aStudentID, int aFileYear, int aFileSemester)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalSARClasses");
            sqlParams.AddParamItem("@StudentID", aStudentID);
            sqlParams.AddParamItem("@FileYear", aFileYear);
            sqlParams.AddParamItem("@FileSemester", aFileSemester);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static DataTable GetStudentAssessmentMarkbookTable(int aStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsStudentAssessmentMarkbook");
            sqlParams.AddParamItem("@ID", aStudentID);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// The procedure can return more than one result set, so a DataSet is filled instead of a
        /// single table.
        /// </summary>
        public static DataSet GetStudentContacts(int aStudentId, int pYearLevel)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalContacts");
            sqlParams.AddParamItem("@StudentID", aStudentId);
            sqlParams.AddParamItem("@YearLevel", pYearLevel);

            //Execute the query and fill the table ...
            DataSet contactRecords = RenvivikSqlServerConnect.GetSqlDataSet(sqlParams);
            // The count checks let a result with fewer tables pass without an index error. For
            // example, with one table returned only "classContacts" is named, and looking up
            // "otherContacts" by name on the DataSet gives null.
            if (contactRecords.Tables.Count >= 1)
            {
                contactRecords.Tables[0].TableName = "classContacts";
            }

            if (contactRecords.Tables.Count >= 2)
            {
                // A third or later table, if returned, keeps its default name; callers must index
                // those by position.
                contactRecords.Tables[1].TableName = "otherContacts";
            }

            return contactRecords;
        }
        
        /// <summary>
        /// Staff for a class are looked up by the full class key plus a file type string that is
        /// passed through unchanged.
        /// </summary>
        public static DataTable GetStudentAssessmentClassStaffTable(int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, string aFileType)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsCommPortalSARClassStaff");
            sqlParams.AddParamItem("@FileYear", aFileYear);
            sqlParams.AddParamItem("@FileSemester", aFileSemester);
            sqlParams.AddParamItem("@ClassCampus", aClassCampus);
            sqlParams.AddParamItem("@ClassCode", aClassCode);
            sqlParams.AddParamItem("@FileType", aFileType);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Records that a results report was printed for this user, student and subject class;
        /// nothing is read back, so a failure only shows as an exception from ExecuteSql.
        /// </summary>
        public static void SetStudentClassesPrintedDate(int aUserID, int aStudentID, int aSubjectClassesSeq)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spuCommPortalResultsReportPrinted");
            sqlParams.AddParamItem("@UserID", aUserID);
            sqlParams.AddParamItem("@StudentID", aStudentID);
            sqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);
        }

        /// <summary>
        /// Reads back whether the result-dates column should be shown for this student.
        /// </summary>
        public static bool GetShowAssessmentAreasResultDatesColumnFlag(int aStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spgCommPortalResultsShowResultDate");
            sqlParams.AddParamItem("@StudentID", aStudentID);
            // The flag is an output parameter, so it only holds a value after ExecuteSql below has
            // run.
            sqlParams.AddParamItem("@ShowResultDatesFlag", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            // Get the returned value ...
            return Convert.ToBoolean(sqlParams.OutputParamValue("@ShowResultDatesFlag"));
        }

        public static DataTable GetluYearLevelStudentReportsExtraDataTable(int aStudentID, bool aPostReportsFlag)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.LookupYearLevelStudentReportsExtra");
            sqlParams.AddParamItem("@StudentID", aStudentID);
            sqlParams.AddParamItem("@CommPortalFlag", 1);
            sqlParams.AddParamItem("@PrintAfterFlag", aPostReportsFlag);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns the description for a year-level code, or an empty string when the procedure
        /// yields no rows.
        /// </summary>
        public static string GetluYearLevelDescription(int YearLevelCode)
        {
            string result = string.Empty;

            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsYearLevelDescription");
            sqlParams.AddParamItem("@YearLevelCode", YearLevelCode);

            //Execute the query and fill the table ...
            DataTable dt = RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);

            // Only the first column of the first row is used; any further rows or columns are
            // ignored.
            if (dt.Rows.Count > 0)
            {
                result = dt.Rows[0][0].IToString();
            }

            return result;
        }

        /// <summary>
        /// Stored Procedure Reference is dbo.spsSubjectClasses:Reference
        /// </summary>
        /// <param name="aSubjectClassesSeq"></param>
        /// <returns></returns>
        public static DataTable GetSubjectClassesDataTable(int aSubjectClassesSeq)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsSubjectClasses");
            sqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Stored Procedure Dictionary Mapping: dbo.GetCommportalMeaning:Meaning
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public static DataTable GetReportPDFlive(string Code)
        {
            // Looks up dbo.GetCommPortalMeaning for the given code and returns its rows unchanged;
            // the method name does not describe what this procedure is.
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.GetCommPortalMeaning");
            sqlParams.AddParamItem("@Code", Code);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns the comment portal entries a student has for one year and semester.
        /// </summary>
        public static DataTable GetStudentAssessmentCommentPortalEntries(int studentID, int fileYear, int fileSemester)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsStudentAssessmentCommentPortalEntry");
            sqlParams.AddParamItem("@StudentID", studentID);
            sqlParams.AddParamItem("@FileYear", fileYear);
            sqlParams.AddParamItem("@FileSemester", fileSemester);

            //Execute the query and fill the table ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Writes the student's comment onto one assessment result row, identified by its sequence
        /// number.
        /// </summary>
        public static void UpdateStudentAssessmentCommemntPortalEntry(int studentAssessmentResultsSeq, String studentComment)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spuStudentAssessmentCommentPortalEntry");
            sqlParams.AddParamItem("@StudentAssessmentResultsSeq", studentAssessmentResultsSeq);
            sqlParams.AddParamItem("@StudentComment", studentComment);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);
        }

        public static void InsertMessage(string aProgramCode, string aMessage)
        {
            // Fills the missing response with an empty string; for example InsertMessage("P", "m")
            // ends up calling the four-argument form as ("P", "m", "", "").
            InsertMessage(aProgramCode, aMessage, "");
        }

        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse)
        {
            // Adds an empty trace type and forwards, so every string overload ends at the
            // four-argument version.
            InsertMessage(aProgramCode, aMessage, aResponse, "");
        }

        public static void InsertMessage(string aProgramCode, string aMessage, string aResponse, string aTraceType)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spiMessageLog");
            // The workstation is taken from the machine name of the process running this code, not
            // from the caller.
            sqlParams.AddParamItem("@Workstation", System.Environment.MachineName);
            sqlParams.AddParamItem("@ProgramCode", aProgramCode);
            sqlParams.AddParamItem("@Message", aMessage);
            sqlParams.AddParamItem("@Response", aResponse);
            sqlParams.AddParamItem("@TraceType", aTraceType);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);
        }

        public static void InsertMessage(IEnumerable<KeyValuePair<string, object>> inputParams)
        {
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spiMessageLog");
            sqlParams.AddParams(inputParams, ParameterDirection.Input);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);
        }

        /// <summary>
        /// Returns -1 when there is no current semester row; each call re-runs the procedure, so a
        /// caller needing year and semester together can read both from one
        /// GetCurrentSemesterDetails table.
        /// </summary>
        public static int GetCurrentFileYear()
        {
            DataTable aTable = GetCurrentSemesterDetails();
            // Only the first row is read if several are flagged current.
            if (aTable.Rows.Count > 0) return Convert.ToInt32(aTable.Rows[0]["FileYear"]);

            return -1;
        }

        public static int GetCurrentFileSemester()
        {
            DataTable aTable = GetCurrentSemesterDetails();
            // Same sentinel as GetCurrentFileYear: -1 means no current semester row was found.
            if (aTable.Rows.Count > 0) return Convert.ToInt32(aTable.Rows[0]["FileSemester"]);

            return -1;
        }

        public static DataTable GetCurrentSemesterDetails()
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParameters("dbo.spsFileSemester");
            // @CommPortalFlag is fixed at 1, so this asks for the semester flagged current for the
            // portal.
            sqlParams.AddParamItem("@CommPortalCurrentFlag", 1);
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Gets the DebtorID if valid, otherwise returns -1.
        /// </summary>
        /// <param name="userID"></param>
        /// <returns></returns>
        public static int GetDebtorID(int userID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            // The query selects the same id it filters on, so the result is either userID itself
            // or -1; for example 42 with a Debtors row returns 42, without one returns -1.
            sqlParams.SQLText = String.Format("SELECT DebtorID FROM finance.Debtors WHERE DebtorID = {0}", userID);

            // Execute the query ...
            DataTable dataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);

            // IAny decides whether a matching row exists; only then is the first row's DebtorID
            // converted.
            if (dataTable.Rows.IAny())
            {
                return Convert.ToInt32(dataTable.Rows[0]["DebtorID"]);
            }

            return -1;
        }

        /// <summary>
        /// True only when a Debtors row exists for this id and its PrimaryOnlyFlag converts to 1;
        /// no row leaves the default false.
        /// </summary>
        public static bool DebtorPrimOnlyFlag(int aUserID)
        {
            bool result = false;
            
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            // The query does not filter on DebtorStudentID, so when several rows share the
            // DebtorID only the first one returned is tested.
            sqlParams.SQLText = "SELECT PrimaryOnlyFlag FROM finance.Debtors WHERE DebtorID = " + aUserID.ToString();
            DataTable aTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);
            // If primary acount then ...
            if (aTable.Rows.Count > 0 && (Convert.ToInt32(aTable.Rows[0]["PrimaryOnlyFlag"]) == 1)) result = true;
            
            return result;
        }

        /// <summary>
        /// Fetches the balance for one debtor and debtor-student pair through the finance factory.
        /// </summary>
        public static DataTable GetDebtorBalance(int debtorID, int debtorStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spgDebtorBalance");
            sqlParams.AddParamItem("@DebtorID", debtorID);
            sqlParams.AddParamItem("@DebtorStudentID", debtorStudentID);
            // DateTime.Now is taken at call time, so the balance is computed as of the moment of
            // the request in the server's local time.
            sqlParams.AddParamItem("@ProcessDate", DateTime.Now);
            // @NoResultsInDataSetFlag is sent as false on every call from this method.
            sqlParams.AddParamItem("@NoResultsInDataSetFlag", false);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns the Bpay reference rows for one debtor and debtor-student pair.
        /// </summary>
        public static DataTable GetDebtorBpayReference(int debtorID, int debtorStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsDebtorBpayReference");
            sqlParams.AddParamItem("@DebtorID", debtorID);
            sqlParams.AddParamItem("@DebtorStudentID", debtorStudentID);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns voluntary contribution rows for the same debtor and debtor-student key used by
        /// the balance and Bpay lookups.
        /// </summary>
        public static DataTable GetDebtorVoluntaryContributions(int debtorID, int debtorStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsDebtorVoluntaryContributions");
            sqlParams.AddParamItem("@DebtorID", debtorID);
            sqlParams.AddParamItem("@DebtorStudentID", debtorStudentID);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns the debtor student or sub-ledger names linked to one community member id.
        /// </summary>
        public static DataTable GetDebtorStudentOrSubLedgerDataTable(int communityID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsCommPortDebtorNames");
            sqlParams.AddParamItem("@CommunityID", communityID);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Retrieves all sub-ledgers.
        /// </summary>
        /// <returns></returns>
        public static DataTable GetDebtorSubLedgers()
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsDebtorSubLedgers");

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Statement recipients depend on the community id as well as the debtor key.
        /// </summary>
        public static DataTable GetDebtorStatementRecipients(int debtorID, int debtorStudentID, int communityID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsDebtorStatementRecipientsCommPortal");
            sqlParams.AddParamItem("@DebtorID", debtorID);
            sqlParams.AddParamItem("@DebtorStudentID", debtorStudentID);
            sqlParams.AddParamItem("@CommunityID", communityID);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        /// <summary>
        /// Returns null when finance.FinanceConfig has no rows, so callers must check for null
        /// before using the dictionary.
        /// </summary>
        public static IDictionary<string, object> GetFinanceConfig()
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            sqlParams.SQLText = "SELECT * FROM finance.FinanceConfig";

            // Execute the query ...
            DataTable dataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);

            if (!dataTable.IGotRows())
            {
                return null;
            }

            // Only the first row is turned into a dictionary through IToDictionary; any further
            // rows are ignored.
            return dataTable.Rows[0].IToDictionary();
        }

        public static bool GetFinanceConfigDebtorSubLedgerActiveFlag()
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            // Selects a single column from the finance config table with a literal query instead
            // of a procedure.
            sqlParams.SQLText = "SELECT DebtorSubLedgerActiveFlag FROM finance.Financeconfig";

            // Execute the query ...
            DataTable dataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);

            // Defaults to inactive so an empty config table reads as false.
            bool isActive = false;

            if (dataTable.Rows.Count > 0)
            {
                // Only a stored value converting to 1 makes the flag active; 0 or any other number
                // gives false.
                isActive = (Convert.ToInt32(dataTable.Rows[0]["DebtorSubLedgerActiveFlag"]) == 1);
            }

            return isActive;
        }

        public static DataTable GetluDebtorSubLedgerDescriptionDataTable(int aDebtorStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            // Only active sub-ledger rows for this debtor student id are returned; an inactive or
            // unknown id gives an empty table.
            sqlParams.SQLText = "SELECT Description FROM finance.luDebtorSubLedger where DebtorStudentID = " + aDebtorStudentID.ToString()
                              + " AND ActiveFlag = 1";
            return RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);
        }

        /// <summary>
        /// Returns the stationery suffix for a debtor student from the output parameter after
        /// ExecuteSql has run.
        /// </summary>
        public static string GetDebtorStatementReportSuffix(int aDebtorStudentIDParam)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spgDebtorStatementReportSuffix");
            sqlParams.AddParamItem("@DebtorStudentID", aDebtorStudentIDParam);
            sqlParams.AddParamItem("@ReportStationarySuffix", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            return sqlParams.OutputParamValue("@ReportStationarySuffix").ToString();
        }

        /// <summary>
        /// Returns the control rows for one statement number.
        /// </summary>
        public static DataTable GetDebtorStatementControl(int statementNumber)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsDebtorStatementControl");
            sqlParams.AddParamItem("@StatementNumber", statementNumber);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static DataTable GetLastDebtorStatement(DebtorModel model)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsLastDebtorStatement");
            // Calls the same procedure as GetLastVisibleDebtorStatement but without @PortalFlag,
            // which is the only difference between the two.
            sqlParams.AddParamItem("@DebtorID", model.DebtorId);
            sqlParams.AddParamItem("@DebtorStudentID", model.DebtorStudentId);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static DataTable GetLastVisibleDebtorStatement(DebtorModel model)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spsLastDebtorStatement");
            sqlParams.AddParamItem("@DebtorID", model.DebtorId);
            sqlParams.AddParamItem("@DebtorStudentID", model.DebtorStudentId);
            // @PortalFlag true is the only addition, so this returns the last statement under the
            // portal flag rather than the plain last one.
            sqlParams.AddParamItem("@PortalFlag", true);

            // Execute and return the results ...
            return RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);
        }

        public static string GetDebtorOverrideInstallmentFrequency(int aDebtorId, int aDebtorStudentID)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance(string.Empty);
            // Reads the override for one debtor and debtor-student pair; both ids are placed in
            // the query text through IFormat.
            sqlParams.SQLText = "SELECT OverrideInstalmentFreq FROM finance.Debtors WHERE DebtorID = {0} AND DebtorStudentID = {1}".IFormat(aDebtorId, aDebtorStudentID);

            // Execute the query ...
            DataTable dataTable = RenvivikSqlServerConnect.GetSqlDataTableFromQuery(sqlParams);

            // An empty string is returned both when no row exists and when IToString falls back to
            // its "" default.
            if (dataTable.IGotRows())
            {
                return dataTable.Rows[0][0].IToString("");
            }

            return "";
        }

        /// <summary>
        /// Logs an outgoing gateway request and returns the new log sequence number, which is the
        /// value AddResponsePaymentGatewayLog takes as its key. The amount is carried in cents as a
        /// long.
        /// </summary>
        public static int AddRequestPaymentGatewayLog(int aDebtorID, string aPaymentGatewayProviderName, int aRequestVersion, string aRequestCommand, string aRequestMerchTxnRef, string aRequestVPCMerchant, string aRequestOrderInfo, long aRequestAmountCents, string aRequestSecureHash, string aRequestUrl, DateTime aRequestDateTime)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spiPaymentGatewayLog");
            sqlParams.AddParamItem("@DebtorID", aDebtorID);
            sqlParams.AddParamItem("@PaymentGatewayProviderName", aPaymentGatewayProviderName);
            sqlParams.AddParamItem("@RequestVersion", aRequestVersion);
            sqlParams.AddParamItem("@RequestCommand", aRequestCommand);
            sqlParams.AddParamItem("@RequestMerchTxnRef", aRequestMerchTxnRef);
            sqlParams.AddParamItem("@RequestVPCMerchant", aRequestVPCMerchant);
            sqlParams.AddParamItem("@RequestOrderInfo", aRequestOrderInfo);
            sqlParams.AddParamItem("@RequestAmountCents", aRequestAmountCents);
            sqlParams.AddParamItem("@RequestSecureHash", aRequestSecureHash);
            sqlParams.AddParamItem("@RequestUrl", aRequestUrl);
            sqlParams.AddParamItem("@RequestDateTime", aRequestDateTime);
            // The sequence number is an output parameter that the procedure fills during
            // ExecuteSql.
            sqlParams.AddParamItem("@PaymentGatewayLogSeq", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);

            // The direct (int) cast only succeeds when the output value is a boxed Int32.
            return (int)sqlParams.OutputParamValue("@PaymentGatewayLogSeq");
        }

        /// <summary>
        /// Updates the log row created by AddRequestPaymentGatewayLog, located by
        /// aPaymentGatewayLogSeq, with the gateway's response fields; nothing is returned.
        /// </summary>
        public static void AddResponsePaymentGatewayLog(int aPaymentGatewayLogSeq, string aResponseSecureHash, string aTxnResponseCode, int aResponseVersion, string aResponseCommand, string aResponseMerchTxnRef, string aResponseMerchant, string aResponseOrderInfo, long aResponseAmountCents, int aResponseTransactionNo, string aResponseMessage, string aAcqResponseCode, string aResponseReceiptNo, string aResponseBatchNo, string aResponseAuthorisedId, string aResponseCardType, string aResponseUrl, System.DateTime aResponseDateTime, bool aResponseSecureHashCalculatedFlag)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spuPaymentGatewayLog");
            sqlParams.AddParamItem("@PaymentGatewayLogSeq", aPaymentGatewayLogSeq);
            sqlParams.AddParamItem("@ResponseSecureHash", aResponseSecureHash);
            sqlParams.AddParamItem("@TxnResponseCode", aTxnResponseCode);
            sqlParams.AddParamItem("@ResponseVersion", aResponseVersion);
            sqlParams.AddParamItem("@ResponseCommand", aResponseCommand);
            sqlParams.AddParamItem("@ResponseMerchTxnRef", aResponseMerchTxnRef);
            sqlParams.AddParamItem("@ResponseMerchant", aResponseMerchant);
            sqlParams.AddParamItem("@ResponseOrderInfo", aResponseOrderInfo);
            sqlParams.AddParamItem("@ResponseAmountCents", aResponseAmountCents);
            sqlParams.AddParamItem("@ResponseTransactionNo", aResponseTransactionNo);
            sqlParams.AddParamItem("@ResponseMessage", aResponseMessage);
            sqlParams.AddParamItem("@AcqResponseCode", aAcqResponseCode);
            sqlParams.AddParamItem("@ResponseReceiptNo", aResponseReceiptNo);
            sqlParams.AddParamItem("@ResponseBatchNo", aResponseBatchNo);
            sqlParams.AddParamItem("@ResponseAuthorisedId", aResponseAuthorisedId);
            sqlParams.AddParamItem("@ResponseCardType", aResponseCardType);
            sqlParams.AddParamItem("@ResponseUrl", aResponseUrl);
            sqlParams.AddParamItem("@ResponseDateTime", aResponseDateTime);
            // Records whether the response secure hash was calculated, alongside the hash value
            // sent above.
            sqlParams.AddParamItem("@ResponseSecureHashCalculatedFlag", aResponseSecureHashCalculatedFlag);

            // Execute the query ...
            RenvivikSqlServerConnect.ExecuteSql(sqlParams);
        }

        /// <summary>
        /// Changes a debtor's instalment frequency and hands back the procedure's message through
        /// the out parameter.
        /// </summary>
        public static void UpdateDebtorInstalmentFreq(int aDebtorID, int aDebtorStudentID, string aDebtorInstalmentFreq, out string aMessage)
        {
            // Prepare the sql parameters ...
            RenvivikSqlParameters sqlParams = GetRenvivikSqlParametersFinance("finance.spuDebtorInstalmentFrequency");
            sqlParams.AddParamItem("@DebtorID", aDebtorID);
            sqlParams.AddParamItem("@DebtorStudentID", aDebtorStudentID);
            sqlParams.AddParamItem("@DebtorInstalmentFreq", aDebtorInstalmentFreq);
            sqlParams.AddParamItem("@Message", null, ParameterDirection.Output);

            // Execute the query ...
            RenvivikSqlServerConnect.GetSqlDataTable(sqlParams);

            // IToString("") supplies the message, with "" as its default argument, so the caller's
            // aMessage is assigned whatever comes back.
            aMessage = sqlParams.OutputParamValue("@Message").IToString("");
        }
    }
}
