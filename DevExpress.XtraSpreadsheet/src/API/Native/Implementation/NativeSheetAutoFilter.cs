/*
 * Applies a worksheet-level auto filter through the public API by validating a requested range and
 * then writing it, with the AllowExpand flag, into the model filter. ApplyCore first refuses
 * ranges that touch a pivot table or that the worksheet's bounded ranges reject, reporting through
 * ApiErrorHandler and returning without changes. GetModifiedRange reports a null range, a range
 * overlapping a table, and an empty result. GetFilterRange computes the result, either expanded by
 * SortOrFilterRangeHelper or clipped to the used range. The model is changed inside a single
 * BeginUpdate/EndUpdate pair.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Services;
using ModelSheetAutoFilter = DevExpress.XtraSpreadsheet.Model.SheetAutoFilter;
using DevExpress.XtraSpreadsheet.Commands;
using SheetAutoFilter = DevExpress.Spreadsheet.SheetAutoFilter;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeSheetAutoFilter
	internal class NativeSheetAutoFilter : NativeAutoFilterBase, SheetAutoFilter {
		public NativeSheetAutoFilter(ModelSheetAutoFilter modelAutoFilter, NativeWorksheet nativeWorksheet) : base(modelAutoFilter, nativeWorksheet) { }
		#region Properties
		protected ModelSheetAutoFilter ModelAutoFilter { get { return (ModelSheetAutoFilter)base.ModelAutoFilter; } }
		#endregion
		#region SheetAutoFilter Members
		public bool AllowExpand {
			get {
				CheckValid();
				return ModelAutoFilter.AllowExpand;
			}
		}
		#endregion
		#region Apply
		public void Apply(Spreadsheet.Range range) {
			// The one-argument overload allows expansion by default.
			ApplyCore(range, true);
		}
		public void Apply(Spreadsheet.Range range, bool allowExpand) {
			ApplyCore(range, allowExpand);
		}
		void ApplyCore(Spreadsheet.Range range, bool allowExpand) {
			CheckValid();
			if (NativeWorksheet.ContainsPivotTable(range)) {
				ApiErrorHandler.Instance.HandleError(new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(Model.ModelErrorType.PivotTableCanNotBeChanged));
				return;
			}
			// The adjusted range, not the caller's range, is what the bounded-range check and the
			// model receive.
			DevExpress.XtraSpreadsheet.Model.CellRange modifiedRange = GetModifiedRange(range, allowExpand);
			DevExpress.XtraSpreadsheet.Model.IModelErrorInfo onBoundRangesError = NativeWorksheet.ModelWorksheet.BoundedRanges.CanApplyAutoFilter(modifiedRange);
			if (onBoundRangesError != null) {
				ApiErrorHandler.Instance.HandleError(onBoundRangesError);
				return;
			}
			DocumentModel.BeginUpdate();
			// The finally block closes the update batch even if disabling or assigning the range
			// throws.
			try {
				// An enabled filter is disabled before its range is replaced.
				if (Enabled)
					Disable();
				// The model gets its own copy, independent of modifiedRange.
				ModelAutoFilter.Range = modifiedRange.Clone();
				ModelAutoFilter.AllowExpand = allowExpand;
			}
			finally {
				DocumentModel.EndUpdate();
			}
		}
		DevExpress.XtraSpreadsheet.Model.CellRange GetModifiedRange(Spreadsheet.Range range, bool allowExpand) {
			ApiErrorHandler handler = ApiErrorHandler.Instance;
			if (range == null) 
				handler.HandleError(new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(Model.ModelErrorType.ErrorInvalidRange));
			IList<Spreadsheet.Table> tables = range.Worksheet.Tables.GetTables(range);
			if (tables.Count > 0)
				handler.HandleError(new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(Model.ModelErrorType.ErrorRangeContainsTable));
			DevExpress.XtraSpreadsheet.Model.CellRange filterRange = GetFilterRange(NativeWorksheet.GetModelSingleRange(range), allowExpand);
			if (filterRange == null || IsEmptyWorksheet(filterRange)) 
				handler.HandleError(new DevExpress.XtraSpreadsheet.Model.ModelErrorInfo(Model.ModelErrorType.ErrorRangeConsistsOfEmptyCells));
			return filterRange;
		}
		DevExpress.XtraSpreadsheet.Model.CellRange GetFilterRange(DevExpress.XtraSpreadsheet.Model.CellRange modelRange, bool allowExpand) {
			if (allowExpand) {
				SortOrFilterRangeHelper helper = new SortOrFilterRangeHelper(modelRange);
				return helper.GetSheetSortOrFilterRange();
			}
			// Without expansion the range is cut to its overlap with the worksheet's used range;
			// GetModifiedRange reports a null result as a range of empty cells.
			return modelRange.Intersection(NativeWorksheet.ModelWorksheet.GetUsedRange(true, false));
		}
		bool IsEmptyWorksheet(DevExpress.XtraSpreadsheet.Model.CellRange filterRange) {
			// Only a one-cell range whose cell is absent from the model counts as empty, such as a
			// single unused cell on a blank sheet; multi-cell ranges are never treated as empty
			// here.
			return filterRange.CellCount == 1 && NativeWorksheet.ModelWorksheet.TryGetCell(filterRange.RightColumnIndex, filterRange.TopRowIndex) == null;
		}
		#endregion
	}
	#endregion
}
