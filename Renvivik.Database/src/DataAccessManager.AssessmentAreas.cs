#region ++++++++++++++++++++ Header ++++++++++++++++++++

using System;
using System.Data;
using System.Data.SqlTypes;

using Renvivik.Model;
using Renvivik.Extensions;
using Renvivik.Common;
using System.Web.UI.HtmlControls;
using ListItem = System.Web.UI.WebControls.ListItem;
using HtmlTable = System.Web.UI.HtmlControls.HtmlTable;

#endregion Header

namespace Renvivik.Database
{
    /// <summary>
    /// The data access namespace is encapsulated in the shared project not in the app.
    /// </summary>
    /// 
    public static partial class DataAccessManager

    {
        public static DataTable GetSubjectAssessmentAreasAllDataTable(int aSubjectAssessmentAreaGUID, bool includeBlankFlag, bool includeSourceFlag
            , int staffAssessmentMarkbookSeq
            )
        {
            // Reads areas through the same procedure as GetSubjectAssessmentAreasManyDataSet. Here
            // the key is the area GUID plus a markbook sequence, where that method uses a subject
            // assessments sequence.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreas");

            paramList.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);
            paramList.AddParamItem("@IncludeBlankFlag", includeBlankFlag);
            paramList.AddParamItem("@IncludeSourceFlag", includeSourceFlag);
            // Only this overload sends @StaffAssessmentMarkbookSeq. The "many" overload leaves it
            // out.
            paramList.AddParamItem("@StaffAssessmentMarkbookSeq", staffAssessmentMarkbookSeq);
            // Only the first result set is returned as a DataTable. Use the DataSet overload when
            // the procedure's other result sets are needed.
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment area formula check.
        /// </summary>
        /// <param name="aResultCalculationFormula">a result calculation formula.</param>
        /// <param name="aSubjectAssessmentAreaGUID">a subject assessment area GUID.</param>
        /// <param name="aSubjectAssessmentsSeq">a subject assessments seq.</param>
        /// <param name="aMessage">a message.</param>
        /// <param name="aDebugPrintFlag">a debug print flag.</param>
        /// <param name="aParameters">a parameters.</param>
        /// <returns>The @Message output value.</returns>
        public static string GetSubjectAssessmentAreaFormulaCheck(string aResultCalculationFormula,
                                                        int? aSubjectAssessmentAreaGUID,
                                                        int? aSubjectAssessmentsSeq,
                                                        string aMessage,
                                                        bool? aDebugPrintFlag,                                                
                                                        string aParameters
                                                        )
        {
            // Runs the formula check without returning any rows. The result is the text the
            // procedure writes to @Message.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spgSubjectAssessmentAreaFormulaCheck");
            paramList.AddParamItem("@ResultCalculationFormula", aResultCalculationFormula);
            // Both keys are nullable, so the check can run against an area, against a subject
            // assessment, or against neither.
            paramList.AddParamItem("@SubjectAssessmentAreaGUID", aSubjectAssessmentAreaGUID);
            paramList.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);
            // aMessage goes in with Output direction, so what the caller passes is not what comes
            // back. The return value is whatever the procedure leaves in @Message after
            // ExecuteSQL.
            paramList.AddParamItem("@Message", aMessage, ParameterDirection.Output);
            // A null aDebugPrintFlag is passed through as null, not as false.
            paramList.AddParamItem("@DebugPrintFlag", aDebugPrintFlag);
            // @Parameters is also registered as an output, but only @Message is read below. Any
            // @Parameters value is dropped when this method returns.
            paramList.AddParamItem("@Parameters", aParameters, ParameterDirection.Output);

            // Output values can only be read after the command has run, so this call must come
            // before OutputParamValue.
            ExecuteSQL(paramList);
            // ToString turns the @Message output into the string returned to the caller.
            return paramList.OutputParamValue("@Message").ToString();
        }

