/*
 * Expanded result-type mask lookup row kept in public fields.
 */
namespace Renvivik.Model
{
    public class LuReportResultTypeMaskExpanded
    {
        public string Code;
        public int? MaskSeq;
        public string MaskValue;
        public string MaskDescription;
        public bool ResultClassificationRequiredFlag;
    }
}
