/*
 * Holds lookup keys for domains, all nullable except the strand and curriculum codes.
 */
namespace Renvivik.Model.SubjectAssessment
{
    public class LookupSubjectAssessmentVELSDomains
    {

        public int? FileYear ;
        public string StrandCode;
        public int? SubjectAssessmentVELSStrandsSeq;
        public int? SubjectAssessmentCurriculumSeq;
        public string SubjectAssessmentCurriculumCode;
    }
}
