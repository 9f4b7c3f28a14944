/*
 * Lookup row for a document classification: code, description, two meaning texts, a style, an
 * active flag and five portal-visibility booleans, one per relationship, each false unless set.
 */
namespace Renvivik.Model;

public class LuDocumentClassification
{
	public string? Code { get; set; }

	public string? Description { get; set; }

	public string? SynergyMeaning { get; set; }

	public string? SecurityMeaning { get; set; }

	public bool ActiveFlag { get; set; }

	public string? DescriptionStyle { get; set; }

	public bool CommPortalVisibleForStudentParentFlag { get; set; }

	public bool CommPortalVisibleForStudentLivesWithFlag { get; set; }

	public bool CommPortalVisibleForStudentReportsFlag { get; set; }

	public bool CommPortalVisibleForSelfFlag { get; set; }

	public bool CommPortalVisibleForSpouseFlag { get; set; }
}
