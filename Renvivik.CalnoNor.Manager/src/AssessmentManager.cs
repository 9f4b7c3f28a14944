/*
 * Static helpers for the assessment and report pages, which fetch class descriptions, timetables,
 * results, comments and report extras through SynComPortDataAccessManager. Most queries take the
 * current file year and semester from SynComPortSessionManager.Model, so the same call can return
 * different data after the session's year or semester changes. Several results are wrapped in
 * CacheManager.CacheMethodResult with session scope, each keyed on every input that shapes the
 * query, including the logged-in user ID where it is sent. Some methods return extra values
 * through ref parameters. The class also builds HTML caption text, turning spaces into &nbsp; so
 * it stays on one line.
 */
using System;
using System.Data;
using Renvivik.Database;
using Renvivik.Model;
using Renvivik.Extensions;


namespace Renvivik.CalnoNor.Manager
{
    public class AssessmentManager
    {
        public static string GetClassDescByCode(int aFileYear, int aFileSemester, string aClassCode, bool aReplaceSpaceFlag)
        {
            var classDescription = SynComPortDataAccessManager.GetClassDescByCode(aFileYear, aFileSemester, aClassCode);

            // Spaces become non-breaking entities so the description stays on one line when
            // rendered as HTML, e.g. "Year 9 Maths" becomes "Year&nbsp;9&nbsp;Maths".
            if (aReplaceSpaceFlag)
                classDescription = classDescription.Replace(" ", "&nbsp;");

            return classDescription;
        }

        /// <summary>
        /// Same space handling as GetClassDescByCode, but the class is looked up by its sequence
        /// number instead of year, semester and code.
        /// </summary>
        public static string GetClassDesc(int aSubjectClassesSeq, bool aReplaceSpaceFlag)
        {
            var classDescription = SynComPortDataAccessManager.GetClassDesc(aSubjectClassesSeq);

            if (aReplaceSpaceFlag)
                classDescription = classDescription.Replace(" ", "&nbsp;");

            return classDescription;
        }

        /// <summary>
        /// Non-students get mode 0 without reading configuration; only students get the configured
        /// PTI access value.
        /// </summary>
        public static int GetPTIAccessMode()
        {
            // No PTI for staff
            if (CommunityManager.UserIsStudentFlag() == false)
                return 0;
            else
                return ConfigManager.GetStudentPTIAccess();
        }

        /// <summary>
        /// Year and semester come from the session, and the class argument is passed as an empty
        /// string. aDayNumber goes by ref straight to the data layer, so any value it sets reaches
        /// the caller.
        /// </summary>
        public static DataTable GetTimeTableDataTable(int aID, DateTime aDate, ref short aDayNumber)
        {
            return SynComPortDataAccessManager.GetTimetableDataTable(aID, SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester, "", aDate, ref aDayNumber);
        }

        /// <summary>
        /// The syllabus URL table is cached per session under a key made from the subject class
        /// sequence.
        /// </summary>
        public static DataTable GetSubjectClassesSyllabusURLDataTable(int subjectClassesSeq)
        {
            return CacheManager.CacheMethodResult(() =>
            {
                return SynComPortDataAccessManager.GetSubjectClassesSyllabusURLDataTable(subjectClassesSeq);
            }, CacheScope.Session, false, "Assessment", "GetSubjectClassesSyllabusURLDataTable", subjectClassesSeq.ToString());
        }

