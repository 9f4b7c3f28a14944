/*
 * An API client as a trusted vendor with an added kiosk status.
 */
using Renvivik.Model.Settings.Kiosk;

namespace Renvivik.Model.Settings.APIClient
{
	public class APIClient: TrustedVendor
	{
		public KioskStatus Status { get; set; }
	}
}
