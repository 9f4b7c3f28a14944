/*
 * Calls the given action for each sheet in the collection that the export should include: every
 * worksheet, and a chartsheet only when charts are allowed and it has an inner chart.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using System;
	using DevExpress.XtraSpreadsheet.Model;
	internal class ShouldExportSheetWalker : ISheetVisitor {
		#region Fields
		readonly SheetOrderCollection sheets;
		readonly Action<InternalSheetBase> action;
		#endregion
		public ShouldExportSheetWalker(SheetOrderCollection sheets, Action<InternalSheetBase> action) {
			this.sheets = sheets;
			this.action = action;
		}
		public void Walk() {
			foreach (InternalSheetBase sheet in sheets) {
				sheet.Visit(this);
			}
		}
		#region ISheetVisitor Members
		void ISheetVisitor.Visit(Worksheet worksheet) {
			action(worksheet);
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			// Chartsheets are dropped both when the document disallows charts and when they hold
			// no chart.
			if (!chartsheet.Workbook.DocumentCapabilities.ChartsAllowed || chartsheet.InnerChart == null)
				return;
			action(chartsheet);
		}
		#endregion
	}
}
