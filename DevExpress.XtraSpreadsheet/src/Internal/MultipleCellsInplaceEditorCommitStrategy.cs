/*
 * Commits text from the in-place cell editor to a multi-cell target, as a formula or as a plain
 * value, with an array variant of each. The shared CommitCore asks the subclass for the target
 * through PrepareRange, passes the text and range to Process, and reports true. Formula strategies
 * write the formula first, then calculate, then record circular references. Value strategies
 * branch on whether any array formula intersects the target: with none they validate and assign;
 * otherwise they run the array checks, remove the array formulas inside the target and assign.
 * Missing cells are represented by FakeCell during checks and become real cells only when a value
 * is written.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Layout.Engine.Commands;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Layout.Engine;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Internal {
	public abstract class MultipleCellsInplaceEditorCommitStrategyBase : InplaceEditorCommitStrategy {
		protected abstract CellRangeBase PrepareRange();
		protected abstract void Process(string text, CellRangeBase range);

		protected MultipleCellsInplaceEditorCommitStrategyBase(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}

		protected override bool CommitCore(string text) {
			CellRangeBase range = PrepareRange();
			Process(text, range);
			return true;
		}

		/// <summary>
		/// When the active range is one cell that belongs to an array formula, the whole array
		/// range is returned, so the edit addresses the entire array. A multi-cell selection, or a
		/// cell outside any array, is returned unchanged. For example, with an array on A1:D5 and
		/// C3 active, the result is A1:D5.
		/// </summary>
		protected CellRangeBase TryEnlargeActiveRangeForExistingArrayFormula() {
			CellRange range = Sheet.Selection.ActiveRange;
			ArrayFormula arrayFormula = null;
			if (range.CellCount == 1) {
				arrayFormula = Sheet.ArrayFormulaRanges.GetArrayFormulaOrPartByRange(range);
				if (arrayFormula != null)
					range = arrayFormula.Range;
			}
			return range;
		}

		/// <summary>
		/// A FakeCell stands in for a missing cell so protection can be read without calling
		/// GetCellOrCreate; CreateIfFakeCell turns it into a real cell only when a value is
		/// assigned.
		/// </summary>
		protected ICell GetExistingOrFakeCell(CellPosition position) {
			ICell cell = Sheet.TryGetCell(position.Column, position.Row);
			if (cell == null) {
				ICell fakeCell = new FakeCell(position, Sheet);
				return fakeCell;
			}
			return cell;
		}
		protected void CheckChangingPartOfArray(CellRangeBase rangeBase) {
			foreach (CellRange areaItem in rangeBase.GetAreasEnumerable())
				Sheet.CheckingChangingPartOfArray(areaItem);
		}

		/// <summary>
		/// For each cell, the protection check runs before the mixed-lock check. With A1 locked and
		/// A2 unlocked, the exception is thrown at A2, the first cell whose lock state differs from
		/// an earlier one.
		/// </summary>
		protected void CheckArrayProtection(CellRange range) {
			bool locked = false;
			bool unlocked = false;
			CellPositionEnumerator enumerator = range.GetAllPositionsEnumerator();
			while (enumerator.MoveNext()) {
				ICell item = GetExistingOrFakeCell(enumerator.Current);
				if (item.ActualProtection.Locked)
					locked = true;
				else
					unlocked = true;
				if (!Sheet.CheckProtection(item, false))
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_CellOrChartIsReadonly);
				if (locked & unlocked)
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorArrayFormulaCannotContainLockedAndUnlockedCells);
			}
		}
		protected ICell CreateIfFakeCell(ICell cell) {
			CellPosition pos = cell.Position;
			if (cell is FakeCell)
				return Sheet.GetCellOrCreate(pos.Column, pos.Row);
			else
				return cell;
		}
		/// <summary>
		/// Returns true only the first time a key is seen and records it, so cells shared by
		/// overlapping selection areas are handled once.
		/// </summary>
		protected bool ShouldProcessCell(HashSet<CellKey> processedCells, CellKey cellKey) {
			if (!processedCells.Contains(cellKey)) {
				processedCells.Add(cellKey);
				return true;
			}
			else 
				return false;
		}
	}

	public abstract class MultipleCellsFormulaInplaceEditorCommitStrategyBase : MultipleCellsInplaceEditorCommitStrategyBase {
		protected abstract void ProcessFormulaValue(string text, CellRangeBase range);
		protected MultipleCellsFormulaInplaceEditorCommitStrategyBase(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}
		protected override bool IsFormula { get { return true; } }

		/// <summary>
		/// The formula must be written before calculation, and the circular-reference check runs on
		/// the state left by that calculation.
		/// </summary>
		protected override void Process(string text, CellRangeBase range) {
			this.ProcessFormulaValue(text, range);
			this.CalculateAffectedCells(range);
			this.CheckCircularReferences(range);
		}

		/// <summary>
		/// Outside manual mode, only the cells already marked in the chain are recalculated, and
		/// the method returns early. In manual mode, each existing formula cell inside the edited
		/// range is calculated, and cells outside the range are not calculated here.
		/// </summary>
		void CalculateAffectedCells(CellRangeBase range) {
			if (this.DocumentModel.Properties.CalculationOptions.CalculationMode != ModelCalculationMode.Manual) {
				DocumentModel.CalculationChain.CalculateWorkbookIfHasMarkedCells();
				return;
			}
			CalculationChain calculationChain = this.DocumentModel.CalculationChain;
			foreach (CellBase item in range.GetExistingCellsEnumerable()) {
				ICell cell = item as ICell;
				if (cell != null && cell.HasFormula)
					calculationChain.CalculateCell(cell);
			}
		}
		/// <summary>
		/// When the chain is enabled, the document-wide flag is used. Otherwise each existing cell
		/// in the range is asked. The |= operator keeps a true result already set.
		/// </summary>
		void CheckCircularReferences(CellRangeBase range) {
			if (DocumentModel.CalculationChain.Enabled) {
				this.CircularReferenceFound |= DocumentModel.HasCircularReferences;
				return;
			}
			foreach (CellBase item in range.GetExistingCellsEnumerable()) {
				ICell cell = item as ICell;
				if (cell != null)
					CircularReferenceFound |= cell.HasCircularReferences();
			}
		}
		
	}

	public class MultipleCellsArrayFormulaInplaceEditorCommitStrategy : MultipleCellsFormulaInplaceEditorCommitStrategyBase {
		public MultipleCellsArrayFormulaInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}

		protected override CellRangeBase PrepareRange() {
			return TryEnlargeActiveRangeForExistingArrayFormula();
		}

		/// <summary>
		/// The cast holds because PrepareRange returns a CellRange. Protection is checked before
		/// CreateArray, so a failing check stops the commit before anything is written.
		/// </summary>
		protected override void ProcessFormulaValue(string text, CellRangeBase rangeBase) {
			CellRange range = (CellRange)rangeBase;
			CheckArrayProtection(range);
			Sheet.CreateArray(text, range);
		}
	}

	public class MultipleCellsFormulaInplaceEditorCommitStrategy : MultipleCellsFormulaInplaceEditorCommitStrategyBase {
		/// <summary>
		/// Holds the keys already checked for protection during this commit, across all selection
		/// areas.
		/// </summary>
		readonly HashSet<CellKey> processedCells;
		public MultipleCellsFormulaInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
			this.processedCells = new HashSet<CellKey>();
		}

		protected override CellRangeBase PrepareRange() {
			return Sheet.Selection.AsRange();
		}

		/// <summary>
		/// Each area is first reduced by the areas already written and by locked cells found
		/// earlier, then by newly found locked cells. The whole area then joins excludeCells. For
		/// the areas A1:B2 and B2:C3, the second area writes only C2, B3 and C3. An area left with
		/// no cells is skipped, and only its locked cells are added to excludeCells.
		/// </summary>
		protected override void ProcessFormulaValue(string text, CellRangeBase rangeBase) {
			CheckChangingPartOfArray(rangeBase);			
			List<CellRangeBase> excludeCells = new List<CellRangeBase>();
			foreach (CellRange areaItem in rangeBase.GetAreasEnumerable()) {
				CellRangeBase range = areaItem.ExcludeRange(new CellUnion(excludeCells));
				if (range != null) {
					range = ExcludeLockedCells(range, excludeCells);
					if (range != null) {
						Sheet.RemoveArrayFormulasFromCollectionInsideRange(areaItem);
						Sheet.LocateFormulaToMultipleCells(range, CellPosition, text, true);
						excludeCells.Add(areaItem);
					}
				}
			}
		}

		/// <summary>
		/// processedCells lives for the whole commit, so a cell already checked in an earlier area
		/// is not checked again; a locked cell therefore joins excludeCells so later areas drop it.
		/// </summary>
		CellRangeBase ExcludeLockedCells(CellRangeBase range, List<CellRangeBase> excludeCells) {
			foreach (CellKey cellKey in range.GetAllCellKeysEnumerable()) {
				if (ShouldProcessCell(processedCells, cellKey)) {
					ICell cell = GetExistingOrFakeCell(cellKey.GetPosition());
					// A protected cell does not throw here. It sets AttemptToChangeLockedCells and
					// is dropped, so the remaining cells still receive the formula.
					if (!Sheet.CheckProtection(cell, false)) {
						AttemptToChangeLockedCells = true;
						CellPosition position = cell.Position;
						CellRange oneCellRange = new CellRange(Sheet, position, position);
						// The result can shrink to null, and the caller treats that as nothing
						// left to write in this area.
						range = range.ExcludeRange(oneCellRange);
						excludeCells.Add(oneCellRange);
					}
				}
			}
			return range;
		}
	}

	public abstract class MultipleCellsValueInplaceEditorCommitStrategyBase : MultipleCellsInplaceEditorCommitStrategyBase {
		protected abstract void Validate(CellRangeBase range);
		protected abstract void ValidateArrayFormulaCase(CellRangeBase range, List<CellRange> intersectedArrayFormulaRanges);
		protected abstract bool ShouldProcessCell(CellKey cellKey);

		protected MultipleCellsValueInplaceEditorCommitStrategyBase(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}

		protected override bool IsFormula { get { return false; } }

		/// <summary>
		/// Validation runs before RemoveArrayFormulasFromCollectionInsideRange, so the checks still
		/// see the existing arrays.
		/// </summary>
		protected override void Process(string text, CellRangeBase range) {
			List<CellRange> intersectedArrayFormulaRanges = GetIntersectedArrayFormulaRanges(range);
			if (intersectedArrayFormulaRanges.Count == 0) {
				Validate(range);
				AssignValue(text, range);
			}
			else {
				ValidateArrayFormulaCase(range, intersectedArrayFormulaRanges);
				Sheet.RemoveArrayFormulasFromCollectionInsideRange(range);
				AssignValueArrayFormulaCase(text, range);
			}
		}

		/// <summary>
		/// Collects every array-formula range that overlaps the target, even partly.
		/// </summary>
		List<CellRange> GetIntersectedArrayFormulaRanges(CellRangeBase range) {
			return Sheet.ArrayFormulaRanges.FindAll(delegate(CellRange x) { return x.Intersects(range); });
		}

		void AssignValue(string text, CellRangeBase range) {
			foreach (CellKey cellKey in range.GetAllCellKeysEnumerable()) {
				if (ShouldProcessCell(cellKey)) {
					ICell cell = GetExistingOrFakeCell(cellKey.GetPosition());
					if (ShouldCommitCellValue(text, cell)) {
						AssignValueCore(text, cell);
					}
				}
			}
		}

		/// <summary>
		/// Array cells are kept aside, and their content snapshot is added to
		/// AffectedItemsRepository before any of them is overwritten. Other cells are written
		/// immediately. The array cells are written last, with storing of affected items paused.
		/// The finally block resumes storing even when a write throws.
		/// </summary>
		void AssignValueArrayFormulaCase(string text, CellRangeBase range) {
			List<ICell> arrayCells = new List<ICell>();
			foreach (CellKey cellKey in range.GetAllCellKeysEnumerable()) {
				if (ShouldProcessCell(cellKey)) {
					ICell cell = GetExistingOrFakeCell(cellKey.GetPosition());
					if (ShouldCommitCellValue(text, cell)) {
						if (cell.HasFormula && cell.FormulaInfo.FormulaType == FormulaType.Array) {
							arrayCells.Add(cell);
							DocumentModel.AffectedItemsRepository.Add(new CellContentSnapshot(cell));
						}
						else {
							AssignValueCore(text, cell);
						}
					}
				}
			}
			DocumentModel.PauseStoreAffectedItems();
			try {
				foreach (ICell item in arrayCells) {
					AssignValueCore(text, item);
				}
			}
			finally {
				DocumentModel.ResumeStoreAffectedItems();
			}
		}

		/// <summary>
		/// This is the only place a FakeCell is replaced by a real cell, so cells that
		/// ShouldCommitCellValue skips are never created.
		/// </summary>
		protected virtual void AssignValueCore(string text, ICell cell) {
			cell = CreateIfFakeCell(cell);
			AssignValueToCell(cell, text);
		}

		/// <summary>
		/// Null or empty text clears the cell to VariantValue.Empty instead of passing an empty
		/// string to SetTextSmart.
		/// </summary>
		void AssignValueToCell(ICell cell, string text) {
			if (string.IsNullOrEmpty(text))
				cell.Value = VariantValue.Empty;
			else
				cell.SetTextSmart(text);
		}
	}

	public class MultipleCellsArrayValueInplaceEditorCommitStrategy : MultipleCellsValueInplaceEditorCommitStrategyBase {
		public MultipleCellsArrayValueInplaceEditorCommitStrategy(ICellInplaceEditorCommitControllerOwner owner, Worksheet sheet, CellPosition position)
			: base(owner, sheet, position) {
		}

		protected override CellRangeBase PrepareRange() {
			return TryEnlargeActiveRangeForExistingArrayFormula();
		}

		/// <summary>
		/// The cast holds because PrepareRange returns a CellRange from
		/// TryEnlargeActiveRangeForExistingArrayFormula.
		/// </summary>
		protected override void Validate(CellRangeBase rangeBase) {
			CellRange range = (CellRange)rangeBase;
			CheckArrayProtection(range);
			Sheet.CheckArrayFormulaChangingMergedCellsTablesOrPivots(range);
		}

		protected override void ValidateArrayFormulaCase(CellRangeBase rangeBase, List<CellRange> intersectedArrayFormulaRanges) {
			CellRange range = (CellRange)rangeBase;
			CheckArrayProtection(range);
			CheckChangingPartOfArray(intersectedArrayFormulaRanges, range);
			Sheet.CheckArrayFormulaChangingMergedCellsTablesOrPivots(range);
		}

		/// <summary>
		/// Each intersecting array must lie wholly inside the target. An array on B2:C3 with a
		/// target of A1:B2 throws.
		/// </summary>
		void CheckChangingPartOfArray(List<CellRange> intersectedArrayFormulaRanges, CellRangeBase range) {
			foreach (CellRange intersectedRange in intersectedArrayFormulaRanges) {
				if (!range.Includes(intersectedRange))
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorChangingPartOfAnArray);
			}
		}

		/// <summary>
		/// The target is one rectangular CellRange, so no key repeats and no duplicate filtering is
		/// needed.
		/// </summary>
		protected override bool ShouldProcessCell(CellKey cellKey) {
			return true;
		}
	}
}
