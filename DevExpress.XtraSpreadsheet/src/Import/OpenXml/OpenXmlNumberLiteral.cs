/*
 * Holds the format code read for a numeric chart literal and writes it onto the target chart data
 * reference when the literal is applied.
 */
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class OpenXmlNumberLiteral : OpenXmlChartDataLiteral<NumberPoint> {
        string formatCode;
        public string FormatCode { get { return formatCode; } set { formatCode = value; } } 
        protected override void ApplyToDataReference(ChartDataReference reference) {
            reference.SetFormatCodeCore(formatCode);
        }
    }
}
