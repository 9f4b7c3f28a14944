using DevExpress.SyvoRia.Model;
using DevExpress.SyvoRia.Model.History;
namespace DevExpress.SyvoRia.Import.OpenXml {
    public class OpenXmlStringLiteral : OpenXmlChartDataLiteral<StringPoint> {
        /// <summary>
        /// Literal text becomes the point value unchanged.
        /// </summary>
        protected override VariantValue ConvertLiteral(string value, WorkbookDataContext context) {
            return value;
        }
    }
}
