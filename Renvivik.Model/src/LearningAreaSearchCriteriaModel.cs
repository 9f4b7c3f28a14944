/*
 * Carries the learning area search filters on BaseCriteriaModel with no logic; LearningAreasSeq
 * starts at 0 and the strings start at null.
 */
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model
{
    public class LearningAreaSearchCriteriaModel : BaseCriteriaModel
    {
        public string FileType { get; set; }
        public string FileYear { get; set; }
        public string FileSemester { get; set; }
        public string Campus { get; set; }
        public string LearningAreaCode { get; set; }
        public int LearningAreasSeq { get; set; }
        public string Description { get; set; }
        public string ActiveFlag { get; set; }
    }
}
