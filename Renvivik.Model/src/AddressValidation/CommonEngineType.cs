/*
 * Lists five engine kinds with explicit values 0 to 4, so Singleline is the default value.
 */
namespace Renvivik.Model.AddressValidation
{
    public enum CommonEngineType
    {
        Singleline = 0,
        Typedown = 1,
        Verification = 2,
        Keyfinder = 3,
        Intuitive = 4
    }
}
