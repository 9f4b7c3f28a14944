/*
 * Pairs one reference kiosk role with its check-in and check-out reasons.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class RoleMeaningWithReasons
	{
		public RefKioskRole RefKioskRole { get; set; }
		public Reasons Reasons { get; set; }
	}
}
