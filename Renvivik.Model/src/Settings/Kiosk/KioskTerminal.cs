/*
 * A kiosk terminal as a trusted vendor, adding interface version, status, device identifier and
 * roles text.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class KioskTerminal : TrustedVendor
	{
		public string InterfaceVersion { get; set; }
		public KioskStatus Status { get; set; }
		public string  DeviceIdentifier { get; set; }
		public string Roles { get; set; }
	}
}
