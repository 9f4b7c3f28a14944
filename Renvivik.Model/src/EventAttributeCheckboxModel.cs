/*
 * Checkbox event attribute whose Flag becomes the Attribute element's Flag value.
 */
namespace Renvivik.Model;

public class EventAttributeCheckboxModel : EventAttributeModel
{
	public bool Flag { get; set; }
}
