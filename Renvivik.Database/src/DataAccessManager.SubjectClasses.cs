/*
 * Wraps stored-procedure calls for subject classes, their staff, markbook result groups, subject
 * assessments and assessment areas as static methods of the partial DataAccessManager class. Each
 * method that builds parameters follows the same order: get a parameter set from
 * GetRenvivikSqlParams with a procedure name, add named values with AddParamItem or AddParams,
 * then pass that set to ExecuteSQL for writes or to GetSqlDataTable or GetSqlDataSet for reads. No
 * fields are shared, and every call builds its own parameter set, so the methods do not depend on
 * each other's call order. Rows are picked either by one sequence number or by the composite key
 * of file type, year, semester, campus and a class or assessment code. Overloads often call the
 * same procedure with a different subset of parameters.
 */
using System.Collections.Generic;
using System.Data;
using Renvivik.Model;
using Renvivik.Database.Connect;
using Renvivik.Utilities;
using Renvivik.Extensions;
using log4net;

namespace Renvivik.Database
{
    public static partial class DataAccessManager
    {
        public static void MoveSubjectClassStaff(int aSubjectClassesSeq, int aSeqA, int aSeqB)
        {
            // The procedure name goes into GetRenvivikSqlParams, and every value must be added to
            // the returned object before ExecuteSQL runs. A value added after the execute line
            // would not be part of this call.
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spgSubjectClassStaffSwap");

            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lSqlParams.AddParamItem("@SeqA", aSeqA);
            lSqlParams.AddParamItem("@SeqB", aSeqB);

            // ExecuteSQL gives this method nothing back, so the caller gets no row count. Nothing
            // here catches exceptions, so whatever ExecuteSQL throws reaches the caller.
            ExecuteSQL(lSqlParams);
        }

        public static void InsertSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, int aId, string aClassCampus, string aClassCode, int aSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spiSubjectClassStaff");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ID", aId);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            lSqlParams.AddParamItem("@Seq", aSeq);

