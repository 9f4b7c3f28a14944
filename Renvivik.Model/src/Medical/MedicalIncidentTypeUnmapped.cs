/*
 * A bare Description and Code pair, with no id or derived members.
 */
namespace Renvivik.Model.Medical
{
    public class MedicalIncidentTypeUnmapped
    {
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
