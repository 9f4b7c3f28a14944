/*
 * A role as returned to a kiosk: identifier and name.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskRoleResponse
	{
		public string roleIdentifier { get; set; }
		public string name { get; set; }
	}
}
