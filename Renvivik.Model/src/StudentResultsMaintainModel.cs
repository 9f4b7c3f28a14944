/*
 * TCausingChanges records one control's ID with its before and after text.
 * StuResultsMaintParamsModel is a bag of public fields whose constructor sets fixed defaults. The
 * fields include a ControlsCausingChanges list of those records.
 */
using System;
using System.Collections.Generic;

namespace Renvivik.Model {
    public class TCausingChanges {
        public string ControlId;
        public string FromValue;
        public string ToValue;
        public bool CRLFRemoved;

        public TCausingChanges() {
            // The strings start as empty rather than null, so they can be compared or concatenated
            // without null checks.
            ControlId = FromValue = ToValue = "";
            CRLFRemoved = false;
        }
    }

    public class StuResultsMaintParamsModel {
        #region Get Set
        public bool UseTopicCommentFlag;
        public bool UsePrintFlag;
        public bool CreateFlag;
        public bool PostFlag;
        public bool ForceResultCalculationFlag;
        public bool UseResultDateFlag;
        public bool OverallCommentFlag;
        public bool PrintFlag;
        public int StudentAssessmentResultsSeq;
        public int ID;
        public int FileYear;
        public int FileSemester;
        public int AreaSeq;
        public string FileType;
        public string ResultClassification;
        public string ClassCode;
        public string ClassCampus;
        public string Result;
        public string TopicComment;
        public bool MarkbookFlag;
        public int StaffID;
        public DateTime? ResultDate;
        public int? SubjectClassesSeq;
        public int? SubjectAssessmentAreaGUID;
        public DateTime? OriginalRetrievedDate;
        public string PelnoVioSaveMode;
        /// <summary>
        /// The constructor leaves this list null, so a caller must create it before adding entries.
        /// </summary>
        public List<TCausingChanges> ControlsCausingChanges;
        public bool OverwriteFlag;
        public bool CalculateResultsFlag;
        #endregion
        public StuResultsMaintParamsModel() {
            UseTopicCommentFlag = UsePrintFlag = CreateFlag = PostFlag = ForceResultCalculationFlag = UseResultDateFlag = OverallCommentFlag = PrintFlag = MarkbookFlag = CalculateResultsFlag = false;
            // These ints start at -1, which sets them apart from a field that was never assigned
            // and would read 0.
            StudentAssessmentResultsSeq = ID = FileYear = FileSemester = AreaSeq = StaffID = -1;
            FileType = ResultClassification = ClassCode = ClassCampus = Result = TopicComment = "";
            ResultDate = OriginalRetrievedDate = null;
            SubjectClassesSeq = null;
            // Unlike SubjectClassesSeq, this starts at 0 rather than null, so HasValue is true
            // from the start.
            SubjectAssessmentAreaGUID = 0;
            PelnoVioSaveMode = "";
            // OverwriteFlag is the only flag that defaults to true.
            OverwriteFlag = true;
        }
    }
}
