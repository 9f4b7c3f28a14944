/*
 * Fields shared by ticket, checkbox and textfield event attributes; the two sequence numbers,
 * Description and Type go into every Attribute XML element.
 */
namespace Renvivik.Model;

public class EventAttributeModel
{
	public int EventsSeq { get; set; }

	public int CommunityID { get; set; }

	public int AttributesSeq { get; set; }

	public int AttributesMasterSeq { get; set; }

	public string? Description { get; set; }

	public string? Type { get; set; }

	public int SortOrder { get; set; }
}
