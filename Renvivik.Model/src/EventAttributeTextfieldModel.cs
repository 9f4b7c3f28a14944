/*
 * Textfield event attribute; Comment becomes the Attribute element's Comment value.
 */
namespace Renvivik.Model;

public class EventAttributeTextfieldModel : EventAttributeModel
{
	public string? Comment { get; set; }
}
