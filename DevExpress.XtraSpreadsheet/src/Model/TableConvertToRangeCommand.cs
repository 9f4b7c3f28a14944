/*
 * Converts a table into ordinary cells and deletes the table. Hidden rows in its area are shown,
 * and the table style is written into each cell's own format. Formulas that name the table are
 * rewritten, slicers are told the table is gone, and the table is removed from the sheet's
 * collection at the given index.
 */
using DevExpress.Office.Localization;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Localization;
using System;
namespace DevExpress.XtraSpreadsheet.Model {
	#region TableConvertToRangeCommand
	public class TableConvertToRangeCommand : ErrorHandledWorksheetCommand {
		#region Fields
		readonly Table table;
		/// <summary>
		/// Position of the table in the worksheet's table collection. Removal uses this index, not
		/// the table reference.
		/// </summary>
		readonly int index;
		#endregion
		public TableConvertToRangeCommand(Table table, int index, IErrorHandler errorHandler)
			: base(table.Worksheet, errorHandler) {
			this.table = table;
			this.index = index;
		}
		protected internal override void ExecuteCore() {
			// A table that is no longer in the collection is left alone, so the command does
			// nothing.
			if (!Worksheet.Tables.Contains(table))
				return;
			CellRange range = table.Range;
			CellPosition start = range.TopLeft;
			CellPosition end = range.BottomRight;
			Worksheet.UnhideRows(range.TopRowIndex, range.BottomRowIndex);
			for (int columnIndex = start.Column; columnIndex <= end.Column; columnIndex++)
				for (int rowIndex = start.Row; rowIndex <= end.Row; rowIndex++) {
					ICell cell = range.Worksheet.TryGetCell(columnIndex, rowIndex) as ICell;
					CellPosition position = new CellPosition(columnIndex, rowIndex);
					// Missing cells are compared against the default format and created only when
					// the table style changes something, so unstyled areas stay empty.
					if (cell == null) {
						CellFormat sourceFormat = (CellFormat)DocumentModel.Cache.CellFormatCache[DocumentModel.StyleSheet.DefaultCellFormatIndex];
						CellFormat newFormat = TableStyleFormatBuilderFactory.ConvertToRangeBuilder.Build(table, position, sourceFormat);
						if (sourceFormat.Equals(newFormat))
							continue;
						cell = range.Worksheet.GetCell(columnIndex, rowIndex) as ICell;
						if (cell != null)
							cell.ApplyFormat((CellFormatBase)newFormat);
					} else {
						CellFormat sourceFormat = cell.FormatInfo;
						CellFormat newFormat = TableStyleFormatBuilderFactory.ConvertToRangeBuilder.Build(table, position, sourceFormat);
						if (sourceFormat.Equals(newFormat))
							continue;
						cell.ApplyFormat((CellFormatBase)newFormat);
					}
				}
			// Formulas are rewritten while the table still exists, before slicers are notified and
			// the table is removed.
			TableConvertedToRangeFormulaWalker walker = new TableConvertedToRangeFormulaWalker(table.Name, DataContext);
			walker.Walk(DocumentModel);
			SlicerNotifications.OnTableRemoved(table);
			Worksheet.Tables.RemoveAt(index);
		}
	}
	#endregion
}
