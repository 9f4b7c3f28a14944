/*
 * Walks a source row and a target row side by side, pairing cells at the same offset from each
 * range's left column. Each step yields the source cell and exposes the target cell and delete
 * flags through properties. Where only one side has a cell, a cell is created on the other side
 * and the existing one is marked for removal. FakeCell items become real cells that carry their
 * formatting. Removals and insertions wait until the loop ends and are then applied to both rows.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;

namespace DevExpress.XtraSpreadsheet.Model {
	#region CellsInRowForSortEnumerable
	public class CellsInRowForSortEnumerable : IEnumerable<ICell> {
		readonly CellRange sourceRange;
		readonly CellRange targetRange;
		readonly Row sourceRow;
		readonly Row targetRow;
		IEnumerator<ICell> sourceCellEnumerator;
		IEnumerator<ICell> targetCellEnumerator;
		ICell sourceCellCurrent;
		ICell targetCellCurrent;
		bool sourceValid;
		bool targetValid;
		/// <summary>
		/// Reset at every step. DeleteSourceCell is true when only the source had a cell at this
		/// offset, and DeleteTargetCell when only the target did.
		/// </summary>
		bool deleteSourceCell;
		bool deleteTargetCell;
		/// <summary>
		/// Column indexes of real cells that had no counterpart; RemoveCells removes them from
		/// their rows once enumeration ends.
		/// </summary>
		List<int> sourceDeletedCells = new List<int>();
		List<int> targetDeletedCells = new List<int>();
		/// <summary>
		/// Cells built by CreateCell, which CreateCells passes to TryToInsertCell after enumeration
		/// ends.
		/// </summary>
		List<ICell> sourceCreatedCells = new List<ICell>();
		List<ICell> targetCreatedCells = new List<ICell>();
		public CellsInRowForSortEnumerable(CellRange sourceRange, CellRange targetRange, Row sourceRow, Row targetRow) {
			Guard.ArgumentNotNull(sourceRange, "source");
			Guard.ArgumentNotNull(targetRange, "target");
			Guard.ArgumentNotNull(sourceRow, "sourceRow");
			Guard.ArgumentNotNull(targetRow, "targetRow");
			this.sourceRange = sourceRange;
			this.targetRange = targetRange;
			this.sourceRow = sourceRow;
			this.targetRow = targetRow;
			sourceCellCurrent = null;
			targetCellCurrent = null;
		}
		#region Properties
		Worksheet Worksheet { [DebuggerStepThrough]get { return sourceRange.Worksheet as Worksheet; } }
		public ICell SourceCellCurrent { [DebuggerStepThrough]get { return this.sourceCellCurrent; } }
		public ICell TargetCellCurrent { [DebuggerStepThrough]get { return this.targetCellCurrent; } }
		public bool DeleteSourceCell { get { return this.deleteSourceCell; } }
		public bool DeleteTargetCell { get { return this.deleteTargetCell; } }
		int SourceNear { [DebuggerStepThrough]get { return sourceRange.TopLeft.Column; } }
		int SourceFar { [DebuggerStepThrough]get { return sourceRange.BottomRight.Column; } }
		int TargetNear { [DebuggerStepThrough]get { return targetRange.TopLeft.Column; } }
		int TargetFar { [DebuggerStepThrough]get { return targetRange.BottomRight.Column; } }
		#endregion
		#region IEnumerable<ICell> Members
		public IEnumerator<ICell> GetEnumerator() {
			CreateInnerEnumerators();
			int sourceDistance = 0;
			int targetDistance = 0;
			while (sourceValid || targetValid) {
				this.deleteSourceCell = false;
				this.deleteTargetCell = false;
				ICell sourceNearestCell = sourceValid ? this.sourceCellEnumerator.Current : null;
				ICell targetNearestCell = targetValid ? this.targetCellEnumerator.Current : null;
				// An exhausted side gets int.MaxValue, so the valid side wins below. Example: a
				// source range from column 2 with a cell at 3 (offset 1) and a target range from 5
				// with a cell at 7 (offset 2) go to TargetIsNullCase, which creates a target cell
				// at 5 + 1 = 6.
				sourceDistance = sourceValid ? Math.Abs(sourceNearestCell.ColumnIndex - SourceNear) : int.MaxValue;
				targetDistance = targetValid ? Math.Abs(targetNearestCell.ColumnIndex - TargetNear) : int.MaxValue;
				// Equal offsets mean both rows have a cell there. The loop condition keeps at
				// least one side valid, so two int.MaxValue values never meet.
				if (sourceDistance < targetDistance)
					TargetIsNullCase(sourceNearestCell, sourceDistance);
				else if (sourceDistance > targetDistance)
					SourceIsNullCase(targetNearestCell, targetDistance);
				else
					BothCellsExistCase(sourceNearestCell, targetNearestCell);
				// Only the source cell is yielded; callers read TargetCellCurrent and the delete
				// flags from this object before advancing.
				yield return sourceCellCurrent;
			}
			// Runs only if the caller enumerates to the end, so stopping early leaves the recorded
			// removals and creations unapplied. Deferring them keeps the row cell collections
			// unchanged while the inner enumerators walk them.
			RemoveCells();
			CreateCells();
		}
		void RemoveCells() {
			foreach (int item in sourceDeletedCells)
				sourceRow.Cells.RemoveAtModelIndex(item);
			foreach (int item in targetDeletedCells)
				targetRow.Cells.RemoveAtModelIndex(item);
		}
		void CreateCells() {
			// Chain updates are re-enabled in finally, so an exception during insertion cannot
			// leave them suppressed.
			sourceRow.DocumentModel.CalculationChain.SuppressChainUpdate = true;
			try {
				foreach (ICell item in sourceCreatedCells)
					sourceRow.Cells.TryToInsertCell(item);
			}
			finally {
				sourceRow.DocumentModel.CalculationChain.SuppressChainUpdate = false;
			}
			targetRow.DocumentModel.CalculationChain.SuppressChainUpdate = true;
			try {
				foreach (ICell item in targetCreatedCells)
					targetRow.Cells.TryToInsertCell(item);
			}
			finally {
				targetRow.DocumentModel.CalculationChain.SuppressChainUpdate = false;
			}
		}
		/// <summary>
		/// The source cell (made real if fake) becomes current, and a real one is recorded for
		/// removal. A new target cell is created at the same offset from TargetNear.
		/// </summary>
		void TargetIsNullCase(ICell sourceNearestCell, int sourceDistance) {
			sourceCellCurrent = sourceNearestCell;
			FakeCell sourceFakeCurrent = sourceCellCurrent as FakeCell;
			if (sourceFakeCurrent != null)
				sourceCellCurrent = ConvertFakeCellToNormal(sourceFakeCurrent, sourceRow, sourceCreatedCells);
			else
				this.sourceDeletedCells.Add(this.sourceCellCurrent.ColumnIndex);
			sourceValid = sourceCellEnumerator.MoveNext();
			targetCellCurrent = CreateCell(targetRow, TargetNear + sourceDistance, targetCreatedCells);
			deleteSourceCell = true;
		}
		/// <summary>
		/// Mirror of TargetIsNullCase with the source and target roles swapped.
		/// </summary>
		void SourceIsNullCase(ICell targetNearestCell, int targetDistance) {
			targetCellCurrent = targetNearestCell;
			FakeCell targetFakeCurrent = targetCellCurrent as FakeCell;
			if (targetFakeCurrent != null)
				targetCellCurrent = ConvertFakeCellToNormal(targetFakeCurrent, targetRow, targetCreatedCells);
			else
				this.targetDeletedCells.Add(this.targetCellCurrent.ColumnIndex);
			targetValid = targetCellEnumerator.MoveNext();
			sourceCellCurrent = CreateCell(sourceRow, SourceNear + targetDistance, sourceCreatedCells);
			deleteTargetCell = true;
		}
		void BothCellsExistCase(ICell sourceNearestCell, ICell targetNearestCell) {
			this.sourceCellCurrent = CreateIfFake(sourceNearestCell, sourceRow, sourceCreatedCells);
			this.targetCellCurrent = CreateIfFake(targetNearestCell, targetRow, targetCreatedCells);
			this.sourceValid = this.sourceCellEnumerator.MoveNext();
			this.targetValid = this.targetCellEnumerator.MoveNext();
		}
		ICell CreateIfFake(ICell cell, Row row, IList<ICell> createdCellsCollection) {
			FakeCell fake = cell as FakeCell;
			if (fake != null)
				return ConvertFakeCellToNormal(fake, row, createdCellsCollection);
			return cell;
		}
		/// <summary>
		/// Creates a real cell at the fake cell's column and copies its format and style into it.
		/// </summary>
		ICell ConvertFakeCellToNormal(FakeCell fakeCell, Row row, IList<ICell> createdCellsCollection) {
			ICell cell = CreateCell(row, fakeCell.ColumnIndex, createdCellsCollection);
			ModelPasteSpecialOptions options = new ModelPasteSpecialOptions(ModelPasteSpecialFlags.FormatAndStyle);
			FakeCellFormatToCellFormatConverter formatConverter = new FakeCellFormatToCellFormatConverter(options, true, Worksheet.Workbook);
			formatConverter.CopyActualFormattingFromFakeCellToCellSameModels(fakeCell, cell);
			return cell;
		}
		ICell CreateCell(Row row, int index, IList<ICell> createdCellsCollection) {
			ICell createdCell = row.Cells.CreateNewCell(index);
			createdCellsCollection.Add(createdCell);
			return createdCell;
		}
		void CreateInnerEnumerators() {
			sourceCellEnumerator = CreateInnerEnumerator(sourceRow, SourceNear, SourceFar);
			targetCellEnumerator = CreateInnerEnumerator(targetRow, TargetNear, TargetFar);
			sourceValid = sourceCellEnumerator != null ? sourceCellEnumerator.MoveNext() : false;
			targetValid = targetCellEnumerator != null ? targetCellEnumerator.MoveNext() : false;
		}
		/// <summary>
		/// Rows whose format index is above the stylesheet default, or that have a drawing anchored
		/// on the active sheet, use the existing-and-continuous enumerator. The case methods
		/// convert any FakeCell items it yields.
		/// </summary>
		IEnumerator<ICell> CreateInnerEnumerator(Row row, int near, int far) {
			ICellCollection cells = row.Cells;
			if (IsRowHasFormattingForFakeCells(row) || IsRowHasDrawings(row))
				return cells.GetExistingAndContinuousCellsEnumerator(near, far, Worksheet, row.Index);
			else
				return cells.GetExistingCellsEnumerator(near, far);
		}
		bool IsRowHasFormattingForFakeCells(Row row) {
			return row.FormatIndex > row.DocumentModel.StyleSheet.DefaultCellFormatIndex;
		}
		bool IsRowHasDrawings(Row row) {
			foreach (IDrawingObject item in row.DocumentModel.ActiveSheet.DrawingObjects) {
				if (item.From.Row == row.Index)
					return true;
			}
			return false;
		}
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion
	}
	#endregion
}
