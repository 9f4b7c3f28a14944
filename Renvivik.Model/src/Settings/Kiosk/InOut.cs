/*
 * Two direction values, so CheckIn at zero is the default.
 */
namespace Renvivik.Model.Settings.Kiosk
{
    public enum InOut
    {
        CheckIn,
        CheckOut
    }
}
