/*
 * Turns the visible cells of one row into a RowCellsFormat of single-row ranges. Build is a
 * template method: Setup takes the first cell, ProcessCellCore runs for each further cell, and
 * Finish flushes the last one. Between these calls, the pending range lives in the processed
 * fields. The base builder emits one range per cell, flagged as having a cell.
 * RowCellsFormatWithRowBuilder also fills every gap between Left and Right with a range that
 * carries the row's format and no cell.
 */
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.PrintLayoutEngine {
	public class RowCellsFormatBuilder {
		#region Fields
		int rowFormatIndex;
		int rowIndex;
		int processedStartColumn;
		int processedEndColumn;
		int processedFormatIndex;
		#endregion
		#region Properties
		protected int RowFormatIndex { get { return rowFormatIndex; } }
		protected int RowIndex { get { return rowIndex; } }
		protected int ProcessedStartColumn { get { return processedStartColumn; } }
		protected int ProcessedEndColumn { get { return processedEndColumn; } }
		protected int ProcessedFormatIndex { get { return processedFormatIndex; } }
		#endregion
		protected void ProcessCellProperties(int startColumn, int endColumn, int formatIndex) {
			processedStartColumn = startColumn;
			processedEndColumn = endColumn;
			processedFormatIndex = formatIndex;
		}
		/// <summary>
		/// The enumerator must already stand on the first cell, because Setup reads Current before
		/// any MoveNext; the factory calls MoveNext first. The builder's fields are overwritten on
		/// each call, so one instance builds one row at a time.
		/// </summary>
		public RowCellsFormat Build(VisibleRowCellsEnumerator cellsEnumerator, int rowIndex, int rowFormatIndex) {
			this.rowFormatIndex = rowFormatIndex;
			this.rowIndex = rowIndex;
			RowCellsFormat format = new RowCellsFormat();
			Setup(format, cellsEnumerator.Current);
			while (cellsEnumerator.MoveNext())
				ProcessCell(format, cellsEnumerator.Current);
			Finish(format);
			return format;
		}
		protected void ProcessCell(RowCellsFormat result, ICell current) {
			int currentColumn = current.ColumnIndex;
			int currentFormatIndex = current.FormatIndex;
			ProcessCellCore(result, currentColumn, currentFormatIndex);
		}
		protected RangeFormat CreateFormat(int startColumn, int endColumn, int formatIndex, bool hasCell) {
			FormatProvider provider = new FormatProvider();
			provider.UpdateCellFormatIndex(formatIndex, hasCell);
			CellPosition topLeft = new CellPosition(startColumn, RowIndex);
			CellPosition bottomRight = new CellPosition(endColumn, RowIndex);
			return new RangeFormat(topLeft, bottomRight, provider);
		}
		protected RangeFormat CreateProcessedCellFormat() {
			return CreateFormat(ProcessedStartColumn, ProcessedEndColumn, ProcessedFormatIndex, true);
		}
		protected virtual void Setup(RowCellsFormat result, ICell firstCell) {
			int startColumn = firstCell.ColumnIndex;
			ProcessCellProperties(startColumn, startColumn, firstCell.FormatIndex);
		}
		/// <summary>
		/// A pending range is flushed when the next cell arrives. In this code, every pending range
		/// is a single column.
		/// </summary>
		protected virtual void ProcessCellCore(RowCellsFormat result, int currentColumn, int currentFormatIndex) {
			result.Add(CreateProcessedCellFormat());
			ProcessCellProperties(currentColumn, currentColumn, currentFormatIndex);
		}
		protected virtual void Finish(RowCellsFormat result) {
			result.Add(CreateProcessedCellFormat());
		}
	}
	public class RowCellsFormatWithRowBuilder : RowCellsFormatBuilder {
		int left;
		int right;
		public int Left { get { return left; } set { left = value; } }
		public int Right { get { return right; } set { right = value; } }
		protected override void Setup( RowCellsFormat format, ICell firstCell) {
			int startColumn = firstCell.ColumnIndex;
			int firstFormatIndex = firstCell.FormatIndex;
			// Columns Left to startColumn-1 get the row format.
			if (startColumn > left) {
				format.Add(CreateFormat(left, startColumn - 1, RowFormatIndex, false));
				ProcessCellProperties(startColumn, startColumn, firstFormatIndex);
			} else 
				ProcessCellProperties(startColumn, startColumn, firstCell.FormatIndex);
		}
		/// <summary>
		/// Example: Left 0, Right 5 and cells at columns 2 and 3 give ranges 0..1 (row format), 2
		/// (cell), 3 (cell) and 4..5 (row format).
		/// </summary>
		protected override void ProcessCellCore(RowCellsFormat result, int currentColumn, int currentFormatIndex) {
			result.Add(CreateProcessedCellFormat());
			// Adjacent cells leave no gap. Otherwise, the columns between them take the row
			// format.
			if (ProcessedEndColumn + 1 != currentColumn)
				result.Add(CreateFormat(ProcessedEndColumn + 1, currentColumn - 1, RowFormatIndex, false));
			ProcessCellProperties(currentColumn, currentColumn, currentFormatIndex);
		}
		protected override void Finish(RowCellsFormat result) {
			result.Add(CreateProcessedCellFormat());
			if (ProcessedEndColumn < right)
				result.Add(CreateFormat(ProcessedEndColumn + 1, right, RowFormatIndex, false));
		}
	}
}
