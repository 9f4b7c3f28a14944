/*
 * Wraps stored procedures for assessment areas, staff markbook columns, student result
 * maintenance, staff lookups and result history as static methods on the shared partial
 * data-access class. Every method follows the same sequence: get a parameter collection bound to a
 * procedure name from GetRenvivikSqlParams, add named parameters, then run it. Reads return a
 * DataTable from GetSqlDataTable, or a DataSet from RenvivikSqlServerConnect.GetSqlDataSet for the
 * two multi-result calls. Writes go through ExecuteSQL and return nothing, except where an output
 * parameter is read afterwards. No method keeps state between calls, and each call builds its own
 * parameter collection.
 */
using System;
using System.Data;
using Renvivik.Common.PelnoVio;
using Renvivik.Model;
using Renvivik.Database.Connect;

using log4net;


namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {

        #region Student Marks

        public static DataTable GetSubjectAssessmentAreaExternalLinkDesc(string aFileType, int aFileYear, int aFileSemester, int subjectAssessmentAreaGuid)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreaExternalLinkDesc");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@SubjectAssessmentAreaGUID", subjectAssessmentAreaGuid);
            return GetSqlDataTable(lSqlParams);
        }


        public static void DeleteSubjectAssessmentArea(string fileType, int fileYear, int fileSemester, string classCampus, string assessmentCode, int seq, bool verifyOnlyFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spdSubjectAssessmentAreas");
            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);
            lSqlParams.AddParamItem("@ClassCampus", classCampus);
            lSqlParams.AddParamItem("@AssessmentCode", assessmentCode);
            lSqlParams.AddParamItem("@Seq", seq);
            lSqlParams.AddParamItem("@VerifyOnlyFlag", verifyOnlyFlag);
            ExecuteSQL(lSqlParams);
        }

        #region Staff Markbook



        /// <summary>
        /// Returns whatever rows dbo.spsStaffAssessmentMarkbook yields for one markbook column
        /// sequence key, as a table rather than a single record.
        /// </summary>
        public static DataTable GetStaffAssessmentMarkbookDataTable(int aStaffAssessmentMarkbookSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkbook");
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// This is the first of two overloads on dbo.spSubjectClassStaffSet. It names the class by
        /// its composite key (file type, year, semester, campus, class code) and sends neither a
        /// sequence key nor the future-schedule flag.
        /// </summary>
        public static DataTable GetSubjectClassStaffDataTable(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassStaffSet");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// This second overload on the same procedure names the class by its single sequence key
        /// instead of the composite key. It also sends the flag that asks for a future staff
        /// schedule event count. Both overloads share one procedure, so a change to that
        /// procedure's parameters affects both.
        /// </summary>
        public static DataTable GetSubjectClassStaffDataTable(int subjectClassesSeq, bool includeFutureStaffSchedulesCount)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassStaffSet");
            lSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            lSqlParams.AddParamItem("@IncludeFutureStaffScheduleEventCount", includeFutureStaffSchedulesCount);
            return GetSqlDataTable(lSqlParams);
        }
        #endregion

        #region Student Results Maint


        static String GenerateStudentResultsMaintTempTables (Int32 aSubjectClassesSeq)
        {
            //We need to convert the subject clases sequence number into File Year, Class Code and Campus bits.
            DataTable lSubjectClassTable = GetSubjectClassesDataTable(aSubjectClassesSeq);

         
            //obtain file type
            string classLevelCode = lSubjectClassTable.Rows[0]["FileType"].ToString();
            
            //obtain file year
            int classYear = Convert.ToInt32(lSubjectClassTable.Rows[0]["FileYear"]);

            int classSemester = Convert.ToInt32(lSubjectClassTable.Rows[0]["FileSemester"]);

            //obtain campus
            string classCampus = lSubjectClassTable.Rows[0]["ClassCampus"].ToString();

            //obtain class name
            string classCode = lSubjectClassTable.Rows[0]["ClassCode"].ToString();

            // The assessment code comes from the class row, not from the caller, so the tables are
            // built for the assessment recorded against that class.
            string assessmentCode = lSubjectClassTable.Rows[0]["AssessmentCode"].ToString();

            //Generate Student Results Maint Temp Tebles.
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spiStudentResultsMaintGenerateTempTables");
            lSqlParams.AddParamItem("@ClassCampus",classCampus);
            lSqlParams.AddParamItem("@ClassCode",classCode);
            // The create flag is fixed to true, so every call to this method asks the procedure to
            // create the tables.
            lSqlParams.AddParamItem("@CreateTempTablesFlag",true);
            lSqlParams.AddParamItem("@AssessmentCode",assessmentCode);

            // The output value is read from this same parameter collection after ExecuteSQL
            // returns, so the read must stay after the call.
            ExecuteSQL(lSqlParams);

            //Set the return variable.
            return lSqlParams.OutputParamValue("@ResultTableName").ToString();
        }

        public static DataTable GetStudentResultsMaintAllStudentsDataTable(Int32 aSubjectClassesSeq,
            String aResultGroupCode, Int32 aViewMode, String aVisibleSubjectAssessmentAreaGuidCSV, Boolean aShowLeftFlag, Boolean aShowNonAssessableFlag,
            Int32 aMarkbookStaffID, String aResultType, String sortBy, Boolean aVerticalViewFlag, Boolean rankViewFlag, Boolean overallCommentFlag)
        {


            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStudentResultsMaintAllStudents");
            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lSqlParams.AddParamItem("@ResultGroupCode", aResultGroupCode);
            lSqlParams.AddParamItem("@ViewMode", aViewMode);
            lSqlParams.AddParamItem("@VisibleSubjectAssessmentAreaGuidCSV", aVisibleSubjectAssessmentAreaGuidCSV);
            lSqlParams.AddParamItem("@ShowLeftFlag", aShowLeftFlag);
            lSqlParams.AddParamItem("@ShowNonAssessableFlag", aShowNonAssessableFlag);
            lSqlParams.AddParamItem("@MarkbookStaffID", aMarkbookStaffID);
            lSqlParams.AddParamItem("@ResultType", aResultType);
            lSqlParams.AddParamItem("@OrderBy", sortBy);
            lSqlParams.AddParamItem("@VerticalViewFlag", aVerticalViewFlag);
            lSqlParams.AddParamItem("@RankViewFlag", rankViewFlag);
            lSqlParams.AddParamItem("@OverallCommentFlag", overallCommentFlag);
            return GetSqlDataTable(lSqlParams);
        }


        public static void UpdateStudentAssessmentResultsRankings(int subjectClassesSeq, string orderby, int areaSeq)
        {


            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuStudentResultsRanking");
            lSqlParams.AddParamItem("@subjectClassesSeq", subjectClassesSeq);
            lSqlParams.AddParamItem("@orderby", orderby);
            lSqlParams.AddParamItem("@areaSeq", areaSeq);
            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Returns the classification text for one student's result in one area of a subject class.
        /// The value comes from an output parameter rather than a result table.
        /// </summary>
        public static string GetStudentResultClassification(int studentID, int subjectClassesSeq, int areaSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spgStudentResultClassification");
            lSqlParams.AddParamItem("@StudentID", studentID);
            lSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);
            lSqlParams.AddParamItem("@AreaSeq", areaSeq);
            // The output parameter is registered with a null starting value, and the procedure
            // fills it during ExecuteSQL.
            lSqlParams.AddParamItem("@ResultClassification", null, System.Data.ParameterDirection.Output);
            ExecuteSQL(lSqlParams);
            // Convert.ToString turns both null and DBNull into an empty string. When the procedure
            // sets no classification, callers receive "" rather than null.
            return Convert.ToString(lSqlParams.OutputParamValue("@ResultClassification"));
        }

        #endregion




        /// <summary>
        /// Reads the markbook maintenance view for one staff member within a file type, year,
        /// semester and campus. Assessment code and class code each arrive as a flag-plus-value
        /// pair. Both halves of every pair are sent whatever the flag holds, so the flag is the
        /// procedure's switch, not an empty code.
        /// </summary>
        public static DataSet GetMarkBookMaintenanceDataSet(
            string aFileType
            , int aFileYear
            , int aFileSemester
            , int aStaffID
            , string aClassCampus
            , Boolean aFilterOnAssessmentCodeFlag
            , string aAssessmentCode
            , Boolean aFilterOnClassCodeFlag
            , string aClassCode
            )
        {
            // This call is declared as RenvivikSqlParameters and runs through
            // RenvivikSqlServerConnect.GetSqlDataSet instead of GetSqlDataTable. The caller
            // therefore receives a DataSet, which can hold several result tables.
            RenvivikSqlParameters lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkBookMaint");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@StaffID", aStaffID);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@FilterOnAssessmentCodeFlag", aFilterOnAssessmentCodeFlag);
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@FilterOnClassCodeFlag", aFilterOnClassCodeFlag);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            return RenvivikSqlServerConnect.GetSqlDataSet(lSqlParams);
        }




        /// <summary>
        /// Updates an existing markbook column, keyed by aStaffAssessmentMarkbookSeq. Mark-out-of,
        /// weighting, summarise and test date are nullable, so a caller may pass no value for them.
        /// How a null becomes a database value is left to AddParamItem.
        /// </summary>
        public static void UpdateStaffAssessmentMarkBook(
            int aStaffAssessmentMarkbookSeq
            , string aHeading
            , string aHdgAbbrev1
            , string aHdgAbbrev2
            , string aResultType
            , string aOverrideMask
            , string aResultGroup
            , int? aMarkOutOf
            , double? aWeightingFactor
            , string aCopyLevel
            , int? aMarkbookSummarise
            , bool aCommPortalPublishFlag
            , DateTime? aTestDate
            )
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuStaffAssessmentMarkBook");
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            lSqlParams.AddParamItem("@Heading", aHeading);
            lSqlParams.AddParamItem("@HdgAbbrev1", aHdgAbbrev1);
            lSqlParams.AddParamItem("@HdgAbbrev2", aHdgAbbrev2);
            lSqlParams.AddParamItem("@ResultType", aResultType);
            lSqlParams.AddParamItem("@OverrideMask", aOverrideMask);
            lSqlParams.AddParamItem("@ResultGroup", aResultGroup);
            lSqlParams.AddParamItem("@MarkOutOf", aMarkOutOf);
            lSqlParams.AddParamItem("@WeightingFactor", aWeightingFactor);
            lSqlParams.AddParamItem("@CopyLevel", aCopyLevel);
            lSqlParams.AddParamItem("@MarkbookSummarise", aMarkbookSummarise);
            lSqlParams.AddParamItem("@CommPortalPublishFlag", aCommPortalPublishFlag);
            lSqlParams.AddParamItem("@TestDate", aTestDate);
            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Deletes a single markbook column by its sequence key.
        /// </summary>
        public static void DeleteStaffAssessmentMarkBook(int aStaffAssessmentMarkbookSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spdStaffAssessmentMarkBook");
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// This overload uses the same delete procedure but sends file type, year, semester and
        /// campus instead of a sequence key. Which rows are removed is decided by the procedure
        /// from the parameters it receives.
        /// </summary>
        public static void DeleteStaffAssessmentMarkBook(string aFileType, int aFileYear, int aFileSemester, string aClassCampus)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spdStaffAssessmentMarkBook");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            ExecuteSQL(lSqlParams);
        }


        /// <summary>
        /// Saves an assessment gradebook column.
        /// </summary>
        public static void InsertStaffAssessmentMarkBook(string fileType, int fileYear, int fileSemester, int staffID, string classCampus, string classCode, int markBookSeq, string heading,
            string headingAbbrev1, string headingAbbrev2, string resultType, string overrideMark, string resultGroup, int markOutOf, double weightingFactor, int summariseToAssessmentAreaSeq,
            string assessmentCode, string copyLevel, int staffAssessmentBookSeq, bool commPortalPublishFlag, DateTime? TestDate)
        {
            // Inserts a markbook column. Several argument names differ from the parameters they
            // fill: overrideMark goes to @OverrideMask, headingAbbrev1 and headingAbbrev2 to
            // @HdgAbbrev1 and @HdgAbbrev2, and staffAssessmentBookSeq to
            // @StaffAssessmentMarkbookSeq. Unlike the update, mark-out-of, weighting and the
            // summarise target are non-nullable here, so a caller must supply numbers for them.
            // TestDate is the only value that may be null.
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spiStaffAssessmentMarkBook");
            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);
            lSqlParams.AddParamItem("@StaffID", staffID);
            lSqlParams.AddParamItem("@ClassCampus", classCampus);
            lSqlParams.AddParamItem("@ClassCode", classCode);
            lSqlParams.AddParamItem("@MarkBookSeq", markBookSeq);
            lSqlParams.AddParamItem("@Heading", heading);
            lSqlParams.AddParamItem("@HdgAbbrev1", headingAbbrev1);
            lSqlParams.AddParamItem("@HdgAbbrev2", headingAbbrev2);
            lSqlParams.AddParamItem("@ResultType", resultType);
            lSqlParams.AddParamItem("@OverrideMask", overrideMark);
            lSqlParams.AddParamItem("@ResultGroup", resultGroup);
            lSqlParams.AddParamItem("@MarkOutOf", markOutOf);
            lSqlParams.AddParamItem("@WeightingFactor", weightingFactor);
            lSqlParams.AddParamItem("@SummariseToAssessmentAreaSeq", summariseToAssessmentAreaSeq);
            lSqlParams.AddParamItem("@AssessmentCode", assessmentCode);
            lSqlParams.AddParamItem("@CopyLevel", copyLevel);
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", staffAssessmentBookSeq);
            lSqlParams.AddParamItem("@CommPortalPublishFlag", commPortalPublishFlag);
            lSqlParams.AddParamItem("@TestDate",TestDate);
            ExecuteSQL(lSqlParams);
        }

        public static void MoveStaffAssessmentMarkBook(int aStaffAssessmentMarkbookSeq, Boolean aMoveUpFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuStaffAssessmentMarkBookMove");
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            lSqlParams.AddParamItem("@MoveUpFlag", aMoveUpFlag);
            ExecuteSQL(lSqlParams);
        }
        public static void StaffAssessmentMarkBookShuffle(int aStaffAssessmentMarkbookSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuStaffAssessmentMarkBookMove");
            lSqlParams.AddParamItem("@StaffAssessmentMarkbookSeq", aStaffAssessmentMarkbookSeq);
            lSqlParams.AddParamItem("@MoveUpFlag", false);
            lSqlParams.AddParamItem("@ShuffleOnly", true);
            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Queries import data for the assessment-code level. It is keyed by source class, source
        /// assessment, source staff and source markbook staff values, plus a target file type,
        /// year, semester and campus.
        /// </summary>
        public static DataTable GetStaffAssessmentMarkbookImportAssessmentCode(int aSourceSubjectClassesSeq, int aSourceSubjectAssessmentsSeq, int aSourceStaffID, int aSourceMarkbookStaffID, string aFileType, int aFileYear, int aFileSemester, string aClassCampus)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkbookImportAssessmentCode");
            lSqlParams.AddParamItem("@SourceSubjectClassesSeq", aSourceSubjectClassesSeq);
            lSqlParams.AddParamItem("@SourceSubjectAssessmentsSeq", aSourceSubjectAssessmentsSeq);
            lSqlParams.AddParamItem("@SourceStaffID", aSourceStaffID);
            lSqlParams.AddParamItem("@SourceMarkbookStaffID", aSourceMarkbookStaffID);
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// The parameter list and order are the same as
        /// GetStaffAssessmentMarkbookImportAssessmentCode, and only the procedure differs: this one
        /// runs the class-code import query.
        /// </summary>
        public static DataTable GetStaffAssessmentMarkbookImportClassCode(int aSourceSubjectClassesSeq, int aSourceSubjectAssessmentsSeq, int aSourceStaffID, int aSourceMarkbookStaffID, string aFileType, int aFileYear, int aFileSemester, string aClassCampus)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkbookImportClassCode");
            lSqlParams.AddParamItem("@SourceSubjectClassesSeq", aSourceSubjectClassesSeq);
            lSqlParams.AddParamItem("@SourceSubjectAssessmentsSeq", aSourceSubjectAssessmentsSeq);
            lSqlParams.AddParamItem("@SourceStaffID", aSourceStaffID);
            lSqlParams.AddParamItem("@SourceMarkbookStaffID", aSourceMarkbookStaffID);
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Reads the summarise-to data for one assessment code within a file type, year, semester
        /// and campus.
        /// </summary>
        public static DataTable GetStaffAssessmentMarkbookSummariseToAssessmentCode(string fileType, int fileYear, int fileSemester, string classCampus, string assessmentCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkbookSummariseToAssessmentCode");
            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);
            lSqlParams.AddParamItem("@ClassCampus", classCampus);
            lSqlParams.AddParamItem("@AssessmentCode", assessmentCode);
            return GetSqlDataTable(lSqlParams);
        }



        /// <summary>
        /// Reads markbook columns filtered by file type, year, semester, campus, class code and
        /// assessment code. aStaffID is nullable, so a caller may send null instead of a staff
        /// number.
        /// </summary>
        public static DataTable GetStaffAssessmentMarkBook(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, string aAssessmentCode, int? aStaffID)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffAssessmentMarkBook");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@StaffID", aStaffID);
            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Copies the markbook column identified by aFromStaffAssessmentMarkbookSeq into the given
        /// subject class and assessment for a staff member. The two flags choose whether results
        /// and formulas are copied, and aCopyLevel is passed on unchanged.
        /// </summary>
        public static void InsertStaffAssessmentMarkbookCopy(int aFromStaffAssessmentMarkbookSeq, int aSubjectClassesSeq, int aSubjectAssessmentsSeq,
            int aStaffID, string aCopyLevel, Boolean aCopyResultsFlag, Boolean copyFormulaFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spiStaffAssessmentMarkbookCopy");
            lSqlParams.AddParamItem("@FromStaffAssessmentMarkbookSeq", aFromStaffAssessmentMarkbookSeq);
            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lSqlParams.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);
            lSqlParams.AddParamItem("@StaffID", aStaffID);
            lSqlParams.AddParamItem("@CopyLevel", aCopyLevel);
            lSqlParams.AddParamItem("@CopyResultsFlag", aCopyResultsFlag);
            lSqlParams.AddParamItem("@CopyFormulaFlag", copyFormulaFlag);
            ExecuteSQL(lSqlParams);
        }

        public static DataTable getStaffIDBySubjectClass(
           string aFileType
           , int aFileYear
           , int aFileSemester
           , string aClassCampus
           , string aClassCode
           , int aUserID
           )
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffBySubjectClass");
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            lSqlParams.AddParamItem("@UserID", aUserID);
            return GetSqlDataTable(lSqlParams);
        }

        public static DataTable GetStaffByName(string aStaffName, string aStaffCode, Boolean aActiveFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffSimple");
            lSqlParams.AddParamItem("@StaffName", aStaffName);
            lSqlParams.AddParamItem("@StaffCode", aStaffCode);
            lSqlParams.AddParamItem("@ActiveFlag", aActiveFlag);
            return GetSqlDataTable(lSqlParams);
        }



        public static DataTable GetStaffByID(int aStaffID)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaff");
            lSqlParams.AddParamItem("@ID", aStaffID);
            return GetSqlDataTable(lSqlParams);
        }
        public static DataTable GetStaffEmergencyContacts(int staffID)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStaffEmergencyContacts");
            lSqlParams.AddParamItem("@ID", staffID);
            return GetSqlDataTable(lSqlParams);
        }

    
        public static DataSet getStudentResultHistory(
              String aAssessmentCode
            , String aFileType
            , String aClassCode
            , String aYearSemesterCSV
            , Int32 aID
            , String aLearningAreaCode
            , Int32 aStaffID
            , String aResultGroup
            , String aResultType
            , Boolean aOverallOnlyFlag
            , Boolean aIncludeClassCommentFlag
            , Boolean aIncludeResultFlag
            , Boolean aAllNonAcademicFlag
            , Boolean aAssessableOnlyFlag
         )
        {
            // Like the markbook maintenance call, this uses RenvivikSqlParameters with
            // RenvivikSqlServerConnect.GetSqlDataSet, so all result tables come back together in
            // one DataSet.
            RenvivikSqlParameters lSqlParams = GetRenvivikSqlParams("dbo.spsStudentResultHistory");
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            lSqlParams.AddParamItem("@YearSemesterCSV", aYearSemesterCSV);
            lSqlParams.AddParamItem("@ID", aID);
            lSqlParams.AddParamItem("@LearningAreaCode", aLearningAreaCode);
            lSqlParams.AddParamItem("@StaffID", aStaffID);
            lSqlParams.AddParamItem("@ResultGroup", aResultGroup);
            lSqlParams.AddParamItem("@ResultType", aResultType);
            lSqlParams.AddParamItem("@OverallOnlyFlag", aOverallOnlyFlag);
            lSqlParams.AddParamItem("@IncludeClassCommentFlag", aIncludeClassCommentFlag);
            lSqlParams.AddParamItem("@IncludeResultFlag", aIncludeResultFlag);
            lSqlParams.AddParamItem("@ShowAllNonAcademic", aAllNonAcademicFlag);
            lSqlParams.AddParamItem("@AssessableOnly", aAssessableOnlyFlag);
            return RenvivikSqlServerConnect.GetSqlDataSet(lSqlParams);
        }

        #endregion

    }
}
