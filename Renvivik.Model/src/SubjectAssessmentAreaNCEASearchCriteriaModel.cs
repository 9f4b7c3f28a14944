/*
 * Search criteria extending BaseCriteriaModel.
 */
namespace Renvivik.Model
{
    public class SubjectAssessmentAreaNCEASearchCriteriaModel : BaseCriteriaModel
    {
        /// <summary>
        /// Each own filter is nullable, so an unset filter can be told apart from 0, false or an
        /// empty string.
        /// </summary>
        public int? FileYear { get; set; }

        /// <summary>
        /// References the IID column from LuSubjectAssessmentAreaNCEA
        /// </summary>
        public int? StandardNumber { get; set; }

        public int? StandardVersion { get; set; }

        public string StandardLanguage { get; set; }

        public string StandardTitle { get; set; }

        public string FieldName { get; set; }

        public string SubfieldName { get; set; }

        public string DomainName { get; set; }

        public int? LinkSeq { get; set; }

        /// <summary>
        /// These nullable flags are three-state: null, true or false.
        /// </summary>
        public bool? ActiveOnlyFlag { get; set; }

        public bool? IncludeAllVersionsFlag { get; set; }

        public int? Level { get; set; }
    }
}
