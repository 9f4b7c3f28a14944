/*
 * A reference kiosk role: its sequence key and role text.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class RefKioskRole
	{
		public int RefKioskRoleSeq { get; set; }
		public string Role { get; set; }
	}
}
