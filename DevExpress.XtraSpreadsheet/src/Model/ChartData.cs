/*
 * Three converters turn a cell VariantValue into the object a chart uses: plain text,
 * number-formatted text or a DateTime. Each converter keeps the WorkbookDataContext it is built
 * with. It uses that context for error names, text conversion and the shared string table.
 */
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	public class ChartDataStringConverter : IChartDataConverter {
		readonly WorkbookDataContext context;
		public ChartDataStringConverter(WorkbookDataContext context) {
			this.context = context;
		}
		object IChartDataConverter.ConvertSingleValue(VariantValue value) {
			if (value.IsError)
				return CellErrorFactory.GetErrorName(value.ErrorValue, context);
			return value.ToText(context).GetTextValue(context.Workbook.SharedStringTable);
		}
	}
	public class ChartDataNumberFormatConverter : IChartDataConverter {
		readonly WorkbookDataContext context;
		readonly NumberFormat formatter;
		public ChartDataNumberFormatConverter(WorkbookDataContext context, string numberFormatString) {
			this.context = context;
			// An empty format string or "General" in any letter case selects the generic format.
			// Any other string is resolved to an index into the workbook's number format cache.
			if (String.IsNullOrEmpty(numberFormatString) || String.Compare("General", numberFormatString, StringComparison.InvariantCultureIgnoreCase) == 0)
				formatter = DevExpress.XtraSpreadsheet.Model.NumberFormat.Generic;
			else {
				int formatIndex = context.GetNumberFormatIndexSafe(numberFormatString);
				formatter = context.Workbook.Cache.NumberFormatCache[formatIndex];
			}
		}
		object IChartDataConverter.ConvertSingleValue(VariantValue value) {
			if (value.IsError)
				return CellErrorFactory.GetErrorName(value.ErrorValue, context);
			// Only numeric values go through the formatter. Other non-error values come back as
			// their plain text.
			if (!value.IsNumeric)
				return value.ToText(context).GetTextValue(context.Workbook.SharedStringTable);
			return formatter.Format(value, context).Text;
		}
	}
	public class ChartDataDateConverter : IChartDataConverter {
		readonly WorkbookDataContext context;
		public ChartDataDateConverter(WorkbookDataContext context) {
			this.context = context;
		}
		object IChartDataConverter.ConvertSingleValue(VariantValue value) {
			// Empty cells and the not-available error become null. Other errors are passed on to
			// ToDateTime.
			if (value.IsEmpty || value == VariantValue.ErrorValueNotAvailable)
				return null;
			return value.ToDateTime(context);
		}
	}
}
