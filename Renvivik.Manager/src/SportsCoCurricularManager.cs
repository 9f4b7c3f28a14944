/*
 * Serves the sports and co-curricular maintenance page by passing its queries to the data access
 * layer. It adds application-scope caching for program data, the menu table and the restricted
 * colour, keyed by method plus user name or program code. Security checks decide whether the All
 * node shows and set the view flags on the maintenance model. SetSportsCoCurricularMaintModel
 * builds that model for a selected class and stores it through MaintManager, and
 * GetSportsCoCurricularMaintModel reads it back.
 */
using System;
using System.Data;
using Renvivik.Common;
using Renvivik.Database;
using Renvivik.Extensions;
using Renvivik.Model;

namespace Renvivik.Manager
{
    /// <summary>
    /// Handles the business logic for the 'SportsCoCurricularMaint' page.
    /// </summary>
    public class SportsCoCurricularManager
    {
        /// <summary>
        /// Special mode value callers can pass as specialMode to GetSportsClassStudentDataTable.
        /// </summary>
        public const string SPECIALMODE_UNALLOCATED_STUDENTS = "UnallocatedStudentsThisMasterClass";

        public static DataTable GetSportsCoCurricularMenuDataTable()
        {
            DataTable dt = null;
            // The key combines this class, a method tag and the user name, so each user gets a
            // separate entry in the application cache. That entry is shared by all of that user's
            // sessions.
            string cacheKey = CacheManager.GenerateApplicationKey("SportsCoCurricularManager",
                "GetSportsCoCurricularFileTypeProgramDataTable", SessionManager.Model.UserName);

            dt = (DataTable)CacheManager.Get(cacheKey, true);
            // A null result counts as a miss: the table is read from the database once and added
            // to the cache.
            if (dt == null)
            {
                dt = DataAccessManager.GetSportsCoCurricularFileTypeProgramDataTable(SessionManager.Model.UserName);
                CacheManager.Add(cacheKey, dt, CacheScope.Application);
            }
            return dt;
        }

        public static SpsFileTypeProgram GetSportsCoCurricularFileTypeProgramModel(string fileTypeProgramCode)
        {
            SpsFileTypeProgram model = null;
            // Keyed by program code alone, so all users share one cached program model per code.
            string cacheKey = CacheManager.GenerateApplicationKey("SportsCoCurricularManager",
                "GetSportsCoCurricularFileTypeProgramModel", fileTypeProgramCode);

            model = (SpsFileTypeProgram)CacheManager.Get(cacheKey, true);
            if (model == null)
            {
                model = DataAccessManager.GetSportsCoCurricularFileTypeProgramModel(fileTypeProgramCode);
                CacheManager.Add(cacheKey, model, CacheScope.Application);
            }
            return model;
        }

        public static DataTable GetSportsCoCurricularChildTeamsDataTable(int subjectClassesSeq, bool includeStudentsLeftFlag)
        {
            // Both middle flags are always passed as true; only the students-left flag comes from
            // the caller.
            return DataAccessManager.GetSportsCoCurricularChildTeamsDataTable(subjectClassesSeq, true, true, includeStudentsLeftFlag);
        }

        public static DataTable GetSportsCoCurricularPositionsDataTable(int subjectClassesSeq)
        {
            return DataAccessManager.GetSportsCoCurricularPositionsDataTable(subjectClassesSeq);
        }

        public static DataTable GetSportsCoCurricularSubjectClassesDataTable(int subjectClassesSeq)
        {
            return DataAccessManager.GetSportsCoCurricularSubjectClassesDataTable(subjectClassesSeq);
        }

        public static DataTable GetSportsCoCurricularSubjectClassMaintModelDataTable(int subjectClassesSeq)
        {
            return DataAccessManager.GetSportsCoCurricularSubjectClassMaintModelDataTable(subjectClassesSeq);
        }

        public static DataTable GetSportsCoCurricularSubjectClassesGroupsDataTable(SportsCocurricularClassSearchCriteriaModel searchCriteriaModel)
        {
            // The groups table is loaded by the levels query using the same search criteria.
            return DataAccessManager.GetSportsCoCurricularSubjectClassesLevelsDataTable(searchCriteriaModel);
        }

        public static DataTable GetSportsCoCurricularScheduledEventsDataTable(int subjectClassesSeq, bool showCurrentSchedulesOnlyFlag, bool showFutureSchedulesOnlyFlag)
        {
            return DataAccessManager.GetSportsCoCurricularScheduledEventsDataTable(subjectClassesSeq, showCurrentSchedulesOnlyFlag, showFutureSchedulesOnlyFlag);
        }

