/*
 * Holds lookup keys for strands; FileYear cannot be null here.
 */
namespace Renvivik.Model.SubjectAssessment
{
    public class LookupSubjectAssessmentVELSStrands
    {
        public int FileYear;
        public int? SubjectAssessmentCurriculumSeq;
        public string SubjectAssessmentCurriculumCode;
    }
}
