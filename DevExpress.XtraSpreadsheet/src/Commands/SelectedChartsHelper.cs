/*
 * Collects the charts selected on the active sheet by visiting it. A worksheet adds each selected
 * drawing that is a Chart, and a chartsheet adds its inner chart when it has a selected chart.
 * GetSelectedCharts returns an empty list for a null model or when there is no active sheet.
 */
using System.Collections.Generic;
using DevExpress.Office;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Commands {
	#region SelectedChartsHelper
	internal class SelectedChartsHelper : ISheetVisitor {
		public static List<Chart> GetSelectedCharts(DocumentModel documentModel) {
			SelectedChartsHelper visitor = new SelectedChartsHelper();
			InternalSheetBase activeSheet = documentModel?.GetActiveSheetCore();
			if (activeSheet != null)
				activeSheet.Visit(visitor);
			return visitor.result;
		}
		void ISheetVisitor.Visit(Model.Worksheet worksheet) {
			SheetViewSelection selection = worksheet.Selection;
			List<int> selectedDrawingIndexes = selection.SelectedDrawingIndexes;
			int count = selectedDrawingIndexes.Count;
			for (int i = 0; i < count; i++) {
				int drawingIndex = selectedDrawingIndexes[i];
				// Indexes are looked up in the selection's current container; drawings that are
				// not charts become null and are skipped.
				Chart chart = selection.CurrentContainer.GetDrawingObject(drawingIndex) as Chart;
				if (chart != null)
					result.Add(chart);
			}
		}
		void ISheetVisitor.Visit(Model.Chartsheet chartsheet) {
			if (chartsheet.Selection.SelectedChart != null)
				result.Add(chartsheet.InnerChart);
		}
		#region Fields
		readonly List<Chart> result;
		#endregion
		public SelectedChartsHelper() {
			this.result = new List<Chart>();
		}
	}
	#endregion
}
