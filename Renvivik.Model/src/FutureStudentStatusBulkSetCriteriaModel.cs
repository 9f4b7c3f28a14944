/*
 * Holds the filter criteria for setting status on many future students at once: a session ID,
 * optional date and year-level ranges, optional flags, and text filters such as campus, house,
 * tutor, gender, activity and course, plus IDCSV. The nullable flags, dates and year levels can
 * stay unset, while the strings hold the text filters.
 */
using System;

namespace Renvivik.Model
{
	public class FutureStudentStatusBulkSetCriteriaModel
	{
		public int SessionID { get; set; }
		public bool? ToBeProcessedFlag { get; set; }
		public bool? UseApplicationDataFlag { get; set; }
		public DateTime? EnrolDateFrom { get; set; }
		public DateTime? EnrolDateTo { get; set; }
		public string Campus { get; set; }
		public int? YearLevelFrom { get; set; }
		public int? YearLevelTo { get; set; }
		public string Status { get; set; }
		public bool? TagListFlag { get; set; }
		public string Priority { get; set; }
		public string Form { get; set; }
		public string House { get; set; }
		public string Tutor { get; set; }
		public string Boarder { get; set; }
		public string Gender { get; set; }
		public string Activity { get; set; }
		public string ActivityStatus { get; set; }
		public DateTime? ActivityDateFrom { get; set; }
		public DateTime? ActivityDateTo { get; set; }
		public string CourseCode { get; set; }
		public string LinkedCourse { get; set; }
		public string CourseStatus { get; set; }
		public string IDCSV { get; set; }
	}
}
