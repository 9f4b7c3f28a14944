/*
 * Runs a SheetDefinitionWalkerXls over every sheet in workbook order. A worksheet goes through the
 * style sheet's RegisterSheetDefinitions while it is pushed as the data context's current
 * worksheet. A chartsheet with a chart has its inner chart and then its drawing objects processed
 * by RegisterSheetDefinitionsByDrawingObjectsWalker.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using DevExpress.XtraSpreadsheet.Model;
	internal class RegisterSheetDefinitionsWalker : ISheetVisitor {
		#region Fields
		readonly SheetDefinitionWalkerXls walker;
		readonly ExportXlsStyleSheet styleSheet;
		#endregion
		public RegisterSheetDefinitionsWalker(SheetDefinitionWalkerXls walker, ExportXlsStyleSheet styleSheet) {
			this.walker = walker;
			this.styleSheet = styleSheet;
		}
		#region Properties
		DocumentModel Workbook { get { return styleSheet.Workbook; } }
		#endregion
		public void Walk() {
			foreach (InternalSheetBase sheet in styleSheet.Workbook.SheetOrderCollection) {
				sheet.Visit(this);
			}
		}
		#region ISheetVisitor Members
		void ISheetVisitor.Visit(Worksheet worksheet) {
			Workbook.DataContext.PushCurrentWorksheet(worksheet);
			// The finally block pops the worksheet even when registration throws, keeping the data
			// context's push and pop balanced.
			try {
				styleSheet.RegisterSheetDefinitions(worksheet, walker);
			} finally {
				Workbook.DataContext.PopCurrentWorksheet();
			}
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			// Chartsheets without a chart are skipped entirely.
			if (chartsheet.InnerChart == null)
				return;
			RegisterSheetDefinitionsByDrawingObjectsWalker visitor = new RegisterSheetDefinitionsByDrawingObjectsWalker(Workbook, chartsheet, walker);
			visitor.OneStep(chartsheet.InnerChart);
			visitor.Walk();
		}
		#endregion
	}
}
