/*
 * External test type lookup row. It has private setters, and no shown member assigns them.
 */
namespace Renvivik.Model
{
    public class LuExternalTestType
    {
        public string Code { get; private set; }
        public string Description { get; private set; }
        public string ExternalTestStandardCode { get; private set; }
        public bool ActiveFlag { get; private set; }
        public int ExternalTestTypeSeq { get; private set; }
    }
}
