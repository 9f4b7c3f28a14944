/*
 * Turns each string chart literal value into a variant holding the unchanged text, without using
 * the context.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class OpenXmlStringLiteral : OpenXmlChartDataLiteral<StringPoint> {
        protected override VariantValue ConvertLiteral(string value, WorkbookDataContext context) {
            return value;
        }
    }
}