        public static DataTable GetSportsCoCurricularAllScheduledEventsDataTable(string fileType, string fileYear, string fileSemester, string classCampus, DateTime? dateFrom, DateTime? dateTo)
        {
            // The students type is always "AllScheduleAllStudents"; callers cannot pass another.
            string studentsType = "AllScheduleAllStudents";

            return DataAccessManager.GetSportsCoCurricularAllScheduledEventsDataTable(fileType, fileYear, fileSemester, classCampus, studentsType, dateFrom, dateTo);
        }

        public static DataTable GetSportsCoCurricularScheduledEventsStudentsDataTable(int staffScheduleSeq)
        {
            return DataAccessManager.GetSportsCoCurricularScheduledEventsStudentsDataTable(staffScheduleSeq);
        }

        public static DataTable GetSportsCoCurricularSubjectClassesDataTable(SportsCocurricularClassSearchCriteriaModel searchCriteriaModel)
        {
            return DataAccessManager.GetSportsCoCurricularSubjectClassesDataTable(searchCriteriaModel);
        }

        /// <summary>
        /// This function returns the class students datatable to be bound to the class dropdown. 
        /// </summary>
        /// <param name="subjectClassesSeq">The subject classes seq in the SubjectClasses table; the SEQ.</param>
        public static DataTable GetSportsClassStudentDataTable(int subjectClassesSeq, bool includeStudentsLeftFlag, string specialMode, string fileType)
        {
            // The age format comes from configuration, with "YM" given as the default value.
            return DataAccessManager.GetSportsClassStudentDataTable(subjectClassesSeq, includeStudentsLeftFlag, specialMode, fileType, ConfigManager.GetConfigValue("SportsCoCurricular|Students|AgeFormat", "YM").ToString());
        }

        public static DataTable GetUnallocatedStudentDataTable(string fileType, string fileYear, string fileSemester, string campus,
            string studentsNotInSports, string fileTypeProgramCode, string boarderType, string surname, string preferred)
        {
            // Delegates to StudentManager with the same filters in the same order.
            return StudentManager.GetStudentDataTable(fileType, fileYear, fileSemester, campus, studentsNotInSports, fileTypeProgramCode, boarderType, surname, preferred);
        }

        /// <summary>
        /// This method deterimines if the All node is visible or not.
        /// </summary>
        /// True or False
        public static bool IsAllNodeVisible()
        {
            //if security allows the user to see all students/schedules, show the All node
            if (SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTS_ALL") && SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTS"))
                return true;

            // Each area needs both its _ALL right and its base right; holding only one of the pair
            // does not count.
            if (SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_SCHEDULE_ALL") && SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_SCHEDULE"))
                return true;

