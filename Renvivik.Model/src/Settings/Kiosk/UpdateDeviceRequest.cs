/*
 * Request body wrapping the kiosk device to update.
 */
namespace Renvivik.Model.Settings.Kiosk
{
	public class UpdateDeviceRequest
	{
		public KioskDevice device { get; set; }
	}
}
