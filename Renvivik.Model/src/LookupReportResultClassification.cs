/*
 * Holds a result classification code with its description, both nullable.
 */
namespace Renvivik.Model;

public class LookupReportResultClassification
{
	public string? Code { get; set; }
	public string? Description { get; set; }
}