            if (SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTELECTIVES_ALL") && SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTELECTIVES"))
                return true;

            // The groups right alone is enough; it has no _ALL pair.
            if (SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_GROUPS"))
                return true;

            return false;
        }

        /// <summary>
        /// This function returns the class students datatable to be bound to the 'All' node tables. 
        /// </summary>
        /// DataTable
        public static DataTable GetAllSportsClassStudentAllDataTable(bool includeStudentsLeftFlag, string fileType, string fileYear, string fileSemester, string classCampus,
            string boarderType, bool includeStudentsStoppedFlag, string surname, string preferred)
        {
            // The program code is taken from the session model, so a program must already be set
            // there before this call.
            string programCode = SessionManager.Model.spsFileTypeProgramModel.Code;

            return DataAccessManager.GetSportsClassStudentAllDataTable(includeStudentsLeftFlag, programCode, fileType, fileYear, fileSemester, classCampus,
                boarderType, includeStudentsStoppedFlag, surname, preferred);
        }

        /// <summary>
        /// This fucntion inserts a new subject class
        /// </summary>
        public static void InsertSportsCoCurricularSubjectClass(SubjectClassesRecord subjClassesRec, out int newSubjectClassesSeq)
        {
            // The out value starts at -1 and is then assigned by the insert call, which must set
            // it as an out argument.
            newSubjectClassesSeq = -1;

            DataAccessManager.InsertSportsCoCurricularSubjectClass(subjClassesRec, out  newSubjectClassesSeq);
        }

        /// <summary>
        /// This function returns the subject class staff datatable. 
        /// </summary>
        /// <param name="subjectClassesSeq"></param>
        /// DataTable datatable
        public static DataTable GetSportsCoCurricularSubjectClassStaffDataTable(int subjectClassesSeq)
        {
            // The second argument is always true for this page.
            return DataAccessManager.GetSubjectClassStaffDataTable(subjectClassesSeq, true);
        }

        public static void SetSportsCoCurricularMaintModel(int subjectClassesSeq)
        {
            // Fetches the model MaintManager currently holds, which may be null or may belong to
            // another class.
            SportsCoCurricularMaintModel aSportsMaintModel = MaintManager.GetSportsMaintModel(subjectClassesSeq);

            // Each view flag needs the _ALL right together with its base right, the same pairs
            // IsAllNodeVisible checks.
            bool viewInstructorsFlag = SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTS_ALL") && SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_STUDENTS");
            bool viewTimetableFlag = SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_SCHEDULE_ALL") && SecurityManager.CanSelect("SEC_SPORTSCOCURRIC_MAINT_SCHEDULE");

            // When the held model already carries this seq, nothing is reloaded or recached.
            if (aSportsMaintModel == null || aSportsMaintModel.SeqOrID != subjectClassesSeq)
            {
                if (aSportsMaintModel == null)
                    aSportsMaintModel = new SportsCoCurricularMaintModel();

                DataTable dt = GetSportsCoCurricularSubjectClassMaintModelDataTable(subjectClassesSeq);
                if (dt.IGotRows())
                {
                    // With rows found but a seq of 0, the model is neither filled nor cached.
                    if (subjectClassesSeq != 0)
                    {
                        DataRow dr = dt.Rows[0];

                        aSportsMaintModel.Set(subjectClassesSeq, dr["ClassCode"].IToString(""), dr["Description"].IToString(""), dr["SubjectClassCategoryCode"].IToString(""), viewInstructorsFlag, viewTimetableFlag);

                        aSportsMaintModel.SubjectClassCategoryDescription = dr["SubjectClassCategoryDescription"].IToString("");
                        aSportsMaintModel.NextLevelSubjectClassCategoryCode = dr["NextLevelSubjectClassCategoryCode"].IToString("");
                        aSportsMaintModel.NextLevelSubjectClassCategoryDescription = dr["NextLevelSubjectClassCategoryDescription"].IToString("");
                        // The direct cast requires FileTermEndDate to hold a date value in the
                        // row.
                        aSportsMaintModel.FileTermEndDate = (DateTime)dr["FileTermEndDate"];

                        // Level is set only when the column has a non-empty value, so a blank
                        // level leaves the model's Level as it was.
                        if (dr["Level"] != null && dr["Level"].ToString() != "")
                            aSportsMaintModel.Level = dr["Level"].IToInt();

                        // Caching and returning here skips the no-rows handling below.
                        MaintManager.UpdateCache(aSportsMaintModel);
                        return;
                    }
                }
                else
                {
                    // With no rows, -999 yields a model whose code, description and category are
                    // all "ALL". A seq of 0 returns without change, and any other seq throws.
                    if (subjectClassesSeq == -999)
                    {
                        aSportsMaintModel.Set(subjectClassesSeq, "ALL", "ALL", "ALL", viewInstructorsFlag, viewTimetableFlag);

                        MaintManager.UpdateCache(aSportsMaintModel);
                        return;
                    }
                    else if (subjectClassesSeq != 0)
                    {
                        throw new Exception(StringX.IFormat("Could not load/find information with the Seq '{0}'", subjectClassesSeq));
                    }
                }
            }
        }

        public static SportsCoCurricularMaintModel GetSportsCoCurricularMaintModel()
        {
            // Reads back the model stored by SetSportsCoCurricularMaintModel, asking MaintManager
            // with seq 0.
            return MaintManager.GetSportsMaintModel(0);
        }

        public static DataTable GetMedicalConditionsDataTable(int aID)
        {
            // Uses a fixed context name and flag for this page's medical conditions list.
            return StudentManager.GetMedicalConditionsDataTable(aID, "cocurricularmaint", true);
        }

        public static string GetRestrictedRedColourRGB()
        {
            string restrictedRedRGBstring = "";
            // Cached per user at application scope, like the menu table.
            string cacheKey = CacheManager.GenerateApplicationKey("SportsCoCurricularManager",
                "GetRestrictedRedColourRGB", SessionManager.Model.UserName);

            restrictedRedRGBstring = (string)CacheManager.Get(cacheKey, true);
            // Only null counts as a miss, so an empty colour string from the database stays
            // cached.
            if (restrictedRedRGBstring == null)
            {
                restrictedRedRGBstring = DataAccessManager.GetRestrictedRedColourRGB();
                CacheManager.Add(cacheKey, restrictedRedRGBstring, CacheScope.Application);
            }
            return restrictedRedRGBstring;
        }
    }//class
}//namespace
