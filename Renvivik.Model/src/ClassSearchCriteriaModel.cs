/*
 * Carries the filters for a class search as plain settable properties on top of BaseCriteriaModel,
 * with no logic of its own. Strings stay null until set, IncludeStudentsLeftFlag starts false and
 * CurrentRecord starts at 0.
 */
using System.ComponentModel.DataAnnotations;

namespace Renvivik.Model
{
    public class ClassSearchCriteriaModel : BaseCriteriaModel
    {
        public string Campus { get; set; }

        public string FileType { get; set; }

        public string ClassCode { get; set; }

        public string FileYear { get; set; }

        public string FileSemester { get; set; }

        public string Description { get; set; }

        public string BoardStudiesCode { get; set; }

        public string StaffCode { get; set; }
        public string LearningArea { get; set; }
        public string YearLevel { get; set; }

        /// <summary>
        /// Holds several student IDs in one string rather than a list, and nothing in this class
        /// splits or checks it.
        /// </summary>
        public string StudentIDCsv { get; set; }

        public bool IncludeStudentsLeftFlag { get; set; }

        public int CurrentRecord { get; set; }

        public string Mode { get; set; }

        public string LearningAreaExclude { get; set; }

        public string ExcludeID { get; set; }

        public string StaffID { get; set; }
    }
}
