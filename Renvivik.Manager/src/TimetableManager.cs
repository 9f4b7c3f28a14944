/*
 * Builds timetable DataTables for the attendance and timetable screens. Most public methods
 * forward to DataAccessManager or ObjectManager. Four of the getters then run
 * AddTimeTableStylingToDataTable, which adds string columns, picks one legend code per row from
 * the row's flags, and builds HTML anchors or onclick handlers that lead to attendance marking,
 * staff schedules, class pages and pastoral care. A grid row event later reads the same legend
 * code to colour each row, so the constants here are the shared vocabulary between the two steps.
 * Pre-verify messages and unmarked-attendance tables are cached through CacheManager.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml;

using Renvivik.Common;
using Renvivik.Common.Classes;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Utilities;

namespace Renvivik.Manager
{
    public class TimeTableManager
    {
        /// <summary>
        /// Legend codes written into the TimeTableLegendCode column by the styling pass and matched
        /// again in the row-prepared event. Changing a value here changes both sides together, but
        /// any stored or client-side copy of these strings would no longer match.
        /// </summary>
        public const string NORMAL_CLASS = "Normal";
        public const string RECESS_OR_ATT_ENTRY_DISABLED_CLASS = "RecessOrAttendanceEntryDisabled";
        public const string NO_STUDENTS_CLASS = "NoStudents";
        public const string SUBSTITUTED_TO_ANOTHER_TEACHER_CLASS = "SubstituedToAnotherTeacher";
        public const string SUBSTITUTING_CLASS = "Substituting";
        public const string STAFFSCHEDULE_CLASS = "StaffSchedule";
        public const string ATT_SUBMITTED_CLASS = "AttendanceSubmitted";
        public const string MEDICAL_INCIDENT_CLASS = "MedicalIncident";
        public const string ABSENCE_EVENT_OVERLAY = "AbsenceEvent";
        public const string MULTI_PERIOD_CLASS = "MultiPeriod";

        //Methods
        public static DataTable GetTimeTableDataTable(int aID)
        {
            return DataAccessManager.GetTimeTableDataTable(aID);
        }

        /// <summary>
        /// The nullable dates and the log callback are passed through unchanged. This overload adds
        /// no styling columns, so callers get the raw data-access shape.
        /// </summary>
        public static DataTable GetTimeTableDataTable(int aID, DateTime? aStartDate, DateTime? aEndDate, Action<string> aLog)
        {
            return DataAccessManager.GetTimeTableDataTable(aID, aStartDate, aEndDate, aLog);
        }

        /// <summary>
        /// Passed in by the page callers. The substitute overload below supplies Unknown when no
        /// parent page is known.
        /// </summary>
        public enum StaffTimetableParentPage
        {
            Unknown,
            StaffPortal
        }

        /// <summary>
        /// Returns the styled timetable for one ID and date. aCurrentDay and aStartDate are filled
        /// by the data layer and are reused for styling.
        /// </summary>
        public static DataTable GetTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID, DateTime aDate, string aTimetableGroup, out int aCurrentDay, out DateTime aStartDate, bool aCheckAttendancesExistsFlag, TimetablePageEnum aTimetablePage, StaffTimetableParentPage aStaffTimetableParentPage, bool aOnlyClassesWithoutAttendanceRecordsFlag, int aOnlyClassesWithoutAttendanceRecordsUpToPeriod)
        {
            // Attendance entry is only enabled for the Daily and Weekly pages. Any other page
            // value makes the data layer treat every row as not enterable.
            var attendanceEntryEnabledFlag = (aTimetablePage == TimetablePageEnum.Daily || aTimetablePage == TimetablePageEnum.Weekly);

            // The time part of aDate is dropped, so any moment of a day selects the same
            // timetable.
            var timetableDataTable = DataAccessManager.GetTimeTableDataTable(aFileType,
                            aFileYear, aFileSemester,
                             aID,
                            aDate.Date,
                            aTimetableGroup,
                            out aCurrentDay,
                            out aStartDate,
                            aCheckAttendancesExistsFlag,
                            attendanceEntryEnabledFlag,
                            null, aOnlyClassesWithoutAttendanceRecordsFlag, aOnlyClassesWithoutAttendanceRecordsUpToPeriod,
                            null);

            // Must run after the data call, because it needs aCurrentDay from the out parameter to
            // build each row's link query string.
            AddTimeTableStylingToDataTable(timetableDataTable, aTimetablePage, aCurrentDay, aFileYear, aFileSemester);

            return timetableDataTable;
        }



        /// <summary>
        /// Caches the unmarked-attendance timetable in session scope, keyed by staff ID. Passing
        /// ignoreCache forces a fresh load and overwrites the cached copy. Otherwise a cached table
        /// is returned as is, even if attendance has since been marked.
        /// </summary>
        public static DataTable GetUnMarkedAttendanceTimeTable(int staffID, bool ignoreCache = false)
        {

            var cacheKey = CacheManager.GenerateSessionKey("TimeTableManager", "GetUnMarkedAttendanceTimeTable",
                                                            staffID.ToString());
            var unmarkedTimetable = CacheManager.Get<DataTable>(cacheKey, true);
            // A null from the cache, meaning a miss, also triggers a load. The loaded table is
            // stored even when it has no rows.
            if (ignoreCache || unmarkedTimetable == null)
            {
                unmarkedTimetable = DataAccessManager.GetTimeTableDataTableWithUnmarkedAttendances(staffID);
                CacheManager.Add(cacheKey, unmarkedTimetable, CacheScope.Session);
            }

            return unmarkedTimetable;
        }

        /// <summary>
        /// aMessage and aCurrentDay come back from the data layer. Styling then uses that current
        /// day, with the same year and semester, to build the links.
        /// </summary>
        public static DataTable GetStaffTimeTableDataTable(string aFileType,
            int aFileYear, int aFileSemester, int? aID, DateTime? aDate,
            TimetablePageEnum aTimetablePage, string aTimetableGroup,
            out string aMessage, out int aCurrentDay)
        {
            var staffTimetableDataTable =
                DataAccessManager.GetStaffTimeTableDataTable(aFileType,
                                aFileYear, aFileSemester,
                                aID,
                                aDate,
                                aTimetableGroup,
                                out aMessage,
                                out aCurrentDay);

            AddTimeTableStylingToDataTable(staffTimetableDataTable, aTimetablePage, aCurrentDay, aFileYear, aFileSemester);

            return staffTimetableDataTable;
        }

        /// <summary>
        /// Loads the substitute timetable for the aDate..tDate range. When sSubstitutesRequiredOnly
        /// is set, it keeps only the rows that fall inside the window of substitutions requested
        /// for the staff member.
        /// </summary>
        public static DataTable GetSubstitutesTimeTableDataTable(string aFileType, int aFileYear, int aFileSemester, int aID, DateTime aDate, DateTime tDate, string aTimetableGroup, out int aCurrentDay, out DateTime aStartDate, bool aCheckAttendancesExistsFlag, TimetablePageEnum aTimetablePage, StaffTimetableParentPage aStaffTimetableParentPage, bool aOnlyClassesWithoutAttendanceRecordsFlag, int aOnlyClassesWithoutAttendanceRecordsUpToPeriod, bool sSubstitutesRequiredOnly)
        {
            // Same rule as the general overload: attendance entry is only enabled for the Daily
            // and Weekly pages.
            var attendanceEntryEnabledFlag = (aTimetablePage == TimetablePageEnum.Daily || aTimetablePage == TimetablePageEnum.Weekly);

            var timetableDataTable = DataAccessManager.GetSubstitutesTimeTableDataTable(aFileType,
                            aFileYear, aFileSemester,
                             aID,
                            aDate.Date, tDate.Date,
                            aTimetableGroup,
                            out aCurrentDay,
                            out aStartDate,
                            aCheckAttendancesExistsFlag,
                            attendanceEntryEnabledFlag,
                            null, aOnlyClassesWithoutAttendanceRecordsFlag, aOnlyClassesWithoutAttendanceRecordsUpToPeriod,
                            false);

            // Filtering path. It returns early, so the unfiltered styling call below is skipped.
            if (sSubstitutesRequiredOnly)
            {
                //Get Times
                var pStaffID = aID;
                var pFromDate = aDate.Date;
                var pToDate = tDate.Date;
                // One day is added here and one second is taken off in the call below, so the
                // range ends at the last second of tDate. For example, tDate 10 March becomes 10
                // March 23:59:59.
                pToDate = pToDate.AddDays(1);

                var substitutionsToFill = SubstitutionManager.GetStaffSubstitutesRequested(pStaffID, pFromDate, pToDate.AddSeconds(-1));

                // Clone copies only the columns, not the rows. If no substitutions are requested,
                // the empty table is returned without the styling columns being added.
                var finalTable = timetableDataTable.Clone();

                if (substitutionsToFill.IGotRows())
                {
                    // A single window is formed from the earliest FromDate and the latest ToDate
                    // across all requests. Rows that fall between two separate requests are
                    // therefore kept as well.
                    var minDate = (DateTime)substitutionsToFill.Compute("Min(FromDate)", "");
                    var maxDate = (DateTime)substitutionsToFill.Compute("Max(ToDate)", "");
                    // The lower bound is inclusive and the upper bound is exclusive. A class
                    // starting exactly at the maximum ToDate is left out.
                    var substitutionsToFillRows = timetableDataTable.Select("TimetableDateTimeFrom >= '" + minDate + "' AND TimetableDateTimeFrom < '" + maxDate + "'");

                    if (substitutionsToFillRows.Length > 0)
                    {
                        foreach (DataRow dataRow in substitutionsToFillRows)
                        {
                            // ImportRow copies each row into the cloned table, keeping the source
                            // table unchanged.
                            finalTable.ImportRow(dataRow);
                        }
                    }
                    
                    // Styling is applied only to the filtered copy, so the full table never
                    // receives the added columns on this path.
                    AddTimeTableStylingToDataTable(finalTable, aTimetablePage, aCurrentDay, aFileYear, aFileSemester);
                }
                return finalTable;
            }

            AddTimeTableStylingToDataTable(timetableDataTable, aTimetablePage, aCurrentDay, aFileYear, aFileSemester);

            return timetableDataTable;
        }

        /// <summary>
        /// Unstyled variant. The current day and start date from the data layer are discarded, and
        /// every include or filter flag is passed straight through.
        /// </summary>
        public static DataTable GetTimeTable(string aFileType, int aFileYear, int aFileSemester, int aID, DateTime aDate, string aTimetableGroup, bool aCheckAttendancesExistsFlag, bool aStaffTTFlag, bool aIncludeMedicalIncidentsFlag, bool aOnlyClassesWithoutAttendanceRecordsFlag, int aOnlyClassesWithoutAttendanceRecordsUpToPeriod, bool aIncludeRecessFlag)
        {
            var dt = DataAccessManager.GetTimeTableDataTable(aFileType,
                            aFileYear, aFileSemester,
                            aID,
                            aDate.Date,
                            aTimetableGroup,
                            out int currentDay,
                            out DateTime startDate,
                            aCheckAttendancesExistsFlag, aStaffTTFlag, aIncludeMedicalIncidentsFlag, aOnlyClassesWithoutAttendanceRecordsFlag, aOnlyClassesWithoutAttendanceRecordsUpToPeriod,
                            aIncludeRecessFlag);

            return dt;
        }

        /// <summary>
        /// Adds eight untyped, string-valued columns and fills them for every row. Calling it twice
        /// on the same table would fail, because DataTable rejects duplicate column names. Rows are
        /// expected to carry the flag and key columns read below; the Daily/Weekly and General
        /// branches read further columns.
        /// </summary>
        private static void AddTimeTableStylingToDataTable(DataTable aTimetableDataTable, TimetablePageEnum aTimetablePageEnum, int aCurrentDay, int fileYear, int fileSemester)
        {
            aTimetableDataTable.Columns.Add("TimeTableLegendCode");
            aTimetableDataTable.Columns.Add("HyperlinkTime");
            aTimetableDataTable.Columns.Add("HyperlinkPeriodDescription");
            aTimetableDataTable.Columns.Add("HyperlinkRoom");
            aTimetableDataTable.Columns.Add("HyperlinkCampusClass");
            aTimetableDataTable.Columns.Add("HyperlinkClassDescription");
            aTimetableDataTable.Columns.Add("HyperlinkSchoolStaffCode");
            aTimetableDataTable.Columns.Add("HyperlinkPastoralCare");
            var hasLink = false;
            var link = "";
            var linkEnd = "";
            var TimeTableLegendCode = string.Empty;

            // link, linkEnd and hasLink are reset for each row, so one row's anchor never leaks
            // into the next.
            foreach (DataRow dataRow in aTimetableDataTable.Rows)
            {
                link = string.Empty;
                linkEnd = string.Empty;
                hasLink = false;

                // Legend assignments below run in a fixed order, and later ones overwrite earlier
                // ones. For a Daily row that has SubstituteFlag set and an AttendanceMasterSeq,
                // the result is AttendanceSubmitted; SeqLinkedTo above zero overrides even that
                // with MultiPeriod.
                if (dataRow["PeriodNumberSeq"] != System.DBNull.Value)
                {
                    // A period sequence above 1, or AttendanceEntryEnabledFlag equal to 0, marks
                    // the row as recess or entry-disabled.
                    if (System.Convert.ToInt32(dataRow["PeriodNumberSeq"]) > 1 || System.Convert.ToInt32(dataRow["AttendanceEntryEnabledFlag"]) == 0)
                    {
                        dataRow["TimeTableLegendCode"] = RECESS_OR_ATT_ENTRY_DISABLED_CLASS;
                    }
                }

                if (System.Convert.ToBoolean(dataRow["StaffScheduleFlag"]))
                {
                    dataRow["TimeTableLegendCode"] = STAFFSCHEDULE_CLASS;

                    // The staff-schedule anchor is only opened when entry is enabled. No closing
                    // tag is set here; on Daily and Weekly pages it is replaced if the row also
                    // qualifies for an attendance link.
                    if (System.Convert.ToInt32(dataRow["AttendanceEntryEnabledFlag"]) == 1)
                    {
                        link = string.Format("<a class=attstaffschedule href='~/attStSchedule.aspx?ssseq={0}'>", dataRow["StaffScheduleSeq"].ToString());
                    }
                }

                if (System.Convert.ToBoolean(dataRow["MedicalIncidentFlag"]))
                {
                    dataRow["TimeTableLegendCode"] = MEDICAL_INCIDENT_CLASS;
                }

                if (System.Convert.ToBoolean(dataRow["AbsenceEventOverlayFlag"]))
                {
                    dataRow["TimeTableLegendCode"] = ABSENCE_EVENT_OVERLAY;
                }

                // Null keys default to 0, and a null date defaults to today. This keeps the query
                // string well formed for rows without a class, such as recess.
                var subjectClassesSeq = 0;
                if (dataRow["SubjectClassesSeq"] != DBNull.Value) subjectClassesSeq = System.Convert.ToInt32(dataRow["SubjectClassesSeq"]);

                var period = 0;
                if (dataRow["Period"] != DBNull.Value) period = System.Convert.ToInt32(dataRow["Period"]);

                var staffID = 0;
                if (dataRow["StaffID"] != DBNull.Value) staffID = System.Convert.ToInt32(dataRow["StaffID"]);

                var attendanceDate = DateTime.Today;
                if (dataRow["TimetableDate"] != DBNull.Value) attendanceDate = System.Convert.ToDateTime(dataRow["TimetableDate"]);

                var attendanceMasterSeq = 0;
                if (dataRow["AttendanceMasterSeq"] != DBNull.Value) attendanceMasterSeq = System.Convert.ToInt32(dataRow["AttendanceMasterSeq"]);

                var timetableGroup = string.Empty;
                if (dataRow["TimetableGroup"] != DBNull.Value) timetableGroup = dataRow["TimetableGroup"].ToString();

                // Shared query string for the attendance and pastoral-care links. The date and the
                // timetable group are URL-encoded because they can contain spaces, slashes or
                // ampersands; the numeric values need no encoding.
                var paramString = string.Format("cd={0}&subjectClassesSeq={1}&period={2}&staffID={3}&attendanceDate={4}&attendanceMasterSeq={5}&TimetableGroup={6}", aCurrentDay, subjectClassesSeq, period, staffID, System.Web.HttpUtility.UrlEncode(attendanceDate.ToString()), attendanceMasterSeq, System.Web.HttpUtility.UrlEncode(timetableGroup));

                if (aTimetablePageEnum == TimetablePageEnum.Daily || aTimetablePageEnum == TimetablePageEnum.Weekly)
                {
                    // On Daily and Weekly pages a row left without a legend becomes Normal. On the
                    // General page it stays unset unless an earlier flag set it.
                    if (dataRow["TimeTableLegendCode"] == System.DBNull.Value || dataRow["TimeTableLegendCode"].ToString() == string.Empty)
                    {
                        dataRow["TimeTableLegendCode"] = NORMAL_CLASS;
                    }

                    var cancelledFlag = dataRow["ClassCancelledFlag"].IToBool();
                    // A row is linkable only if it has a period and a campus class, attendance
                    // entry is enabled, and the class is not cancelled.
                    if (dataRow["Period"].ToString() != "" && dataRow["CampusClass"].ToString() != "" && System.Convert.ToInt32(dataRow["AttendanceEntryEnabledFlag"]) == 1 && !cancelledFlag) hasLink = true;

                    // A class row with no students loses its link and is marked NoStudents, even
                    // if the checks above allowed one.
                    if (dataRow["SubjectClassesSeq"] != DBNull.Value && !System.Convert.ToBoolean(dataRow["StudentsExistFlag"]))
                    {
                        hasLink = false;
                        dataRow["TimeTableLegendCode"] = NO_STUDENTS_CLASS;
                    }

                    // CSS class for the anchor. It starts as attnormal when linkable and is then
                    // overwritten by the substitute, substituted and submitted checks, in that
                    // order.
                    string aStyleCssClass = string.Empty;
                    if (hasLink)
                    {
                        aStyleCssClass = "attnormal";
                    }

                    //Other Timetabling or Attendance Related Legends
                    if (System.Convert.ToBoolean(dataRow["SubstituteFlag"]))
                    {
                        aStyleCssClass = "attsubstitute";
                        dataRow["TimeTableLegendCode"] = SUBSTITUTING_CLASS;
                    }

                    if (System.Convert.ToBoolean(dataRow["SubstitutedFlag"]))
                    {
                        aStyleCssClass = "attsubstituted";
                        dataRow["TimeTableLegendCode"] = SUBSTITUTED_TO_ANOTHER_TEACHER_CLASS;
                    }

                    // A non-empty AttendanceMasterSeq means attendance was already submitted,
                    // which takes precedence over both substitute legends.
                    if (dataRow["AttendanceMasterSeq"].ToString() != "")
                    {
                        aStyleCssClass = "attsubmitted";
                        dataRow["TimeTableLegendCode"] = ATT_SUBMITTED_CLASS;
                    }

                    // The hard cast expects SeqLinkedTo to hold an int whenever it is not null.
                    if (dataRow["SeqLinkedTo"] != DBNull.Value && (int)(dataRow["SeqLinkedTo"]) > 0)
                    {
                        dataRow["TimeTableLegendCode"] = MULTI_PERIOD_CLASS;
                    }

                    if (hasLink)
                    {
                        // Only the opening of the tag is built here. The href or onclick part is
                        // chosen below and appended before the closing bracket.
                        link = string.Format("<a class='{0}'", aStyleCssClass);
                        var url = string.Format("attmmam.aspx?{0}", paramString);
                        string hrefFunction = string.Empty;
                        int linkedToSeq = dataRow["SeqLinkedTo"] != DBNull.Value ? (int)dataRow["SeqLinkedTo"] : 0;
                        string multiPeriodAttendanceMode = string.Empty;
                        bool markRollAsMultiPeriodFlag = dataRow["MarkRollAsMultiPeriodFlag"] != DBNull.Value && (bool)dataRow["MarkRollAsMultiPeriodFlag"];
                        bool isPrimaryMarkedFlag = dataRow["IsPrimaryMarkedFlag"] != DBNull.Value && (bool)dataRow["IsPrimaryMarkedFlag"];
                        var dateMessageFromPreVerify = string.Empty;

                        // The pre-verify check only runs when no attendance master record exists
                        // yet, that is when attendance would be newly entered. For submitted rows
                        // the message stays empty.
                        if (attendanceMasterSeq == 0)
                        {
                            //Check if it is pastg a certain time based on the setting
                            var fileLevel = dataRow["FileType"] == DBNull.Value ? string.Empty : dataRow["FileType"].ToString();
                            var campus = dataRow["ClassCampus"] == DBNull.Value ? string.Empty : dataRow["ClassCampus"].ToString();
                            var classCode = dataRow["ClassCode"] == DBNull.Value ? string.Empty : dataRow["ClassCode"].ToString();

                            // Line breaks are swapped for a placeholder before JavaScript
                            // encoding, so the client script can restore them after the string
                            // passes through the onclick attribute.
                            dateMessageFromPreVerify = GetAttendanceEntryPreVerify(attendanceMasterSeq, timetableGroup,
                                subjectClassesSeq, fileLevel, fileYear, fileSemester,
                                campus, classCode, attendanceDate, period, staffID)
                                .Replace("\r\n", "{{LINEBREAK}}");

                            var fileSemesterDesc = ConfigManager.GetFileSemesterDesc();
                            // The lower-case and capitalised forms are replaced separately, so the
                            // configured semester description keeps the casing of each original
                            // occurrence.
                            dateMessageFromPreVerify = dateMessageFromPreVerify.Replace("semester", fileSemesterDesc.ToLower()).Replace("Semester", fileSemesterDesc);
                            // After this step the message is safe to place inside a single-quoted
                            // JavaScript literal. That is why it is inserted below without being
                            // encoded again.
                            dateMessageFromPreVerify = System.Web.HttpUtility.JavaScriptStringEncode(dateMessageFromPreVerify);

                        }
                        
                        //Check if there is a link
                        if (linkedToSeq > 0)
                        {
                            multiPeriodAttendanceMode = (string)dataRow["MultiPeriodAttendanceMode"];
                        }

                        // In Prompt or Always mode, clicking calls OnMultiPeriodSelected with the
                        // URL, a prompt flag, the row's temporary sequence, the linked sequence,
                        // the master sequence, the two marking flags and the pre-verify message.
                        // The whole call is HTML-attribute-encoded because it sits inside onclick.
                        if (multiPeriodAttendanceMode == "Prompt" || multiPeriodAttendanceMode == "Always")
                        {
                            //Two at once
                            var multiPeriodDescription = dataRow["MultiPeriodDescription"] == DBNull.Value ? string.Empty : dataRow["MultiPeriodDescription"].ToString();
                            // The description is appended to the attendance URL so the marking
                            // page receives it along with the shared parameters.
                            url = string.Format("{0}&multiPeriodDescription={1}", url, System.Web.HttpUtility.UrlEncode(multiPeriodDescription));
                            hrefFunction = string.Format("onclick=\"{0}\"", System.Web.HttpUtility.HtmlAttributeEncode(string.Format("return OnMultiPeriodSelected('{0}', {1}, {2}, {3}, {4}, {5}, {6}, '{7}');",
                                System.Web.HttpUtility.JavaScriptStringEncode(url),
                                (multiPeriodAttendanceMode == "Prompt").ToString().ToLower(),
                                (int)dataRow["TimeTableTmpSeq"],
                                dataRow["SeqLinkedTo"] != DBNull.Value ? (int)dataRow["SeqLinkedTo"] : 0,
                                dataRow["AttendanceMasterSeq"] == DBNull.Value ? 0 : (int)dataRow["AttendanceMasterSeq"],
                                (markRollAsMultiPeriodFlag).ToString().ToLower(),
                                (isPrimaryMarkedFlag).ToString().ToLower(),
                                dateMessageFromPreVerify)));
                        }
                        else if(!string.IsNullOrEmpty(dateMessageFromPreVerify))
                        {
                            //warning to show alert that it is pastg a time
                            hrefFunction = string.Format("onclick=\"{0}\"", System.Web.HttpUtility.HtmlAttributeEncode(string.Format("return ConfirmDateOutOfRangeMessage('{0}', '{1}');", System.Web.HttpUtility.JavaScriptStringEncode(url), dateMessageFromPreVerify)));
                        }
                        else
                        {
                            // With no mode and no message, a plain app-relative href is used and
                            // no script runs.
                            hrefFunction = string.Format("href='~/{0}'", url);
                        }

                        link = string.Format("{0} {1}>", link, hrefFunction);
                        
                        // The closing tag is only set when an anchor was opened on this path. That
                        // keeps every Hyperlink column balanced for linkable rows.
                        linkEnd = "</a>";
                    }

                    TimeTableLegendCode = dataRow["TimeTableLegendCode"].IToString(NORMAL_CLASS);
                    // The pastoral-care icon is only added for rows with a class, and not for
                    // NoStudents or recess/disabled legends. It reuses the same query string as
                    // the attendance link.
                    if (subjectClassesSeq > 0 && IsSelectableClass(TimeTableLegendCode))
                    {
                        var pastoralCareLink = StringX.IFormat("<a href='PastoralCare.aspx?{1}' ><img src='{2}' alt='Pastoral Care'/></a>", aStyleCssClass, paramString, "images/16x16pastoralcare.gif");
                        dataRow["HyperlinkPastoralCare"] = pastoralCareLink;
                    }
                }

                // On the General page every row that has a class links to its class page in the
                // top frame, whatever its legend. Pastoral care follows the same selectability
                // rule as on the Daily and Weekly pages.
                if (aTimetablePageEnum == TimetablePageEnum.General)
                {
                    if (!string.IsNullOrEmpty(dataRow["FileYear"].ToString())) { var fileYear2 = System.Convert.ToInt32(dataRow["FileYear"]); }
                    if (!string.IsNullOrEmpty(dataRow["FileSemester"].ToString())) { var fileSemester2 = System.Convert.ToInt32(dataRow["FileSemester"]); }
                    if (subjectClassesSeq > 0)
                    {
                        link = "<a class='attstaffschedule' href='~/class.aspx?id=" + subjectClassesSeq.ToString()
                            + "' target='_top'>";
                        linkEnd = "</a>";

                        TimeTableLegendCode = dataRow["TimeTableLegendCode"].IToString(NORMAL_CLASS);
                        if (IsSelectableClass(TimeTableLegendCode))
                        {
                            var pastoralCareLink = StringX.IFormat("<a href='PastoralCare.aspx?{0}'><img src='{1}' alt='Pastoral Care'/></a>", paramString, "images/16x16pastoralcare.gif");
                            dataRow["HyperlinkPastoralCare"] = pastoralCareLink;
                        }
                    }
                }

                // Every row gets all six display columns. The cell text is HTML-encoded, and the
                // anchor built above, if any, wraps it, so rows without a link show plain encoded
                // text.
                dataRow["HyperlinkTime"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["Time"].ToString()) + linkEnd;
                dataRow["HyperlinkPeriodDescription"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["PeriodDescription"].ToString()) + linkEnd;
                dataRow["HyperlinkRoom"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["Room"].ToString()) + linkEnd;
                dataRow["HyperlinkCampusClass"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["CampusClass"].ToString()) + linkEnd;
                dataRow["HyperlinkClassDescription"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["ClassDescription"].ToString()) + linkEnd;
                dataRow["HyperlinkSchoolStaffCode"] = link + System.Web.HttpUtility.HtmlEncode(dataRow["SchoolStaffCode"].ToString()) + linkEnd;
            }
        }

        /// <summary>
        /// Returns the data layer's pre-verify message for one attendance slot. The cache key is
        /// built from every argument, so any change in class, date, period or staff ID makes a
        /// separate entry.
        /// </summary>
        public static string GetAttendanceEntryPreVerify(int attendanceMasterSeq,
                    string timetableGroup, int subjectClassesSeq,
                    string fileType, int fileYear, int fileSemester,
                    string classCampus, string classCode,
                    DateTime attendanceDate, int attendancePeriod, int staffID)
        {
            var cacheKey = CacheManager.GenerateApplicationKey("TimeTableManager", "GetAttendanceEntryPreVerify",
                attendanceMasterSeq.ToString(),
                                                    timetableGroup, subjectClassesSeq.ToString(),
                                                    fileType, fileYear.ToString(), fileSemester.ToString(),
                                                    classCampus, classCode,
                                                    attendanceDate.ToString(), attendancePeriod.ToString(), staffID.ToString());

            // Only a null result counts as a miss, so an empty message is cached and returned like
            // any other value.
            var preverifyMessage = (string)CacheManager.Get(cacheKey, true);
            if (preverifyMessage == null)
            {
                preverifyMessage = DataAccessManager.GetAttendanceEntryPreVerify(attendanceMasterSeq,
                                        timetableGroup, subjectClassesSeq,
                                        fileType, fileYear, fileSemester,
                                        classCampus, classCode,
                                        attendanceDate, attendancePeriod, staffID);

                CacheManager.Add(cacheKey, preverifyMessage, CacheScope.Session);
            }

            return preverifyMessage;
        }

        /// <summary>
        /// DevExpress grid handler that styles data rows only; header, footer and group rows are
        /// skipped. Colours follow the legend code written by the styling pass. Normal, MultiPeriod
        /// and unknown codes fall to the default black.
        /// </summary>
        public static void OnTimetableQUATAVIOGridView_HtmlRowPreparedEvent(object sender, DevExpress.Web.ASPxGridViewTableRowEventArgs e)
        {
            if (e.RowType != DevExpress.Web.GridViewRowType.Data)
                return;

            string TimeTableLegendCode = e.GetValue("TimeTableLegendCode") == null ? "" : e.GetValue("TimeTableLegendCode").ToString();
            // The flag is converted through its string form, so it must read as "True" or "False".
            // A missing value counts as not current.
            bool isCurrent = (e.GetValue("WhereIsCurrentRecordFlag") != null ? System.Convert.ToBoolean(e.GetValue("WhereIsCurrentRecordFlag").ToString()) : false);

            switch (TimeTableLegendCode)
            {
                case (RECESS_OR_ATT_ENTRY_DISABLED_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Gray;
                    break;
                case (NO_STUDENTS_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Green;
                    break;
                case (SUBSTITUTED_TO_ANOTHER_TEACHER_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Black;
                    e.Row.Font.Italic = true;
                    break;
                case (SUBSTITUTING_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Red;
                    break;
                case (STAFFSCHEDULE_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Blue;
                    e.Row.Font.Italic = true;
                    break;
                case (ATT_SUBMITTED_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Black;
                    e.Row.Font.Bold = true;
                    break;
                case (MEDICAL_INCIDENT_CLASS):
                    e.Row.ForeColor = System.Drawing.Color.Maroon;
                    break;
                case (ABSENCE_EVENT_OVERLAY):
                    e.Row.ForeColor = System.Drawing.Color.Red;
                    break;
                default:
                    e.Row.ForeColor = System.Drawing.Color.Black;
                    break;
            }

            // The current-record colours are applied after the legend colours, so they override
            // the fore colour set above. Both colour names are read from XML settings.
            if (isCurrent)
            {
                e.Row.BackColor = System.Drawing.Color.FromName(RenvivikXMLUtils.ReadXMLString("WHEREIS_CURRENT_RECORD_ROWCOLOR"));
                e.Row.ForeColor = System.Drawing.Color.FromName(RenvivikXMLUtils.ReadXMLString("WHEREIS_CURRENT_RECORD_FORECOLOR"));
            }
        }

        /// <summary>
        /// Selectable means any legend other than NoStudents and recess/entry-disabled. Null or
        /// Normal therefore counts as selectable.
        /// </summary>
        private static bool IsSelectableClass(string legend)
        {
            return legend != NO_STUDENTS_CLASS && legend != RECESS_OR_ATT_ENTRY_DISABLED_CLASS;
        }

        /// <summary>
        /// Shorter overload that fills in the Unknown parent page and turns off the
        /// classes-without-attendance filter, with period limit 0.
        /// </summary>
        public static DataTable GetSubstitutesTimeTableDataTable(string aFileType,
                int aFileYear, int aFileSemester, int aID, DateTime aDate, DateTime tDate,
                string aTimetableGroup,
            out int aCurrentDay,
            out DateTime aStartDate,
            bool aCheckAttendancesExistsFlag,
            TimetablePageEnum aTimetablePage, bool sSubstitutesRequiredOnly)
        {
            return GetSubstitutesTimeTableDataTable
                    (aFileType, aFileYear, aFileSemester, aID, aDate.Date, tDate.Date,
                    aTimetableGroup, out aCurrentDay, out aStartDate,
                    aCheckAttendancesExistsFlag,
                    aTimetablePage, StaffTimetableParentPage.Unknown, false, 0, sSubstitutesRequiredOnly);
        }

        /// <summary>
        /// A missing or non-positive staff ID falls back to the logged-in user. The year and
        /// semester come from the login defaults, and the date is always today.
        /// </summary>
        public static DataTable GetStudyPeriodTimeTable(int? aStaffID, string aRoomCode)
        {
            var fileYear = LoginManager.GetDefaultFileYear();
            var fileSemester = LoginManager.GetDefaultFileSemester();
            var staffID = (!aStaffID.HasValue || aStaffID <= 0 ? LoginManager.GetUserID() : aStaffID.Value);
            return DataAccessManager.GetStudyPeriodTimeTableDataTable(fileYear, fileSemester,
                                                            staffID,
                                                            DateTime.Today.Date, aRoomCode);
        }

        /// <summary>
        /// The timetable group is only looked up for staff timetables. Otherwise an empty group is
        /// sent, and the file type is always passed as empty.
        /// </summary>
        public static DataTable GetTimeTable(int aFileYear, int aFileSemester, int aID, DateTime aDate, bool aStaffTimetableFlag, bool aStudyPeriodFlag, string aRoomCode)
        {
            var timetableGroup = string.Empty;
            if (aStaffTimetableFlag)
            {
                timetableGroup = TimeTableManager.GetStaffTimetableGroup(aID);
            }

            return DataAccessManager.GetTimeTableDataTable("",
                            aFileYear,
                            aFileSemester,
                            aID,
                            aDate,
                            timetableGroup,
                            aStaffTimetableFlag, aStudyPeriodFlag, aRoomCode);
        }

        public static System.Data.DataTable GetClassesCancelled(string fileType, int fileYear, int fileSemester, string classCampus, string classCode, int staffID, DateTime attendanceDate, int attendancePeriod, bool classCancelledFlag)
        {
            return DataAccessManager.GetTimetabledClassesCancelled(fileType, fileYear, fileSemester, classCampus, classCode, staffID, attendanceDate, attendancePeriod, classCancelledFlag);
        }

        /// <summary>
        /// Uses the login's default year and semester. Rows are styled with the General page rules,
        /// so they get class-page links rather than attendance links.
        /// </summary>
        public static DataTable GetWhereIsTimeTableDataTable(int aID, DateTime aDate, out string aWhereIsComment)
        {
            int currentDay;
            var fileYear = LoginManager.GetDefaultFileYear();
            var fileSemester = LoginManager.GetDefaultFileSemester();

            var dataTable = DataAccessManager.GetWhereIsTimeTableDataTable(fileYear, fileSemester, aID, aDate, out currentDay, out aWhereIsComment);

            AddTimeTableStylingToDataTable(dataTable, TimetablePageEnum.General, currentDay, fileYear, fileSemester);

            return dataTable;
        }

        public static DataTable GetTimetableDefinition(string aTimetableGroup, DateTime aDate, int aFileYear, int aFileSemester, string aFileType, bool aIncludeRecessFlag, bool aIncludeBlankFlag)
        {
            return ObjectManager.GetTimetable(aTimetableGroup, aDate, aFileYear, aFileSemester, aFileType, aIncludeRecessFlag, aIncludeBlankFlag);
        }

        public static string GetDefaultTimetableGroup()
        {
            // The default group comes from the logged-in user's default campus, not from any
            // argument.
            return DataAccessManager.GetCampusDefaultTimetableGroup(LoginManager.GetDefaultCampus());
        }

        /// <summary>
        /// Parameterless form that resolves the group for the logged-in user through the overload's
        /// same lookup.
        /// </summary>
        public static string GetStaffTimetableGroup()
        {
            var staffID = LoginManager.GetUserID();
            return ObjectManager.GetStaffTimetableGroup(staffID);
        }

        public static string GetStaffTimetableGroup(int aStaffID)
        {
            return ObjectManager.GetStaffTimetableGroup(aStaffID);
        }

        /// <summary>
        /// The XML document is passed straight to the data layer with no checks here. The three
        /// methods below do the same.
        /// </summary>
        public static void UpdateStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            DataAccessManager.UpdateStaffScheduleSlotStudents(xmlDocument);
        }

        public static void DeleteStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            DataAccessManager.DeleteStaffScheduleSlotStudents(xmlDocument);
        }
        public static DataTable GetTimetable(XmlDocument xmlDocument)
        {
            return DataAccessManager.GetTimetable(xmlDocument);
        }
        public static DataTable GetStaffScheduleSlotStudents(XmlDocument xmlDocument)
        {
            return DataAccessManager.GetStaffScheduleSlotStudents(xmlDocument);
        }
    }
}
