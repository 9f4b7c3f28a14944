/*
 * A kiosk role's settings: the linked reference role, its meaning, a visitor switch, and check-in
 * and check-out reason codes as CSV text.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskRole
	{
		public int KioskRoleSeq { get; set; }
		public string Role { get; set; }
		public int RefRoleSeq { get; set; }
		public string RoleMeaning { get; set; }
		public bool VisitorEnabled { get; set; }
		public string CheckInReasonCSV { get; set; }
		public string CheckOutReasonCSV { get; set; }
	}
}
