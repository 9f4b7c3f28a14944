/*
 * Asks for a device to be enrolled under a kiosk name.
 */
namespace Renvivik.Model.Settings.Kiosk
{
    public class EnrolDeviceRequest
    {
        public string deviceIdentifier { get; set; }

        public string kioskName { get; set; }
    }
}
