/*
 * Exposes the model's current evaluation state to custom function code through the public
 * expression and evaluation context interfaces. The exposed state is the culture, the current row
 * and column, and the current worksheet. Each property reads the live value from the document
 * model's data context at the moment it is accessed.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeEvaluationContext
	class NativeEvaluationContext : DevExpress.Spreadsheet.Formulas.IExpressionContext, DevExpress.Spreadsheet.Functions.EvaluationContext {
		readonly NativeWorkbook workbook;
		readonly DevExpress.XtraSpreadsheet.Model.WorkbookDataContext modelContext;
		public NativeEvaluationContext(NativeWorkbook workbook) {
			this.workbook = workbook;
			this.modelContext = workbook.Model.DocumentModel.DataContext;
		}
		public System.Globalization.CultureInfo Culture { get { return modelContext.Culture; } }
		public int Column { get { return modelContext.CurrentColumnIndex; } }
		public int Row { get { return modelContext.CurrentRowIndex; } }
		public DevExpress.Spreadsheet.Worksheet Sheet { 
			get {
				if (modelContext.CurrentWorksheet != null) {
					// The model worksheet is mapped to its API counterpart by looking up its name
					// in the wrapping workbook's Worksheets collection; when no sheet is current,
					// the property yields null.
					return workbook.Worksheets[modelContext.CurrentWorksheet.Name];
				}
				return null;
			} 
		}
		public DevExpress.Spreadsheet.ReferenceStyle ReferenceStyle { get { return Spreadsheet.ReferenceStyle.UseDocumentSettings; } }
		public bool IsArrayFormula { get { return false; } }
		public DevExpress.Spreadsheet.Formulas.ExpressionStyle ExpressionStyle { get { return DevExpress.Spreadsheet.Formulas.ExpressionStyle.Normal; } }
	}
	#endregion
}
