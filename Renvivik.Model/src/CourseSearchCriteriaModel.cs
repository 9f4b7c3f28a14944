/*
 * Carries the filters for a course search on top of BaseCriteriaModel; the constructor's default
 * is its only logic.
 */
namespace Renvivik.Model
{
    public class CourseSearchCriteriaModel : BaseCriteriaModel
    {
        public string FileType { get; set; }

        public string Campus { get; set; }

        public string CoursesCode { get; set; }

        public int CoursesSeq { get; set; }

        public string CourseDescription { get; set; }

        public int LinkedCoursesSeq { get; set; }

        public int CommissionLinkCoursesSeq { get; set; }

        public string ActiveCourses { get; set; }

        public int LastSelectedCoursesSeq { get; set; }

        public CourseSearchCriteriaModel()
        {
            // Only this sequence starts at -1; CoursesSeq, LinkedCoursesSeq and
            // CommissionLinkCoursesSeq keep the int default of 0.
            LastSelectedCoursesSeq = -1;
        }
    }
}
