/*
 * Sizes numbered 0 to 3 from thumbnail to large; the lowercase names are exactly what ToString
 * returns.
 */
namespace Renvivik.Model.Settings.Kiosk
{
    public enum ImageSize
    {
        thumbnail,
        small,
        medium,
        large
    }
}