        /// <summary>
        /// Gets the subject assessment areas many data set.
        /// </summary>
        /// <param name="aSubjectAssessmentsSeq">a subject assessments seq.</param>
        /// <param name="aIncludeBlankFlag">a include blank flag.</param>
        /// <param name="aIncludeSourceFlag">a include source flag.</param>
        public static DataSet GetSubjectAssessmentAreasManyDataSet(int aSubjectAssessmentsSeq, bool aIncludeBlankFlag, bool aIncludeSourceFlag)
        {
            // Same procedure as GetSubjectAssessmentAreasAllDataTable, keyed here by subject
            // assessments sequence. GetSqlDataSet keeps every result set the procedure returns.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreas");
            paramList.AddParamItem("@SubjectAssessmentsSeq", aSubjectAssessmentsSeq);
            paramList.AddParamItem("@IncludeBlankFlag", aIncludeBlankFlag);
            paramList.AddParamItem("@IncludeSourceFlag", aIncludeSourceFlag);            
            // Returns every result set, not just the first, unlike the single-area read.
            return GetSqlDataSet(paramList);
        }

        /// <summary>
        /// Inserts the subject assessment areas.
        /// </summary>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        /// <param name="aHeading">a heading.</param>
        /// <param name="aInsertAreaSeqFlag">a insert area seq flag.</param>
        /// <param name="aAreaSeq">a area seq.</param>
        /// <param name="aResultType">a result type.</param>
        /// <param name="aOverallFlag">a overall flag.</param>
        /// <param name="aOverallSeq">a overall seq.</param>
        /// <param name="aResultGroup">a result group.</param>
        /// <param name="aLinkSeq">a link seq.</param>
        /// <example><code>InsertSubjectAssessmentAreas("VELS", 2012, 1, "", "ASSESS", "Description", 0, 1, "S", 1, 1, "", 1);</code>
        ///</example>
        public static void InsertSubjectAssessmentAreas(string aFileType,
                                                        int aFileYear,
                                                        int aFileSemester,
                                                        string aClassCampus,
                                                        string aAssessmentCode,
                                                        string aHeading,                                                        
                                                        int aInsertAreaSeqFlag,
                                                        int aAreaSeq,
                                                        string aResultType,
                                                        int aOverallFlag,
                                                        int aOverallSeq,
                                                        string aResultGroup,
                                                        int? aLinkSeq)
        {
            // The insert is keyed by file type, year, semester, campus and assessment code. Each
            // value must match an existing subject assessment for the new area to attach to it.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spiSubjectAssessmentAreas");
            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);
            paramList.AddParamItem("@Heading", aHeading);
            // aInsertAreaSeqFlag and aAreaSeq go together. In the documented example the flag is 0
            // and the area sequence is 1.
            paramList.AddParamItem("@InsertAreaSeqFlag", aInsertAreaSeqFlag);
            paramList.AddParamItem("@AreaSeq", aAreaSeq);
            paramList.AddParamItem("@ResultType", aResultType);
            paramList.AddParamItem("@OverallFlag", aOverallFlag);
            paramList.AddParamItem("@OverallSeq", aOverallSeq);
            paramList.AddParamItem("@ResultGroup", aResultGroup);
            // aLinkSeq is nullable and is the only optional key here. A null value is sent as
            // null.
            paramList.AddParamItem("@LinkSeq", aLinkSeq);
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Gets the subject assessment area awards.
        /// </summary>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        /// <param name="aAreaSeq">a area seq.</param>
        /// <returns>The subject assessment area awards.</returns>
        public static DataTable GetSubjectAssessmentAreaAwards(string aFileType,
                                                        int aFileYear,
                                                        int aFileSemester,
                                                        string aClassCampus,
                                                        string aAssessmentCode,
                                                        int aAreaSeq)
        {
            // Awards are looked up by the same six-part key used when an area is inserted, so the
            // area sequence must belong to that assessment.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentAreaAwards");            
            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);
            paramList.AddParamItem("@AreaSeq", aAreaSeq);            
             return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Inserts the subject assessment area award.
        /// </summary>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        /// <param name="aAreaSeq">a area seq.</param>
        /// <param name="aAwardCode">a award code.</param>
        /// <param name="aYearLevelGroup">a year level group.</param>
        /// <param name="aResult">a result.</param>
        /// <param name="aPoints">a points.</param>
        /// <example><code>InsertSubjectAssessmentAreaAward("VELS", 2012, 1, "", "ASSESS", 1, "", "", "E", 0);</code>
        ///</example>
        public static void InsertSubjectAssessmentAreaAward(string aFileType,
                                                            int? aFileYear,
                                                            int? aFileSemester,
                                                            string aClassCampus ,
                                                            string aAssessmentCode ,
                                                            int? aAreaSeq ,
                                                            string aAwardCode ,
                                                            string aYearLevelGroup ,
                                                            string aResult ,
                                                            int? aPoints)
        {
            // Every key here is nullable or a string, so callers can send nulls. How missing keys
            // are handled is decided by the procedure.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spiSubjectAssessmentAreaAwards");
            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);
            paramList.AddParamItem("@AreaSeq", aAreaSeq);
            paramList.AddParamItem("@AwardCode", aAwardCode);
            paramList.AddParamItem("@YearLevelGroup", aYearLevelGroup);
            paramList.AddParamItem("@Result", aResult);
            // aPoints is nullable. In the documented example it is 0, with result "E".
            paramList.AddParamItem("@Points", aPoints);
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Deletes the subject assessment area award.
        /// </summary>
        /// <param name="aSubjectAssessmentAreaAwardsSeq">a subject assessment area awards seq.</param>
        public static void DeleteSubjectAssessmentAreaAward(int aSubjectAssessmentAreaAwardsSeq)
        {
            // Deletes a single award row, picked out by its own sequence number.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spdSubjectAssessmentAreaAwards");
            paramList.AddParamItem("@SubjectAssessmentAreaAwardsSeq", aSubjectAssessmentAreaAwardsSeq);
            // @VerifyOnlyFlag is fixed at 0, so this call always performs the delete. It never
            // uses the procedure's verify-only mode.
            paramList.AddParamItem("@VerifyOnlyFlag", 0);
            ExecuteSQL(paramList);
        }


