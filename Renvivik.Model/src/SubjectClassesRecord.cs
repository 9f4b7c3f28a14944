/*
 * Flat record of one subject class for a file year and semester: identifying codes, year levels,
 * staffing, room and location, fee and board-of-studies codes, timetable-import and lock flags,
 * and adjustment statistics. It holds values only; no member computes or checks another, so
 * related fields must be filled together by whoever builds the record.
 */
using Renvivik.Extensions;

namespace Renvivik.Model;

public class SubjectClassesRecord
{
	public short FileYear { get; set; }

	public short FileSemester { get; set; }

	/// <summary>
	/// Both year levels are nullable, so a class may carry none, one or two.
	/// </summary>
	public short? NormalYearLevel { get; set; }

	public short? NormalYearLevel2 { get; set; }

	public short FeeDefaultUnits { get; set; }

	public int SubjectClassesSeq { get; set; }

	public int? SubjectAssessmentsSeq { get; set; }

	public int? StaffID { get; set; }

	public bool TimetableImportKeepAssessFlag { get; set; }

	public bool AuthorBlockedFlag { get; set; }

	public bool CourseAutoSelectFlag { get; set; }

	public bool CoreSubjectFlag { get; set; }

	public bool TimetableImportNeverClearFlag { get; set; }

	public bool ResultsLockedFlag { get; set; }

	public bool EventActiveFlag { get; set; }

	public bool EventGroupFlag { get; set; }

	public bool MultipleStaffMarkbookFlag { get; set; }

	public decimal AdjustmentMean { get; set; }

	public decimal ReportingPeriodHours { get; set; }

	public decimal AdjustmentStandardDeviation { get; set; }

	public string? FileType { get; set; }

	public string? ClassCampus { get; set; }

	public string? ClassCode { get; set; }

	public string? Description { get; set; }

	public string? AssessmentCode { get; set; }

	public string? SubjectAssessmentsReportStyle { get; set; }

	public string? SubjectAssessmentCode { get; set; }

	public string? CopyToSem2ClassCode { get; set; }

	public string? ClassID { get; set; }

	public string? Comment { get; set; }

	public string? LanguageCode { get; set; }

	public string? LearningAreaCode { get; set; }

	public string? Room { get; set; }

	public string? ClassType { get; set; }

	public string? BoardStudiesCode { get; set; }

	public string? BoardStudiesType { get; set; }

	public string? LocationCode { get; set; }

	public string? EventPayCode { get; set; }

	public string? FeeCode { get; set; }

	public string? SchoolStaffCode { get; set; }

	/// <summary>
	/// Stored separately rather than derived from ClassCampus and ClassCode, so changing either of
	/// those does not update it.
	/// </summary>
	public string? ClassCampusAndCode { get; set; }

	public string? sqlcClassCode { get; set; }

	/// <summary>
	/// These description texts are stored, not looked up from FileType or FileSemester.
	/// </summary>
	public string? FileTypeDescription { get; set; }

	public string? FileSemesterDescription { get; set; }

	public string? ClassCategoryCode { get; set; }
}
