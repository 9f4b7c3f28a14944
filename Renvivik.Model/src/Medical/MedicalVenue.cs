/*
 * A bare Code and Description pair with no logic.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalVenue
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
}