        /// <summary>
        /// Updates the subject assessment area award.
        /// </summary>
        /// <param name="subjectAssessmentAreaAwardsSeq">a subject assessment area awards seq.</param>
        /// <param name="result">a result.</param>
        /// <param name="points">a points.</param>
        /// <param name="awardCode">a award code.</param>
        /// <param name="yearLevelGroup">a year level group.</param>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileYear">The file year.</param>
        /// <param name="fileSemester">The file semester.</param>
        /// <param name="classCampus">The class campus.</param>
        public static void UpdateSubjectAssessmentAreaAward(int subjectAssessmentAreaAwardsSeq,                                                            
                                                            string result,
                                                            int points,
                                                            string awardCode,
                                                            string yearLevelGroup,
                                                            string fileType,
                                                            int fileYear,
                                                            int fileSemester,
                                                            string classCampus)
        {
            // Updates one award, picked out by its own sequence number. The file type, year,
            // semester and campus values are sent along with it.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spuSubjectAssessmentAreaAward");
            paramList.AddParamItem("@SubjectAssessmentAreaAwardsSeq", subjectAssessmentAreaAwardsSeq);
            paramList.AddParamItem("@Result", result);
            // points is a plain int here, so this update can never send a null, even though the
            // insert accepts null points.
            paramList.AddParamItem("@Points", points); 
            paramList.AddParamItem("@AwardCode", awardCode);
            paramList.AddParamItem("@YearLevelGroup", yearLevelGroup);   
            paramList.AddParamItem("@FileType", fileType);
            paramList.AddParamItem("@FileYear", fileYear);
            paramList.AddParamItem("@FileSemester", fileSemester);
            paramList.AddParamItem("@ClassCampus", classCampus);            
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Updates the subject assessment area formula.
        /// </summary>
        /// <param name="areaSeq">a area seq.</param>        
        /// <param name="resultCalculationFormula">a result calculation formula.</param>        
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileYear">The file year.</param>
        /// <param name="fileSemester">The file semester.</param>
        /// <param name="classCampus">The class campus.</param>
        /// <param name="assessmentCode">The assessment code.</param>        
        /// <param name="oldResultCalculationFormula">The old result calculation formula.</param>        
        /// <param name="resultType">Type of the result.</param>
        /// <param name="weightingFactor">The weighting factor.</param>
        /// <param name="markOutOf">The mark out of.</param>
        /// <param name="resultCalculationDecimalPlaces">The result calculation decimal places.</param>
        /// <param name="resultCalculationDecimalPlacesFixedFlag">if set to <c>true</c> [result calculation decimal places fixed flag].</param>
        /// <param name="resultCalculationDecimalPlacesTruncateFlag">if set to <c>true</c> [result calculation decimal places truncate flag].</param>
        /// <param name="summariseToSeq">The summarise to seq.</param>
        public static void UpdateSubjectAssessmentAreaFormula(int areaSeq,
                                                                string resultCalculationFormula,
                                                                string fileType,
                                                                int fileYear,
                                                                int fileSemester,
                                                                string classCampus,
                                                                string assessmentCode,
                                                                string oldResultCalculationFormula,
                                                                string resultType,
                                                                decimal weightingFactor,
                                                                int markOutOf,
                                                                int? resultCalculationDecimalPlaces,
                                                                bool resultCalculationDecimalPlacesFixedFlag,
                                                                bool resultCalculationDecimalPlacesTruncateFlag,
                                                                int? summariseToSeq)
        {
            // Both the new and the old formula text are sent, so the procedure can compare the
            // two.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spuSubjectAssessmentFormula");
            paramList.AddParamItem("@AreaSeq", areaSeq);
            paramList.AddParamItem("@ResultCalculationFormula", resultCalculationFormula);
            paramList.AddParamItem("@FileType", fileType);
            paramList.AddParamItem("@FileYear", fileYear);
            paramList.AddParamItem("@FileSemester", fileSemester);
            paramList.AddParamItem("@ClassCampus", classCampus);
            paramList.AddParamItem("@AssessmentCode", assessmentCode);
            // Pass the formula exactly as it was read before editing. Passing the new text here
            // would make the old and new values the same.
            paramList.AddParamItem("@OldResultCalculationFormula", oldResultCalculationFormula);
            paramList.AddParamItem("@ResultType", resultType);
            // The weighting factor is a decimal, so fractional weights such as 0.5 are kept.
            paramList.AddParamItem("@WeightingFactor", weightingFactor);
            paramList.AddParamItem("@MarkOutOf", markOutOf);
            // A null decimal-places value is sent as null. The fixed and truncate flags that
            // follow are always sent as true or false.
            paramList.AddParamItem("@ResultCalculationDecimalPlaces", resultCalculationDecimalPlaces);
            paramList.AddParamItem("@ResultCalculationDecimalPlacesFixedFlag", resultCalculationDecimalPlacesFixedFlag);
            paramList.AddParamItem("@ResultCalculationDecimalPlacesTruncateFlag", resultCalculationDecimalPlacesTruncateFlag);
            // summariseToSeq is nullable, so an area need not summarise into another one.
            paramList.AddParamItem("@SummariseToSeq", summariseToSeq);
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Updates the staff assessment mark book formula.
        /// </summary>
        /// <param name="staffAssessmentMarkbookSeq">a staff assessment markbook seq.</param>        
        /// <param name="resultCalculationFormula">a result calculation formula.</param>
        /// <param name="resultType">Type of the result.</param>
        /// <param name="weightingFactor">The weighting factor.</param>
        /// <param name="markOutOf">The mark out of.</param>
        /// <param name="resultCalculationDecimalPlaces">The result calculation decimal places.</param>
        /// <param name="resultCalculationDecimalPlacesFixedFlag">if set to <c>true</c> [result calculation decimal places fixed flag].</param>
        /// <param name="resultCalculationDecimalPlacesTruncateFlag">if set to <c>true</c> [result calculation decimal places truncate flag].</param>
        /// <param name="summariseToAssessmentAreaSeq">The summarise to assessment area seq.</param>
        public static void UpdateStaffAssessmentMarkBookFormula(int staffAssessmentMarkbookSeq,                                                                
                                                                string resultCalculationFormula,                                                                
                                                                string resultType,
                                                                decimal weightingFactor,
                                                                int markOutOf,
                                                                int? resultCalculationDecimalPlaces,
                                                                bool resultCalculationDecimalPlacesFixedFlag,
                                                                bool resultCalculationDecimalPlacesTruncateFlag,
                                                                int? summariseToAssessmentAreaSeq)
        {
            // This is the markbook counterpart of UpdateSubjectAssessmentAreaFormula. It is keyed
            // by a single markbook sequence instead of the assessment key, and it sends no old
            // formula.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spuStaffAssessmentMarkBookFormula");
            paramList.AddParamItem("@StaffAssessmentMarkbookSeq", staffAssessmentMarkbookSeq);
            paramList.AddParamItem("@ResultCalculationFormula", resultCalculationFormula);
            paramList.AddParamItem("@ResultType", resultType);
            paramList.AddParamItem("@WeightingFactor", weightingFactor);
            paramList.AddParamItem("@MarkOutOf", markOutOf);
            paramList.AddParamItem("@ResultCalculationDecimalPlaces", resultCalculationDecimalPlaces);
            paramList.AddParamItem("@ResultCalculationDecimalPlacesFixedFlag", resultCalculationDecimalPlacesFixedFlag);
            paramList.AddParamItem("@ResultCalculationDecimalPlacesTruncateFlag", resultCalculationDecimalPlacesTruncateFlag);
            // The target is named @SummariseToAssessmentAreaSeq here, while the area formula
            // update uses @SummariseToSeq. Keep each name with its own procedure.
            paramList.AddParamItem("@SummariseToAssessmentAreaSeq", summariseToAssessmentAreaSeq);            
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Gets the subject assessment area domain summarise.
        /// The created date is returned through an out parameter.
        /// </summary>
        /// <param name="aCreatedDate">a created date.</param>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        public static DataTable GetSubjectAssessmentAreaDomainSummarise(out DateTime aCreatedDate, string aFileType, int? aFileYear, int? aFileSemester, string aClassCampus, string aAssessmentCode)
        {
            // Returns the domain summarise rows together with a created date taken from the stored
            // procedure's @CreatedDate output. Callers pass this date back to
            // UpdateSubjectAssessmentAreaDomainSummarise, so it must be kept with the rows it came
            // from.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentDomainSummarise");

            // @CreatedDate is an output only, so no value goes in. If the procedure hands back a
            // null reference, Convert.ToDateTime turns it into DateTime.MinValue rather than
            // throwing.
            paramList.AddParamItem("@CreatedDate", null, ParameterDirection.Output);

            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);

            // The @CreatedDate output is read only after GetSqlDataTable returns, because ADO.NET
            // fills output parameters only once the result set has been fully read and the reader
            // closed. Reading it before this call would give no value.
            var dt = GetSqlDataTable(paramList);
            // WE MUST now reassign aCreatedDate Value from SQL to perform updates...
            aCreatedDate = Convert.ToDateTime(paramList.OutputParamValue("@CreatedDate"));
            return dt;
        }

        /// <summary>
        /// Updates the subject assessment area domain summarise.
        /// </summary>
        /// <param name="aCreatedDate">a created date.</param>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        /// <param name="aStrandCode">a strand code.</param>
        /// <param name="aDomainCode">a domain code.</param>
        /// <param name="aSummariseFlag">a summarise flag.</param>
        public static void UpdateSubjectAssessmentAreaDomainSummarise(DateTime aCreatedDate,
                                                                        string aFileType, 
                                                                        int? aFileYear,
                                                                        int? aFileSemester,
                                                                        string aClassCampus,
                                                                        string aAssessmentCode,
                                                                        string aStrandCode,
                                                                        string aDomainCode,
                                                                        bool aSummariseFlag                                                                       
                                                                        )
        {
            // aCreatedDate is expected to be the value returned by
            // GetSubjectAssessmentAreaDomainSummarise for the same file type, year, semester,
            // campus and assessment code. Send that value unchanged so this update matches the
            // rows that were read.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spuSubjectAssessmentAreaDomainSummarise");
           
            // This is the created date returned by the earlier read, sent back as an input, not a
            // new timestamp.
            paramList.AddParamItem("@CreatedDate", aCreatedDate);
            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);
            paramList.AddParamItem("@StrandCode", aStrandCode);
            paramList.AddParamItem("@DomainCode", aDomainCode);
            paramList.AddParamItem("@SummariseFlag", aSummariseFlag);           
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Gets the subject assessment area materials.
        /// </summary>
        /// <param name="aFileType">a file type.</param>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aFileSemester">a file semester.</param>
        /// <param name="aClassCampus">a class campus.</param>
        /// <param name="aAssessmentCode">a assessment code.</param>
        /// <param name="aAreaCode">a area code.</param>
        /// <param name="aID">a ID.</param>
        /// <returns>The subject assessment area materials.</returns>
        public static DataTable GetSubjectAssessmentAreaMaterials(string aFileType,
                                                                          int? aFileYear,
                                                                          int? aFileSemester,
                                                                          string aClassCampus ,
                                                                          string aAssessmentCode ,
                                                                          int aAreaCode,
                                                                          int aID)
        {
            // Reads the materials set through dbo.spSubjectAssessmentMatSet.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spSubjectAssessmentMatSet");
            paramList.AddParamItem("@FileType", aFileType);
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@FileSemester", aFileSemester);
            paramList.AddParamItem("@ClassCampus", aClassCampus);
            paramList.AddParamItem("@AssessmentCode", aAssessmentCode);
            // The aAreaCode argument is what gets sent as @AreaSeq.
            paramList.AddParamItem("@AreaSeq", aAreaCode);
            // aID is always sent, because it is a plain int and not nullable.
            paramList.AddParamItem("@ID", aID);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the materials.
        /// </summary>        
        /// <param name="aCampus">a campus.</param>
        /// <param name="aMaterialCode">a material code.</param>
        /// <param name="aDescription">a description.</param>        
        /// <param name="aMaterialSeq">a material seq.</param>
        /// <returns>The matching materials.</returns>
        public static DataTable GetMaterials(string aCampus, string aMaterialCode, string aDescription, int? aMaterialSeq)
        {
            // Each filter argument is passed as given. aMaterialSeq is nullable, so it can be left
            // out.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsMaterials");            
            paramList.AddParamItem("@Campus", aCampus);
            paramList.AddParamItem("@MaterialCode", aMaterialCode);
            paramList.AddParamItem("@Description", aDescription);
            paramList.AddParamItem("@MaterialSeq", aMaterialSeq);            
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Inserts the subject assessment material.
        /// </summary>
        /// <param name="fileType">Type of the file.</param>
        /// <param name="fileYear">The file year.</param>
        /// <param name="fileSemester">The file semester.</param>
        /// <param name="classCampus">The class campus.</param>
        /// <param name="assessmentCode">The assessment code.</param>
        /// <param name="areaSeq">a area seq.</param>
        /// <param name="materialCampus">a material campus.</param>
        /// <param name="materialCode">a material code.</param>
        /// <param name="materialSeq">a material seq.</param>
        /// <example><code>InsertSubjectAssessmentMaterial("VELS", 2012, 1, "", "ASSESS", 1, "", "", 1)</code></example>
        public static void InsertSubjectAssessmentMaterial(string fileType,
                                                        int fileYear,
                                                        int fileSemester,
                                                        string classCampus,
                                                        string assessmentCode,
                                                        int areaSeq,
                                                        string materialCampus,
                                                        string materialCode,
                                                        int materialSeq)
        {
            // Adds a material to an assessment area through the insert procedure.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spiSubjectAssessmentMaterial");
            paramList.AddParamItem("@FileType", fileType);
            paramList.AddParamItem("@FileYear", fileYear);
            paramList.AddParamItem("@FileSemester", fileSemester);
            paramList.AddParamItem("@ClassCampus", classCampus);
            paramList.AddParamItem("@AssessmentCode", assessmentCode);
            paramList.AddParamItem("@AreaSeq", areaSeq);
            paramList.AddParamItem("@MaterialCampus", materialCampus);
            paramList.AddParamItem("@MaterialCode", materialCode);
            // The materialSeq argument is not sent. The procedure always receives the literal 0
            // for @MaterialSeq.
            paramList.AddParamItem("@MaterialSeq", 0); //Material seq = 0 to perform an INSERT (Not update)
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Deletes the subject assesment area materials.
        /// </summary>
        /// <param name="classCampus">The class campus.</param>
        /// <param name="assessmentCode">The assessment code.</param>
        /// <param name="areaSeq">a area seq.</param>        
        /// <param name="materialSeq">a material seq.</param>
        public static void DeleteSubjectAssesmentAreaMaterials(string classCampus,
                                                       string assessmentCode,
                                                       int areaSeq,
                                                       int materialSeq)
        {
            // The delete is keyed by campus, assessment code, area sequence and material sequence
            // only. File type, year and semester are not part of it.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spdSubjectAssessmentMaterial");
            
            paramList.AddParamItem("@ClassCampus", classCampus);
            paramList.AddParamItem("@AssessmentCode", assessmentCode);
            paramList.AddParamItem("@AreaSeq", areaSeq);
            paramList.AddParamItem("@MaterialSeq", materialSeq);            
            ExecuteSQL(paramList);
        }

        /// <summary>
        /// Gets the assessment area report result type.
        /// </summary>
        /// <param name="aCode">a code.</param>
        public static DataTable GetAssessmentAreaReportResultType(string aCode)
        {
            
            // Looks up the report result type for a single code.
            var paramList = GetRenvivikSqlParams("dbo.spsGetReportResultType");
            paramList.AddParamItem("@Code", aCode);            
            return GetSqlDataTable(paramList);            
        }

        /// <summary>
        /// Gets the subject assessment VELS.
        /// </summary>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aStrandCode">a strand code.</param>
        /// <param name="aStrandDescription">a strand description.</param>
        /// <param name="aDomainCode">a domain code.</param>
        /// <param name="aDomainDescription">a domain description.</param>
        /// <param name="aDimensionCode">a dimension code.</param>
        /// <param name="aDimensionDescription">a dimension description.</param>
        public static DataTable GetSubjectAssessmentVELS(int aFileYear,
                                                        string aStrandCode,
                                                        string aStrandDescription,
                                                        string aDomainCode,
                                                        string aDomainDescription,
                                                        string aDimensionCode,
                                                        string aDimensionDescription)
        {
            // The seven-argument overload of the VELS lookup. It sends no curriculum code,
            // sequence or pathway, so the procedure gets no values for those parameters.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentVELS");
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@StrandCode", aStrandCode);
            paramList.AddParamItem("@StrandDescription", aStrandDescription);
            paramList.AddParamItem("@DomainCode", aDomainCode);
            paramList.AddParamItem("@DomainDescription", aDomainDescription);
            paramList.AddParamItem("@DimensionCode", aDimensionCode);
            paramList.AddParamItem("@DimensionDescription", aDimensionDescription);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment vels.
        /// </summary>
        /// <param name="aFileYear">a file year.</param>
        /// <param name="aStrandCode">a strand code.</param>
        /// <param name="aStrandDescription">a strand description.</param>
        /// <param name="aDomainCode">a domain code.</param>
        /// <param name="aDomainDescription">a domain description.</param>
        /// <param name="aDimensionCode">a dimension code.</param>
        /// <param name="aDimensionDescription">a dimension description.</param>
        /// <param name="aCurriculumCode">a curriculum code.</param>
        /// <param name="aSequence">a sequence.</param>
        /// <param name="aPathway">a pathway.</param>
        public static DataTable GetSubjectAssessmentVELS(int aFileYear,
                                                string aStrandCode,
                                                string aStrandDescription,
                                                string aDomainCode,
                                                string aDomainDescription,
                                                string aDimensionCode,
                                                string aDimensionDescription,
                                                string aCurriculumCode,                                                
                                                string aSequence,
                                                string aPathway)
        {
            // The ten-argument overload calls the same procedure and also sends curriculum code,
            // sequence and pathway.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentVELS");
            paramList.AddParamItem("@FileYear", aFileYear);
            paramList.AddParamItem("@StrandCode", aStrandCode);
            paramList.AddParamItem("@StrandDescription", aStrandDescription);
            paramList.AddParamItem("@DomainCode", aDomainCode);
            paramList.AddParamItem("@DomainDescription", aDomainDescription);
            paramList.AddParamItem("@DimensionCode", aDimensionCode);
            paramList.AddParamItem("@DimensionDescription", aDimensionDescription);
            paramList.AddParamItem("@CurriculumCode", aCurriculumCode);
            // aSequence is passed as a string here, not as a number.
            paramList.AddParamItem("@Sequence", aSequence);
            paramList.AddParamItem("@Pathway", aPathway);            
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment curriculum frameworks.
        /// </summary>
        /// <param name="aFileYear">a file year.</param>
        public static DataTable GetSubjectAssessmentCurriculumFrameworks(int aFileYear)
        {
            // Lists curriculum frameworks for one file year.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentCurriculum");
            paramList.AddParamItem("@FileYear", aFileYear);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment curriculum area groups.
        /// </summary>
        /// <param name="aFileYear">a file year.</param>
        public static DataTable GetSubjectAssessmentCurriculumAreaGroups(int aFileYear)
        {
            // Calls the strands lookup with only @FileYear set. The model overload below also
            // sends the curriculum sequence and code.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.LookupSubjectAssessmentVELSStrands");
            paramList.AddParamItem("@FileYear", aFileYear);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment curriculum area groups (VELS strands) for the given lookup model.
        /// </summary>
        /// <param name="lookupSubjectAssessmentVELSStrands">The lookup subject assessment VELS strands.</param>
        public static DataTable GetSubjectAssessmentCurriculumAreaGroups(Renvivik.Model.SubjectAssessment.LookupSubjectAssessmentVELSStrands lookupSubjectAssessmentVELSStrands)
        {
            // Same procedure as the year-only overload. The three values come from the lookup
            // model, so the model must not be null.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.LookupSubjectAssessmentVELSStrands");

            paramList.AddParamItem("@FileYear", lookupSubjectAssessmentVELSStrands.FileYear);
            paramList.AddParamItem("@SubjectAssessmentCurriculumSeq", lookupSubjectAssessmentVELSStrands.SubjectAssessmentCurriculumSeq);
            paramList.AddParamItem("@SubjectAssessmentCurriculumCode", lookupSubjectAssessmentVELSStrands.SubjectAssessmentCurriculumCode);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment VELS domains for the given lookup model.
        /// </summary>
        /// <param name="lookupSubjectAssessmentVELSDomains">The lookup subject assessment VELS domains.</param>
        public static DataTable GetSubjectAssessmentVELSDomains(Renvivik.Model.SubjectAssessment.LookupSubjectAssessmentVELSDomains lookupSubjectAssessmentVELSDomains)

        {
            // Filters domains by year, strand code, strand sequence and curriculum sequence and
            // code, all taken from the model.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.LookupSubjectAssessmentVELSDomains");
            paramList.AddParamItem("@FileYear", lookupSubjectAssessmentVELSDomains.FileYear);
            paramList.AddParamItem("@StrandCode", lookupSubjectAssessmentVELSDomains.StrandCode);          
            paramList.AddParamItem("@SubjectAssessmentVELSStrandsSeq", lookupSubjectAssessmentVELSDomains.SubjectAssessmentVELSStrandsSeq);            
            paramList.AddParamItem("@SubjectAssessmentCurriculumSeq", lookupSubjectAssessmentVELSDomains.SubjectAssessmentCurriculumSeq);
            paramList.AddParamItem("@SubjectAssessmentCurriculumCode", lookupSubjectAssessmentVELSDomains.SubjectAssessmentCurriculumCode);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the subject assessment NCEA standards.
        /// </summary>
        /// <param name="search">The search criteria.</param>
        public static System.Data.DataTable GetSubjectAssessmentNCEA(SubjectAssessmentAreaNCEASearchCriteriaModel search)
        {

            // Every search field is sent as it is, so the criteria model must not be null.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentNCEAStandards");
            paramList.AddParamItem("@FileYear", search.FileYear);
            paramList.AddParamItem("@StandardNumber", search.StandardNumber);
            paramList.AddParamItem("@StandardVersion", search.StandardVersion);
            paramList.AddParamItem("@StandardLanguage", search.StandardLanguage);
            paramList.AddParamItem("@StandardTitle", search.StandardTitle);
            paramList.AddParamItem("@FieldName", search.FieldName);
            paramList.AddParamItem("@SubfieldName", search.SubfieldName);
            paramList.AddParamItem("@DomainName", search.DomainName);
            paramList.AddParamItem("@LinkSeq", search.LinkSeq);
            paramList.AddParamItem("@ActiveOnlyFlag", search.ActiveOnlyFlag);
            // @ActiveOnlyFlag and @IncludeAllVersionsFlag are sent separately, so they can be
            // combined in any way.
            paramList.AddParamItem("@IncludeAllVersionsFlag", search.IncludeAllVersionsFlag);
            paramList.AddParamItem("@Level", search.Level);
            return GetSqlDataTable(paramList);
        }

        /// <summary>
        /// Gets the NZCER table.
        /// </summary>
        /// <param name="fileYear">Year of the file.</param>
        /// <param name="testType">Type of the test.</param>
        /// <returns>Datatable</returns>
        public static DataTable GetSubjectAssessmentNZCER(int fileYear, string testType)
        {

            // Gets the NZCER fields for one file year and test type.
            RenvivikSqlParametersPelnoVio paramList = GetRenvivikSqlParams("dbo.spsSubjectAssessmentNZCERFields");
            paramList.AddParamItem("@FileYear", fileYear);
            paramList.AddParamItem("@TestType", testType);
            return GetSqlDataTable(paramList);

        }
    }
}
