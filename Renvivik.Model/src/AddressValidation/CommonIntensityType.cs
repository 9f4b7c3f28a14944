/*
 * Gives three intensities with explicit values, from Exact at zero through Extensive at two.
 */
namespace Renvivik.Model.AddressValidation
{
    public enum CommonIntensityType
    {
        Exact = 0,
        Close = 1,
        Extensive = 2
    }
}
