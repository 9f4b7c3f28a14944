/*
 * Criteria for finding subject assessment areas, extending BaseCriteriaModel; FileYear and
 * FileSemester are strings here, unlike the int fields in other models.
 */
namespace Renvivik.Model {
    public class SubjectAssessmentAreaSearchCriteriaModel : BaseCriteriaModel {
        public string FileType { get; set; }
        public string FileYear { get; set; }
        public string FileSemester { get; set; }
        public string Campus { get; set; }
        public string AssessmentCode { get; set; }
        public int SubjectAssessmentsSeq { get; set; }
        public string Heading { get; set; }
    }

}
