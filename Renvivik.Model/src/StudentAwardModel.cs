/*
 * Holds one award record: ID, file year and semester, award code, date, achievement, comment,
 * staff and creation details.
 */
namespace Renvivik.Model;

public class StudentAwardModel
{
	public int AwardSeq { get; set; }

	public int FileYear { get; set; }

	public int FileSemester { get; set; }

	public int ID { get; set; }

	public string? AwardCode { get; set; }

	public DateTime? AwardDate { get; set; }

	public string? AwardAchievement { get; set; }

	public string? AwardComment { get; set; }

	public int StaffID { get; set; }

	public int? SystemProcessNumber { get; set; }

	public string? AchievementTypeCode { get; set; }

	public DateTime? CreatedDate { get; set; }

	public int? CreatedByID { get; set; }

	/// <summary>
	/// This is the only constructor, so an instance cannot be created without the ID it stores.
	/// </summary>
	public StudentAwardModel(int studentID)
	{
		ID = studentID;
	}
}
