/*
 * Flat record of one assessment result: file type, year and semester, ID, class campus and code,
 * area sequence, result text and classification, print, override and indigenous flags, and
 * sequence and modification fields. ResultDate and ModifiedDate are nullable, and the flags
 * default to false.
 */
namespace Renvivik.Model;

public class StudentAssessmentResults
{
	public string? FileType { get; set; }

	public short FileYear { get; set; }

	public short FileSemester { get; set; }

	public int ID { get; set; }

	public string? ClassCampus { get; set; }

	public string? ClassCode { get; set; }

	public short AreaSeq { get; set; }

	public string? Result { get; set; }

	public bool OverrideFlag { get; set; }

	public string? TopicComment { get; set; }

	public bool PrintFlag { get; set; }

	public string? ResultClassification { get; set; }

	public DateTime? ResultDate { get; set; }

	public bool IndigenousPaperFlag { get; set; }

	public bool IndigenousAnswerFlag { get; set; }

	public int StudentAssessmentResultsSeq { get; set; }

	public int SubjectClassesSeq { get; set; }

	public int ModifiedBy { get; set; }

	public DateTime? ModifiedDate { get; set; }
}
