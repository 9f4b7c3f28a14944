/*
 * A bare Description and Code pair with no derived members.
 */
namespace Renvivik.Model.Medical
{
    public class ScaleOfInjuryUnmapped
    {
        public string Description { get; set; }
        public string Code { get; set; }
    }
}
