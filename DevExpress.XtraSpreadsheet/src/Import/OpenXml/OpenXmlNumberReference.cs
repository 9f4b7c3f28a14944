/*
 * Builds and applies the cached numeric points of a chart data reference during OpenXML chart
 * import. Points come from raw values or from worksheet cells, and each is turned into text
 * through a numeric conversion. Cells also supply their format string, and error values are
 * replaced by the point's one-based position. The reference-wide format code is read from the
 * chart data reference in FillCommonData and written back to one in ApplyToDataReference.
 */
using DevExpress.Office.Historical;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Import.OpenXml {
    public class OpenXmlNumberReference : OpenXmlChartDataReference<NumberPoint> {
        string formatCode;
        public string FormatCode { get { return formatCode; } set { formatCode = value; } } 
        protected override void ApplyToDataReference(ChartDataReference reference) {
            reference.SetFormatCodeCore(formatCode);
        }
        protected override void ApplyDataToCell(ChartCacheCell cell, NumberPoint point, WorkbookDataContext context) {
            base.ApplyDataToCell(cell, point, context);
            // A point's own format code overrides whatever the base call set, while an empty one
            // leaves the cell's format untouched.
            if(!string.IsNullOrEmpty(point.FormatCode))
                cell.FormatString = point.FormatCode;
        }
        protected override void FillCommonData(ChartDataReference dataReference) {
            base.FillCommonData(dataReference);
            FormatCode = dataReference.FormatCode;
        }
        protected override NumberPoint CreatePoint(VariantValue value, int index, WorkbookDataContext context) {
            string formatedValue = ConvertValue(value, context);
            return new NumberPoint(index, formatedValue, string.Empty);
        }
        protected override NumberPoint CreatePoint(CellBase cell, int index, WorkbookDataContext context) {
            string text = ConvertValue(cell.Value, context);
            string formatString = string.Empty;
            // Only cells that expose IFormatStringAccessor supply a format; any other cell
            // produces a point with an empty format code.
            IFormatStringAccessor accessor = cell as IFormatStringAccessor;
            if(accessor != null)
                formatString = accessor.FormatString;
            return new NumberPoint(index, text, formatString);
        }
        protected override NumberPoint CreatePointFromErrorValue(VariantValue value, int index, WorkbookDataContext context) {
            // Error values are not converted; the point's text becomes its one-based position, so
            // index 2 yields "3".
            string formatedValue = (index + 1).ToString();
            return new NumberPoint(index, formatedValue, string.Empty);
        }
        string ConvertValue(VariantValue value, WorkbookDataContext context) {
            // Non-text values go to numeric and then back to text through the context's string
            // table, while any text value is cached as "0".
            if(!value.IsText) {
                VariantValue result = value.ToNumeric(context);
                result = result.ToText(context);
                return result.GetTextValue(context.StringTable);
            }
            return "0";
        }
    }
}