        /// <summary>
        /// The ref flag is reset to false first, so it only reports on the rows returned by this
        /// call. The cache key covers the student, current year and semester, campus, class code,
        /// since-last-login choice and user ID, so changing any one of them causes a fresh query.
        /// </summary>
        public static DataTable GetStudentAssessmentResultsTable(int aStudentID, string aClassCampus, string aClassCode, bool aShowSinceLastLoginFlag, ref bool aShowResultDatesColumnFlag)
        {
            aShowResultDatesColumnFlag = false;

            DataTable ret = CacheManager.CacheMethodResult(() =>
            {
                return SynComPortDataAccessManager.GetStudentAssessmentResultsTable(aStudentID, SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester, aClassCampus, aClassCode, aShowSinceLastLoginFlag, LoginManager.GetUserID());
            }, CacheScope.Session, false, "Assessment", "GetStudentAssessmentResultsTable", aStudentID.ToString(), SynComPortSessionManager.Model.CurrentFileYear.IToString(),
            SynComPortSessionManager.Model.CurrentFileSemester.IToString(), aClassCampus.IToString(), aClassCode.IToString(), aShowSinceLastLoginFlag.IToString(), LoginManager.GetUserID().IToString());

            // One row with PortalShowResultDatesColumnFlag equal to 1 is enough to turn on the
            // dates column, so the loop stops at the first match.
            foreach (var dr in ret.Rows)
            {
                if (Convert.ToInt32(((DataRow)dr)["PortalShowResultDatesColumnFlag"]) == 1)
                {
                    aShowResultDatesColumnFlag = true;
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Counts results since last login across every campus and class by passing null for both.
        /// The dates-column flag it gets back is ignored.
        /// </summary>
        public static int GetResultCountSinceLastLoginCount(int aStudentID)
        {
            bool flag = false;
            return GetStudentAssessmentResultsTable(aStudentID, null, null, true, ref flag).Rows.Count;
        }

        public static DataTable GetStudentAssessmentClassesTable(int aStudentID)
        {
            return SynComPortDataAccessManager.GetStudentAssessmentClassesTable(aStudentID, SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester);
        }

        public static DataTable GetStudentAssessmentMarkbookTable(int aStudentID)
        {
            return SynComPortDataAccessManager.GetStudentAssessmentMarkbookTable(aStudentID);
        }

        public static DataTable GetSubjectClassesDataTable(int aSubjectClassesSeq)
        {
            return SynComPortDataAccessManager.GetSubjectClassesDataTable(aSubjectClassesSeq);
        }

        /// <summary>
        /// If the cached table has rows, the first row fills both ref strings; with no rows they
        /// keep whatever the caller passed in. The method returns true in both cases.
        /// </summary>
        public static bool GetSAROverallCommentAndModifiedDate(int communityID, int subjectClassesSeq, bool showSinceLastLoginFlag, ref string aOverallComment, ref string aModifiedDateStr)
        {
            DataTable dt = CacheManager.CacheMethodResult(() =>
            {
                return SynComPortDataAccessManager.GetSAROverallCommentDataTable(communityID, subjectClassesSeq, LoginManager.GetUserID(), showSinceLastLoginFlag);
            }, CacheScope.Session, false, "AssesmentManger", "GetSAROverallCommentAndModifiedDate", communityID.ToString(), subjectClassesSeq.ToString(), showSinceLastLoginFlag.ToString(), LoginManager.GetUserID().ToString());

            if (dt.Rows.Count > 0)
            {
                aOverallComment = dt.Rows[0]["OverallComment"].ToString();
                aModifiedDateStr = dt.Rows[0]["ModifiedCommentDateString"].ToString();
            }

            return true;
        }

        public static DataTable GetStudentAssessmentClassStaffTable(string aClassCampus, string aClassCode, string aFileType)
        {
            return SynComPortDataAccessManager.GetStudentAssessmentClassStaffTable(SynComPortSessionManager.Model.CurrentFileYear, SynComPortSessionManager.Model.CurrentFileSemester, aClassCampus, aClassCode, aFileType);
        }

        /// <summary>
        /// Records the print against the currently logged-in user, the student and the subject
        /// class.
        /// </summary>
        public static void OnReportBeingPrinted(int aStudentID, int aSubjectClassesSeq)
        {
            SynComPortDataAccessManager.SetStudentClassesPrintedDate(SynComPortSessionManager.Model.CurrentLoggedInUserID, aStudentID, aSubjectClassesSeq);
        }

        public static bool GetShowAssessmentAreasResultDatesColumnFlag(int aStudentID)
        {
            return SynComPortDataAccessManager.GetShowAssessmentAreasResultDatesColumnFlag(aStudentID);
        }

        /// <summary>
        /// DataTable.Copy returns a new table with the same schema and rows, so callers can change
        /// the result without changing the session-cached table.
        /// </summary>
        public static DataTable GetluYearLevelStudentReportsExtraDataTable(int StudentID, bool PostReportsFlag)
        {
            var aCopy = CacheManager
                .CacheMethodResult(() =>
                {
                    return SynComPortDataAccessManager.GetluYearLevelStudentReportsExtraDataTable(StudentID, PostReportsFlag);
                }, CacheScope.Session, false, "AssesmentManger", "GetluYearLevelStudentReportsExtraDataTable", StudentID.ToString(), PostReportsFlag.ToString()).Copy();

            return aCopy;
        }

        /// <summary>
        /// A dcParam of "1" takes priority and gives the most-recent caption, e.g. a counter of 5
        /// gives "&amp;nbsp;(5&amp;nbsp;most&amp;nbsp;recent)". Otherwise the three checks run in
        /// order, each overwriting ret when it matches. With dcParam not "1" and snParam null, a
        /// non-null dcParam leaves ret empty. snParam must parse as an integer community ID, or
        /// Convert.ToInt32 throws.
        /// </summary>
        public static string GetResComCaption(string dcParam, string snParam, string cnParam, int FileYear, int FileSemester)
        {
            string ret = "";
            if (dcParam == "1")
                ret = "&nbsp;(" + ConfigManager.GetRecentCounter().ToString() + "&nbsp;most&nbsp;recent)";
            else
            {
                // The & operator evaluates both null comparisons with no short-circuit, which is
                // harmless here. When both are null, any cnParam is ignored.
                if (snParam == null & dcParam == null) ret = "&nbsp;(all&nbsp;children,&nbsp;all&nbsp;classes)";
                // Example: snParam "42" and cnParam "9MA" give the community name for ID 42 and
                // that class's description, joined by ",&nbsp;" inside brackets.
                if (snParam != null & cnParam != null) ret = "&nbsp;(" + CommunityManager.GetCommunityName(Convert.ToInt32(snParam), true) + ",&nbsp;" + GetClassDescByCode(FileYear, FileSemester, cnParam, true) + ")";
                if (snParam != null & cnParam == null) ret = "&nbsp;(" + CommunityManager.GetCommunityName(Convert.ToInt32(snParam), true) + ",&nbsp;all classes)";
            }
            return ret;
        }

        public static DataTable GetStudentAssessmentCommentPortalEntries(int studentID, int fileYear, int fileSemester)
        {
            return SynComPortDataAccessManager.GetStudentAssessmentCommentPortalEntries(studentID, fileYear, fileSemester);
        }

        public static void UpdateStudentAssessmentCommentPortalEntries(int studentAssessmentResultsSeq, string studentComment)
        {
            SynComPortDataAccessManager.UpdateStudentAssessmentCommemntPortalEntry(studentAssessmentResultsSeq, studentComment);
        }
    }
}
