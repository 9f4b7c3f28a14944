/*
 * Five kiosk statuses numbered implicitly 0 to 4, so Created is the default.
 */
namespace Renvivik.Model.Settings.Kiosk
{
    public enum KioskStatus
    {
        Created,
        Enrolled,
        QRCodeGenerated,
        DisEnrolled,
        Deleted
    }
}
