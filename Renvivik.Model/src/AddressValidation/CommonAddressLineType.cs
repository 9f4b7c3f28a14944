/*
 * Classifies address lines into five kinds, with explicit values 0 to 4 and None as the zero
 * default.
 */
namespace Renvivik.Model.AddressValidation
{
    public enum CommonAddressLineType
    {
        None = 0,
        Address = 1,
        Name = 2,
        Ancillary = 3,
        DataPlus = 4
    }
}
