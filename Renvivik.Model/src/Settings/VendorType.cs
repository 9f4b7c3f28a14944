/*
 * Two vendor kinds, with Kiosk at zero and APIClient at one.
 */
namespace Renvivik.Model.Settings
{
    public enum VendorType
    {
        Kiosk,
        APIClient,
    }
}
