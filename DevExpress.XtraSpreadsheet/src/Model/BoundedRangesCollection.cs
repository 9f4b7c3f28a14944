/*
 * Each sheet notification goes to every binding in list order, and each permission check asks the
 * bindings one by one until one returns an error. The model's CalculationCompleted reaches all
 * bindings through one handler attached in the constructor. Sorting and table insertion first
 * collect the bindings that overlap the range, and act on a binding only when exactly one is
 * found. Resetting disposes every binding and empties the list, while Invalidate invalidates every
 * binding and empties it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Office;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.API.Native.Implementation;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model.CopyOperation;

namespace DevExpress.XtraSpreadsheet.Model {
	#region BoundedRangesCollection
	/// <summary>
	/// Holds every data binding of a document and forwards sheet events to each; the Can methods
	/// return the first refusal found, or null to allow.
	/// </summary>
	public class BoundedRangesCollection : SimpleCollection<IBoundedRange>, ISupportsResetState {
		/// <summary>
		/// Subscribes to the model's CalculationCompleted so that every binding hears of it through
		/// DocumentModel_CalculationCompleted.
		/// </summary>
		public BoundedRangesCollection(DocumentModel documentModel) {
			documentModel.CalculationCompleted += DocumentModel_CalculationCompleted;
		}
		#region OnError
		/// <summary>
		/// Backing field for OnError; it stays null until the first handler is added.
		/// </summary>
		event DataBindingErrorEventHandler onError;
		public event DataBindingErrorEventHandler OnError { add { onError += value; } remove { onError -= value; } }
		/// <summary>
		/// With no handlers attached, raising does nothing, so bindings may report errors whether
		/// or not anyone listens.
		/// </summary>
		public void RaiseDataBindingError(object sender, DataBindingErrorEventArgs args) {
			if (onError != null)
				onError(sender, args);
		}
		#endregion
		#region Events
		/// <summary>
		/// Runs after each recalculation of the model and notifies the bindings in list order.
		/// </summary>
		void DocumentModel_CalculationCompleted(object sender, EventArgs e) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnCalculationCompleted();
		}
		public void OnCellValueChanged(ICell cell) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnCellValueChanged(cell);
		}
		public void OnCellCalculated(ICell cell) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnCellCalculated(cell);
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnRangeInserting(context);
		}
		public void OnAfterRangeInserting(InsertRangeNotificationContext context) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnAfterRangeInserting(context);
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnRangeRemoving(context);
		}
		public void OnBeforeCutRangeOperation(RangeCopyInfo rangeInfo, Func<CellRangeBase, CellRange, CellRangeBase> getTargetObjectRange) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnBeforeCutRangeOperation(rangeInfo, getTargetObjectRange);
		}
		public void OnAfterCutRangeOperation(CellRange sourceRange) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnAfterCutRangeOperation(sourceRange);
		}
		#endregion
		/// <summary>
		/// Bindings are asked in list order; with three bindings where the second refuses, the
		/// third is never asked.
		/// </summary>
		public IModelErrorInfo CanRangeInsert(CellRangeBase insertingRange, InsertCellMode mode) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanRangeInsert(insertingRange, mode);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanRangeRemove(CellRangeBase removingRange, RemoveCellMode mode) {
			// Removal that only makes room for a cut paste never conflicts with a binding.
			if (mode == RemoveCellMode.NoShiftOrRangeToPasteCutRange)
				return null;
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanRangeRemove(removingRange, mode);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanCellValueChange(ICell cell) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanCellValueChange(cell);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanRangeChange(CellRange range) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanRangeChange(range);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanRangeChange(ISheetPosition sheetPosition) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanRangeChange(sheetPosition);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanSourceRangeChange(CellRange sourceRange, bool isEqualWorksheets) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanSourceRangeChange(sourceRange, isEqualWorksheets);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanTargetRangeChange(CellRange targetRange, CellRange sourceRange, ModelPasteSpecialOptions pasteOptions) {
			// A paste that touches neither formulas nor values is not checked here; other pastes are.
			if ((pasteOptions.InnerFlags & ModelPasteSpecialFlags.FormulasAndValues) == 0)
				return null;
			// A paste from another sheet is checked like a plain edit of the target.
			if (targetRange.Worksheet != sourceRange.Worksheet)
				return CanRangeChange(targetRange);
			// A paste within the same sheet reaches each binding with both the target and the
			// source range.
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanTargetRangeChange(targetRange, sourceRange);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanTableInsert(CellRange range, bool hasHeaders) {
			// Only bindings that the new table's range touches are asked; if there are none, the
			// table does not overlap a binding and is allowed.
			IList<IBoundedRange> bindingRanges = GetBoundedRangesIntersectingWith(range);
			if (bindingRanges.Count <= 0)
				return null;
			// i counts the bindings already accepted: with two overlapping bindings, the first
			// passes with i=0, then the second passes its own check and, seeing i=1, returns the
			// multiple-bindings error.
			int i = 0;
			foreach (IBoundedRange bindedRange in bindingRanges) {
				IModelErrorInfo error = bindedRange.CanTableInsert(range, hasHeaders);
				if (error != null)
					return error;
				// Only the second binding gets here; a table over two or more bindings is refused.
				if (i > 0)
					return new DataBindingErrorInfo(ModelErrorType.CannotTableContainMultipleDataBindings);
				i++;
			}
			// With one binding accepted, it is reset so the new table can take over its range.
			bindingRanges[0].Reset(true);
			return null;
		}
		/// <summary>
		/// index must be a valid position in InnerList; for [A,B,C] and index 1, the insert gives
		/// [A,B',B,C] and removing B leaves [A,B',C].
		/// </summary>
		public IBoundedRange AssociateTableWithBoundedRange(int index, Table table) {
			IBoundedRange range = InnerList[index];
			// The new binding goes in at the old index and the old one is then disposed and
			// removed, so order is kept.
			IBoundedRange boundedRangeWithTable = range.ConvertToDataBoundTable(table);
			InnerList.Insert(index, boundedRangeWithTable);
			range.Dispose();
			InnerList.Remove(range);
			return boundedRangeWithTable;
		}
		public IModelErrorInfo CanSortRange(CellRange sortRange) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanSortRange(sortRange);
				if (error != null)
					return error;
			}
			return null;
		}
		public IModelErrorInfo CanApplyAutoFilter(CellRange range) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanApplyAutoFilter(range);
				if (error != null)
					return error;
			}
			return null;
		}
		/// <summary>
		/// Unlike the other checks, this one answers only yes or no and drops the binding's error
		/// details.
		/// </summary>
		public bool CanApplyAutoFilterToggle(CellRangeBase range) {
			foreach (IBoundedRange bindedRange in this) {
				IModelErrorInfo error = bindedRange.CanApplyAutoFilterToggle(range);
				if (error != null)
					return false;
			}
			return true;
		}
		/// <summary>
		/// ApplySort's result is passed through, so false means either that there is no single
		/// binding or that the one binding declined the sort.
		/// </summary>
		public bool TrySortDataBinding(CellRange sortRange, SortState sortState) {
			List<IBoundedRange> bindings = GetBoundedRangesIntersectingWith(sortRange);
			// Sorting through a binding needs exactly one binding under the range; otherwise the
			// caller sorts cells.
			if (bindings.Count == 0 || bindings.Count > 1)
				return false;
			return bindings[0].ApplySort(sortState);
		}
		/// <summary>
		/// Follows the same single-binding rule as the overload above, with the sort given as
		/// fields instead of a SortState.
		/// </summary>
		public bool TrySortDataBinding(CellRange sortRange, IList<ModelSortField> sortFields) {
			List<IBoundedRange> bindings = GetBoundedRangesIntersectingWith(sortRange);
			if (bindings.Count == 0 || bindings.Count > 1)
				return false;
			return bindings[0].ApplySort(sortRange, sortFields);
		}
		/// <summary>
		/// The row span and hide flag are passed on unchanged; each binding decides whether the
		/// rows touch it.
		/// </summary>
		public void OnRowVisibilityChanged(int startIndex, int endIndex, bool hide) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnRowsVisibilityChanged(startIndex, endIndex, hide);
		}
		/// <summary>
		/// Stops at the first binding that overlaps the range; an empty collection gives false.
		/// </summary>
		public bool IntersectRange(CellRangeBase range) {
			foreach (IBoundedRange bindedRange in this) {
				if (bindedRange.IntersectRange(range))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Returns a new list in collection order, so the caller may change it without touching the
		/// collection.
		/// </summary>
		public List<IBoundedRange> GetBoundedRangesIntersectingWith(CellRange range) {
			List<IBoundedRange> result = new List<IBoundedRange>();
			foreach (IBoundedRange boundedRange in this) {
				if (boundedRange.IntersectRange(range))
					result.Add(boundedRange);
			}
			return result;
		}
		/// <summary>
		/// Collects the bindings whose data covers the given sheet row, as HasDataInRow reports it;
		/// the result may be empty.
		/// </summary>
		public IList<IBoundedRange> GetBoundedRangesInRow(int rowIndex) {
			List<IBoundedRange> result = new List<IBoundedRange>();
			foreach (IBoundedRange boundedRange in this) {
				if (boundedRange.HasDataInRow(rowIndex))
					result.Add(boundedRange);
			}
			return result;
		}
		/// <summary>
		/// The error type is looked up first in the shared API handler's table, and only types
		/// missing there fall back to the binding-specific switch.
		/// </summary>
		public XtraSpreadsheetStringId ApiHandleErrorTypeBoundedRange(IModelErrorInfo error) {
			ApiErrorHandler handler = ApiErrorHandler.Instance;
			ModelErrorType type = error.ErrorType;
			if (handler.ErrorDescriptionsTable.ContainsKey(type))
				return handler.ErrorDescriptionsTable[type];
			return SwitchApiHandleErrorTypeBoundedRange(type);
		}
		/// <summary>
		/// Every type not listed below maps to the formulas-in-binding-range message.
		/// </summary>
		XtraSpreadsheetStringId SwitchApiHandleErrorTypeBoundedRange(ModelErrorType errorType) {
			switch (errorType) {
				case ModelErrorType.BindedDataSourceDoesNotAllowEditing:
					return XtraSpreadsheetStringId.Msg_BindedDataSourceDoesNotAllowEditing;
				case ModelErrorType.BindedDataSourcePropertyIsReadonly:
					return XtraSpreadsheetStringId.Msg_BindedDataSourcePropertyIsReadonly;
				case ModelErrorType.CannotFilterPartDataSourceRange:
					return XtraSpreadsheetStringId.Msg_CannotFilterPartDataSourceRangeAPI;
				case ModelErrorType.CannotFilterInBindingRange:
					return XtraSpreadsheetStringId.Msg_CannotFilterInBindingRangeAPI;
				case ModelErrorType.RangeNotContainAllColumnsOfBindingRange:
					return XtraSpreadsheetStringId.Msg_RangeNotContainAllColumnsOfBindingRange;
				case ModelErrorType.UnableToSortRangeContainsBindingRange:
					return XtraSpreadsheetStringId.Msg_UnableToSortRangeContainsBindingRangeAPI;
				default:
					return XtraSpreadsheetStringId.Msg_CannotBeModifiedCellsWithFormulasInBindingRangeAPI;
			}
		}
		public void OnAfterRangeInserted(CellRangeBase range, RemoveCellMode mode) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.OnAfterRangeInserted(range, mode);
		}
		/// <summary>
		/// The flag is passed to each binding's Reset, so both true and false go through Reset.
		/// </summary>
		public void IgnoreWorksheetNotifications(bool isIgnored) {
			foreach (IBoundedRange bindedRange in this)
				bindedRange.Reset(isIgnored);
		}
		/// <summary>
		/// An empty collection counts as the default state.
		/// </summary>
		bool ISupportsResetState.IsDefaultState() {
			return Count == 0;
		}
		void ISupportsResetState.Reset() {
			// Disposed in reverse so bindings that drop themselves from the list do not skip any
			// entry.
			for (int i = Count - 1; i >= 0; i--) {
				IBoundedRange bindedRange = this[i];
				bindedRange.Dispose();
			}
			Clear();
		}
		/// <summary>
		/// Works like Reset, but calls Invalidate on each binding instead of Dispose, walking from
		/// the end before clearing.
		/// </summary>
		public void Invalidate() {
			for (int i = Count - 1; i >= 0; i--) {
				IBoundedRange bindedRange = this[i];
				bindedRange.Invalidate();
			}
			Clear();
		}
	}
	#endregion
}
