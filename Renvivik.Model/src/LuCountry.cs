/*
 * Country lookup row made of public fields rather than properties.
 */
namespace Renvivik.Model
{
    public class LuCountry
    {
        public string Code;
        public string Description;
        public string ExternalSystemType;
        public string ExternalSystemCode;
        public bool ActiveFlag;
        public string StudentVisaProgramAssessmentLevel;
    }
}