            ExecuteSQL(lSqlParams);
        }

        public static void DeleteSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, int aSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spdSubjectClassStaff");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@Seq", aSeq);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            // Null here, while the other overload sends a value under this name and sets @Seq to
            // null instead.
            lSqlParams.AddParamItem("@SubjectClassStaffSeqList", null);

            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Multi-row delete in one call. The seq list is turned into a single string by IToCsv, so
        /// the list is read once, at this point.
        /// </summary>
        public static void DeleteSubjectClassStaff(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode, IEnumerable<int> aSubjectClassStaffSeqList)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spdSubjectClassStaff");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            // @Seq is null here, so the list string rather than a single seq picks the rows.
            lSqlParams.AddParamItem("@Seq", null);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);
            lSqlParams.AddParamItem("@SubjectClassStaffSeqList", aSubjectClassStaffSeqList.IToCsv());

            ExecuteSQL(lSqlParams);
        }


        /// <summary>
        /// Reads one subject class through dbo.spSubjectClassesUno using the five-part key, with
        /// year and semester passed as ints. The table from GetSqlDataTable is returned unchanged.
        /// </summary>
        public static DataTable GetSubjectClassesUno(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, string aClassCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassesUno");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@ClassCode", aClassCode);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// The seq picks the class. aStudentIDCsv is passed as one string without parsing or a
        /// check for empty.
        /// </summary>
        public static DataTable GetSubjectClassStudentsDataTable(int aSubjectClassesSeq, string aStudentIDCsv)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsStudentClassesBySeq");

            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);
            lSqlParams.AddParamItem("@StudentIDCsv", aStudentIDCsv);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Looks up by seq alone through dbo.spsSubjectClasses, a different procedure from the
        /// GetSubjectClassesSimple overloads below.
        /// </summary>
        public static DataTable GetSubjectClassesDataTable(int aSubjectClassesSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClasses");

            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            return GetSqlDataTable(lSqlParams);
        }
        public static DataTable GetSubjectClassesSimple(int aSubjectClassesSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassesSimple");

            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            return GetSqlDataTable(lSqlParams);
        }
        /// <summary>
        /// Sends the composite key instead of the seq. Year and semester go as ints here, while the
        /// spSubjectClassesSet callers below pass them as strings.
        /// </summary>
        public static DataTable GetSubjectClassesSimple(string fileType, int fileYear, int fileSemester, string classCampus, string classCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectClassesSimple");

            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);
            lSqlParams.AddParamItem("@ClassCampus", classCampus);
            lSqlParams.AddParamItem("@ClassCode", classCode);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Returns the DataSet built by GetSqlDataSet rather than a DataTable. All key and filter
        /// values arrive as strings, so year and semester are not converted to numbers here.
        /// </summary>
        public static DataSet GetSubjectClassesWithStudents(string FileType, string FileYear, string FileSemester,
                                                     string ClassCampus, string ClassCode, string YearLevel, string Description,
                                                     string LearningAreaCode, string LearningAreaCodeExclude, 
                                                     string BoardStudiesCode, string Mode, string ExludeID,
                                                     string SchoolStaffCode, string StaffID, string StudentIDCsv, bool IncludeStudentsLeftFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassesSet");

            // The three file values are always added, whatever they hold. Each filter below is
            // added only when it is not the empty string.
            lSqlParams.AddParamItem("@FileType", FileType);
            lSqlParams.AddParamItem("@FileYear", FileYear);
            lSqlParams.AddParamItem("@FileSemester", FileSemester);

            // The test is against "" only. A null argument is not equal to "", so it is still
            // passed to AddParamItem, with a null value. An empty string leaves the parameter out.
            // For example, Mode "" and ClassCode "7A" add @ClassCode but no @Mode.
            if (Mode != "")
            {
                lSqlParams.AddParamItem("@Mode", Mode);
            }

            if (ClassCampus != "")
            {
                lSqlParams.AddParamItem("@ClassCampus", ClassCampus);
            }

            if (ClassCode != "")
            {
                lSqlParams.AddParamItem("@ClassCode", ClassCode);
            }

            if (Description != "")
            {
                lSqlParams.AddParamItem("@Description", Description);
            }

            if (YearLevel != "")
            {
                lSqlParams.AddParamItem("@YearLevel", YearLevel);
            }

            if (SchoolStaffCode != "")
            {
                lSqlParams.AddParamItem("@SchoolStaffCode", SchoolStaffCode);
            }

            if (LearningAreaCode != "")
            {
                lSqlParams.AddParamItem("@LearningAreaCode", LearningAreaCode);
            }

            if (StaffID != "")
            {
                lSqlParams.AddParamItem("@StaffID", StaffID);
            }

            if (BoardStudiesCode != "")
            {
                lSqlParams.AddParamItem("@BoardStudiesCode", BoardStudiesCode);
            }

            if (LearningAreaCodeExclude != "")
            {
                lSqlParams.AddParamItem("@LearningAreaCodeExclude", LearningAreaCodeExclude);
            }

            // ExludeID is sent under the name @StudentIDExclude.
            if (ExludeID != "")
            {
                lSqlParams.AddParamItem("@StudentIDExclude", ExludeID);
            }

            // The student ID string is passed whole, without splitting.
            if (StudentIDCsv != "")
            {
                lSqlParams.AddParamItem("@StudentIDCsv", StudentIDCsv);
            }

            // Added without the empty-string test, so false is sent explicitly rather than being
            // left out.
            lSqlParams.AddParamItem("@IncludeStudentsLeftFlag", IncludeStudentsLeftFlag);

            // Always true in this method. Of the three spSubjectClassesSet callers shown, only
            // this one adds it.
            lSqlParams.AddParamItem("@PelnoVioGetClassStudentsFlag", true);

            return GetSqlDataSet(lSqlParams);
        }

        public static DataTable GetSubjectClassesDataTable(ClassSearchCriteriaModel aSearchCriteria)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassesSet");

            lSqlParams.AddParamItem("@FileType", aSearchCriteria.FileType);
            lSqlParams.AddParamItem("@FileYear", aSearchCriteria.FileYear);
            lSqlParams.AddParamItem("@FileSemester", aSearchCriteria.FileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aSearchCriteria.Campus);
            lSqlParams.AddParamItem("@ClassCode", aSearchCriteria.ClassCode);
            lSqlParams.AddParamItem("@Description", aSearchCriteria.Description);
            lSqlParams.AddParamItem("@SchoolStaffCode", aSearchCriteria.StaffCode);
            lSqlParams.AddParamItem("@YearLevel", aSearchCriteria.YearLevel);
            lSqlParams.AddParamItem("@LearningAreaCode", aSearchCriteria.LearningArea);
            lSqlParams.AddParamItem("@StaffID", aSearchCriteria.StaffID);
            lSqlParams.AddParamItem("@BoardStudiesCode", aSearchCriteria.BoardStudiesCode);
            lSqlParams.AddParamItem("@LearningAreaCodeExclude", aSearchCriteria.LearningAreaExclude);
            // The model's StudentIDCsv property is sent as @StudentIDExclude.
            lSqlParams.AddParamItem("@StudentIDExclude", aSearchCriteria.StudentIDCsv);
            // Always true, and this is the only caller that adds @GetStudentCountFlag.
            lSqlParams.AddParamItem("@GetStudentCountFlag", true);

            return GetSqlDataTable(lSqlParams);
        }

        public static DataTable GetSubjectClassesDataTable(string fileType, string fileYear, string fileSemester,
                                                     string classCampus, string classCode, string yearLevel, string description,
                                                     string learningAreaCode, string learningAreaCodeExclude, 
                                                     string boardStudiesCode, string mode, string exludeID,
                                                     string schoolStaffCode, string staffID)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spSubjectClassesSet");

            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);

            // As in the overload above, null passes this test and is sent as null, while "" omits
            // @Mode.
            if (mode != "")
            {
                lSqlParams.AddParamItem("@Mode", mode);
            }

            if (classCampus != "")
            {
                lSqlParams.AddParamItem("@ClassCampus", classCampus);
            }

            if (classCode != "")
            {
                lSqlParams.AddParamItem("@ClassCode", classCode);
            }

            if (description != "")
            {
                lSqlParams.AddParamItem("@Description", description);
            }

            if (yearLevel != "")
            {
                lSqlParams.AddParamItem("@YearLevel", yearLevel);
            }

            if (schoolStaffCode != "")
            {
                lSqlParams.AddParamItem("@SchoolStaffCode", schoolStaffCode);
            }

            if (learningAreaCode != "")
            {
                lSqlParams.AddParamItem("@LearningAreaCode", learningAreaCode);
            }

            if (staffID != "")
            {
                lSqlParams.AddParamItem("@StaffID", staffID);
            }

            if (boardStudiesCode != "")
            {
                lSqlParams.AddParamItem("@BoardStudiesCode", boardStudiesCode);
            }

            if (learningAreaCodeExclude != "")
            {
                lSqlParams.AddParamItem("@LearningAreaCodeExclude", learningAreaCodeExclude);
            }

            // exludeID also maps to @StudentIDExclude here.
            if (exludeID != "")
            {
                lSqlParams.AddParamItem("@StudentIDExclude", exludeID);
            }

            // No flags are added in this overload, so the procedure receives only the file values
            // and the non-empty filters.
            return GetSqlDataTable(lSqlParams);
        }


        #region MarkbookResult
        /// <summary>
        /// Passes one subject class seq to dbo.spsMarkbookResultGroup and returns the table
        /// unchanged.
        /// </summary>
        public static DataTable GetMarkbookResultsGroup(int subjectClassesSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsMarkbookResultGroup");

            lSqlParams.AddParamItem("@SubjectClassesSeq", subjectClassesSeq);

            return GetSqlDataTable(lSqlParams);
        }
        #endregion

        #region SubjectAssessment
        public static DataTable GetSubjectAssessmentAreaDataTable(SubjectAssessmentAreaSearchCriteriaModel searchCriteriaModel)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessments");

            lSqlParams.AddParamItem("@FileType", searchCriteriaModel.FileType);
            lSqlParams.AddParamItem("@FileYear", searchCriteriaModel.FileYear);
            lSqlParams.AddParamItem("@FileSemester", searchCriteriaModel.FileSemester);
            lSqlParams.AddParamItem("@ClassCampus", searchCriteriaModel.Campus);
            lSqlParams.AddParamItem("@AssessmentCode", searchCriteriaModel.AssessmentCode);
            lSqlParams.AddParamItem("@Heading", searchCriteriaModel.Heading);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Seq-only lookup through the same procedure as the criteria search, with none of the
        /// criteria names sent.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreaDataTableBySeq(int subjectAssessmentsSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessments");

            lSqlParams.AddParamItem("@SubjectAssessmentsSeq", subjectAssessmentsSeq);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// The insert takes the search criteria model type as input and sends the same six fields
        /// that the search sends, then returns nothing.
        /// </summary>
        public static void InsertSubjectAssessment(SubjectAssessmentAreaSearchCriteriaModel model)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spiSubjectAssessments");

            lSqlParams.AddParamItem("@FileType", model.FileType);
            lSqlParams.AddParamItem("@FileYear", model.FileYear);
            lSqlParams.AddParamItem("@FileSemester", model.FileSemester);
            lSqlParams.AddParamItem("@ClassCampus", model.Campus);
            lSqlParams.AddParamItem("@AssessmentCode", model.AssessmentCode);
            lSqlParams.AddParamItem("@Heading", model.Heading);

            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Parameter names and values come entirely from the caller's dictionary, all with
        /// ParameterDirection.Input. The caller must therefore supply names that
        /// dbo.spsSubjectAssessmentAreaReadOnly accepts.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreaReadOnly(Dictionary<string, object> inputParams)
        {
            RenvivikSqlParametersPelnoVio renvivikSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreaReadOnly");
            // AddParams is the only way values reach this parameter set. No fixed parameter is
            // added here.
            renvivikSqlParams.AddParams(inputParams, ParameterDirection.Input);

            return GetSqlDataTable(renvivikSqlParams);
        }

        /// <summary>
        /// Three methods share dbo.spsSubjectAssessmentsUno, each with a different key: this one
        /// uses the file values plus campus and assessment code, the next uses the subject class
        /// seq, and GetSubjectAssessmentsDataTable uses the assessment seq. Values are matched by
        /// name, not by argument order.
        /// </summary>
        public static DataTable GetSubjectAssessmentsForThisClassDataTable(int fileYear, int fileSemester, string fileType, string classCampus, string assessmentCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentsUno");

            lSqlParams.AddParamItem("@FileType", fileType);
            lSqlParams.AddParamItem("@FileYear", fileYear);
            lSqlParams.AddParamItem("@FileSemester", fileSemester);
            lSqlParams.AddParamItem("@ClassCampus", classCampus);
            lSqlParams.AddParamItem("@AssessmentCode", assessmentCode);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Class-seq key only, with no file values or codes sent.
        /// </summary>
        public static DataTable GetSubjectAssessmentsForThisClassDataTable(int aSubjectClassesSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentsUno");

            lSqlParams.AddParamItem("@SubjectClassesSeq", aSubjectClassesSeq);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Assessment-seq key only. It shares the procedure with the two methods above but uses a
        /// third parameter name.
        /// </summary>
        public static DataTable GetSubjectAssessmentsDataTable(int aSubjectAssessmentsSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentsUno");

            lSqlParams.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);

            return GetSqlDataTable(lSqlParams);
        }


        #endregion

        #region SubjectAssessmentArea
        /// <summary>
        /// Sends aSubjectAssessmentAreaGUID, an int, together with the class code to
        /// dbo.spsSubjectAssessmentAreasUno.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasUnoDataTable(int aSubjectAssessmentAreaGUID, string classCode)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreasUno");

            lSqlParams.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);
            lSqlParams.AddParamItem("@ClassCode", classCode);
            

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Sends all twenty fields to dbo.spuSubjectAssessmentAreaArea in one call. Nullable
        /// arguments are not filtered, so a null value reaches AddParamItem as null instead of
        /// being skipped as in the spSubjectClassesSet string filters.
        /// </summary>
        public static void UpdateSubjectAssessmentAreasArea(int aSubjectAssessmentAreaGUID, string aHeading, string aOverview, string aResultType, 
        string aResultGroup, string aDefaultResultClassification, string aProviderCode, string aContextCode, string aHdgAbbrev1, string aHdgAbbrev2, int? aExternalLinkSeq, int? aOverallSeq, int? aMarkOutOf, double? aWeightingFactor, bool? aCalculatedFieldFlag, bool? aOverallFlag, bool? aResultPrintFlag, bool? aResultEntryFlag, int? aSummariseToSeq, bool? aExpectedResultFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuSubjectAssessmentAreaArea");

            lSqlParams.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);
            lSqlParams.AddParamItem("@Heading", aHeading);
            lSqlParams.AddParamItem("@Overview", aOverview);
            lSqlParams.AddParamItem("@ResultType", aResultType);
            lSqlParams.AddParamItem("@ResultGroup", aResultGroup);
            lSqlParams.AddParamItem("@DefaultResultClassification", aDefaultResultClassification);
            lSqlParams.AddParamItem("@ProviderCode", aProviderCode);
            lSqlParams.AddParamItem("@ContextCode", aContextCode);
            lSqlParams.AddParamItem("@HdgAbbrev1", aHdgAbbrev1);
            lSqlParams.AddParamItem("@HdgAbbrev2", aHdgAbbrev2);
            lSqlParams.AddParamItem("@ExternalLinkSeq", aExternalLinkSeq);
            lSqlParams.AddParamItem("@OverallSeq", aOverallSeq);
            lSqlParams.AddParamItem("@MarkOutOf", aMarkOutOf);
            lSqlParams.AddParamItem("@WeightingFactor", aWeightingFactor);
            lSqlParams.AddParamItem("@CalculatedFieldFlag", aCalculatedFieldFlag);
            lSqlParams.AddParamItem("@OverallFlag", aOverallFlag);
            lSqlParams.AddParamItem("@ResultPrintFlag", aResultPrintFlag);
            lSqlParams.AddParamItem("@ResultEntryFlag", aResultEntryFlag);
            lSqlParams.AddParamItem("@SummariseToSeq", aSummariseToSeq);
            lSqlParams.AddParamItem("@ExpectedResultFlag", aExpectedResultFlag);

            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Identifies one area by the file values, campus, assessment code and aAreaSeq, passed to
        /// dbo.spAssessmentAreasUno.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasUno(string aFileType, int aFileYear, int aFileSemester, string aClassCampus, 
                                                             string aAssessmentCode, int aAreaSeq)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spAssessmentAreasUno");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@AreaSeq", aAreaSeq);

            return GetSqlDataTable(lSqlParams);
        }

        /// <summary>
        /// Sends the assessment key with aTargetSeq as an int, aOldSeqStr as one unparsed string
        /// and aMoveAreaFlag as a bool. All three reach the procedure unchanged.
        /// </summary>
        public static void UpdateSubjectAssessmentAreasMerge(string aFileType, int aFileYear, int aFileSemester, string aClassCampus,
                                                             string aAssessmentCode, int aTargetSeq, string aOldSeqStr, bool aMoveAreaFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spuSubjectAssessmentAreasMerge");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@TargetSeq", aTargetSeq);
            lSqlParams.AddParamItem("@OldSeqStr", aOldSeqStr);
            lSqlParams.AddParamItem("@MoveAreaFlag", aMoveAreaFlag);

            ExecuteSQL(lSqlParams);
        }

        public static void ShuffleSubjectAssessmentAreas(string aFileType, int aFileYear, int aFileSemester, string aClassCampus,
                                                         string aAssessmentCode, int aSeq, bool aShuffleUp)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spgSubjectAssmtAreaShuffle");

            lSqlParams.AddParamItem("@FileType", aFileType);
            lSqlParams.AddParamItem("@FileYear", aFileYear);
            lSqlParams.AddParamItem("@FileSemester", aFileSemester);
            lSqlParams.AddParamItem("@ClassCampus", aClassCampus);
            lSqlParams.AddParamItem("@AssessmentCode", aAssessmentCode);
            lSqlParams.AddParamItem("@Seq", aSeq);
            lSqlParams.AddParamItem("@ShuffleUp", aShuffleUp);

            ExecuteSQL(lSqlParams);
        }

        /// <summary>
        /// Forwards with filterResultGroup null and rankableFieldsOnlyFlag false.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq)
        {
            return GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, null, false);
        }

        /// <summary>
        /// Forwards with a null group. For example, a call with (12, true) becomes (12, null,
        /// true).
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, bool rankableFieldsOnlyFlag)
        {
            return GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, null, rankableFieldsOnlyFlag);
        }

        /// <summary>
        /// Forwards with the rank flag false. For example, a call with seq 12 and a group string
        /// becomes (12, that string, false).
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, string filterResultGroup)
        {
            return GetSubjectAssessmentAreasManyDataTable(aSubjectAssessmentsSeq, filterResultGroup, false);
        }

        /// <summary>
        /// The only overload of this name that builds parameters, and the three above forward here.
        /// A change to the parameters sent therefore belongs in this method.
        /// </summary>
        public static DataTable GetSubjectAssessmentAreasManyDataTable(int aSubjectAssessmentsSeq, string filterResultGroup, bool rankableFieldsOnlyFlag)
        {
            RenvivikSqlParametersPelnoVio lSqlParams = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreas");

            lSqlParams.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);
            // Fixed values are sent as the ints 0 and 1, while the rank flag is sent as a bool.
            lSqlParams.AddParamItem("@IncludeBlankFlag", 0);
            lSqlParams.AddParamItem("@IncludeSourceFlag", 1);
            lSqlParams.AddParamItem("@RankableFieldsOnlyFlag", rankableFieldsOnlyFlag);
            // The null group from the shorter overloads is passed to AddParamItem as null.
            lSqlParams.AddParamItem("@ResultGroup", filterResultGroup);

            return GetSqlDataTable(lSqlParams);
        }

        #endregion
    }
}
