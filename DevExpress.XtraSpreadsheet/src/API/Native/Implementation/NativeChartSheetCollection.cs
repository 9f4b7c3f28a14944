/*
 * Keeps a list of NativeChartSheet wrappers whose positions match the model workbook's chartsheet
 * collection, and exposes it as the public ChartSheetCollection. Add and Insert build a model
 * chartsheet with a chart, put it into the model and return this[index]. That works only because
 * the InternalAPI_ handlers, when the model reports an insert, remove or move, update both this
 * list and the workbook's combined sheet list. Removal first consults the SheetRemoving event and
 * the model's CanRemove. Count and index checks use the model's count while items come from the
 * inner list, so both must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;
using DevExpress.Utils;
using DevExpress.Office;
using DevExpress.Office.Utils;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Utils;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.Office.History;
using DevExpress.Spreadsheet.Charts;
using ChartType = DevExpress.Spreadsheet.Charts.ChartType;
using Range = DevExpress.Spreadsheet.Range;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeChartSheetCollection
	class NativeChartSheetCollection : ChartSheetCollection, ISimpleCollection<ChartSheet> {
		#region Fields
		/// <summary>
		/// Wrapper at position i stands for the model chartsheet at Chartsheets index i.
		/// </summary>
		readonly List<NativeChartSheet> innerList;
		readonly NativeWorkbook workbook;
		#endregion
		public NativeChartSheetCollection(NativeWorkbook workbook) {
			Guard.ArgumentNotNull(workbook, "workbook");
			this.workbook = workbook;
			this.innerList = new List<NativeChartSheet>();
		}
		#region Properties
		public NativeWorkbook NativeWorkbook { get { return workbook; } }
		protected internal DocumentModel ModelWorkbook { [DebuggerStepThrough] get { return workbook.ModelWorkbook; } }
		List<NativeChartSheet> InnerList { get { return innerList; } }
		#endregion
		#region IEnumerable<ChartSheet> Members
		public IEnumerator<ChartSheet> GetEnumerator() {
			// Adapts the inner list's enumerator to the public element type; InvalidateItems walks
			// the collection through it.
			return new EnumeratorAdapter<ChartSheet, NativeChartSheet>(innerList.GetEnumerator());
		}
		#endregion
		#region IEnumerable Members
		IEnumerator IEnumerable.GetEnumerator() {
			return GetEnumerator();
		}
		#endregion
		#region ICollection Members
		public void CopyTo(Array array, int index) {
			// Copies a snapshot array of the wrappers; Array.Copy throws if the destination is too
			// small or of an incompatible type.
			Array.Copy(innerList.ToArray(), 0, array, index, innerList.Count);
		}
		/// <summary>
		/// Taken from the model; InnerListCount reports the wrapper count, and the two differ only
		/// if the lists fall out of step.
		/// </summary>
		public int Count { get { return ModelWorkbook.Chartsheets.Count; } }
		public int InnerListCount { get { return InnerList.Count; } }
		public object SyncRoot { get { return ((ICollection)innerList).SyncRoot; } }
		public bool IsSynchronized { get { return ((ICollection)innerList).IsSynchronized; } }
		#endregion
		#region Items
		public ChartSheet this[int index] {
			get {
				// The index is checked against the model's count and then used on the inner list.
				CheckChartSheetIndexArgument(index);
				return innerList[index];
			}
		}
		public ChartSheet this[string name] {
			get {
				// The name is resolved through the model; a missing name gives a negative index
				// and an ArgumentOutOfRange error carrying the not-found message.
				int index = ModelWorkbook.Chartsheets.GetSheetIndexByName(name);
				if (index < 0) 
					SpreadsheetExceptions.ThrowArgumentOutOfRangeException(XtraSpreadsheetStringId.Msg_ErrorChartSheetWithNameNotFound, "name");
				return this[index];
			}
		}
		#endregion
		#region Add
		public ChartSheet Add() {
			// An empty name makes CreateChartSheet use the model sheet constructor without a name;
			// the default chart type is ColumnClustered and no data range is used.
			return AddChartSheet("", ChartType.ColumnClustered, null);
		}
		public ChartSheet Add(string name) {
			return AddChartSheet(name, ChartType.ColumnClustered, null);
		}
		public ChartSheet Add(string name, ChartType chartType) {
			return AddChartSheet(name, chartType, null);
		}
		public ChartSheet Add(string name, ChartType chartType, Range range) {
			return AddChartSheet(name, chartType, range);
		}
		public ChartSheet Add(ChartType chartType) {
			return AddChartSheet("", chartType, null);
		}
		public ChartSheet Add(ChartType chartType, Range range) {
			return AddChartSheet("", chartType, range);
		}
		#endregion
		#region Insert
		public ChartSheet Insert(int index) {
			// String.Empty takes the same unnamed path as "" in the other overloads.
			return Insert(index, String.Empty);
		}
		public ChartSheet Insert(int index, string name) {
			return InsertChartSheet(index, name, ChartType.ColumnClustered, null);
		}
		public ChartSheet Insert(int index, string name, ChartType chartType) {
			return InsertChartSheet(index, name, chartType, null);
		}
		public ChartSheet Insert(int index, string name, ChartType chartType, Range range) {
			return InsertChartSheet(index, name, chartType, range);
		}
		public ChartSheet Insert(int index, ChartType chartType) {
			return InsertChartSheet(index, "", chartType, null);
		}
		public ChartSheet Insert(int index, ChartType chartType, Range range) {
			return InsertChartSheet(index, "", chartType, range);
		}
		#endregion
		#region Remove
		public void Remove(ChartSheet chartSheet) {
			workbook.CheckValid();
			Guard.ArgumentNotNull(chartSheet, "chartSheet");
			// The argument must be a NativeChartSheet; if it is not in the list,
			// InvalidOperationException is thrown. When CanRemove returns false the call returns
			// without removing anything.
			NativeChartSheet nativeChartSheet = (NativeChartSheet)chartSheet;
			int index = innerList.IndexOf(nativeChartSheet);
			if (index < 0) 
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorChartSheetToBeDeletedNotFound);
			if (CanRemove(nativeChartSheet.ModelChartsheet))
				this.workbook.ModelWorkbook.Chartsheets.RemoveAt(index);
		}
		/// <summary>
		/// The SheetRemoving event is raised first and a cancel stops removal. Then any error
		/// reported by the model's CanRemove goes to ApiErrorHandler, and only an Abort result
		/// blocks removal.
		/// </summary>
		bool CanRemove(DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartSheet) {
			SheetRemovingEventArgs args = new SheetRemovingEventArgs(modelChartSheet.Name);
			this.workbook.ModelWorkbook.RaiseSheetRemoving(args);
			if (args.Cancel) 
				return false;
			IModelErrorInfo errorInfo = this.workbook.ModelWorkbook.Chartsheets.CanRemove(modelChartSheet);
			if (errorInfo != null && ApiErrorHandler.Instance.HandleError(errorInfo) == ErrorHandlingResult.Abort) 
				return false;
			return true;
		}
		public void RemoveAt(int index) {
			workbook.CheckValid();
			CheckChartSheetIndexArgument(index);
			// The index is validated before the model sheet at that index is checked and removed.
			if (CanRemove(workbook.ModelWorkbook.Chartsheets[index]))
				this.workbook.ModelWorkbook.Chartsheets.RemoveAt(index);
		}
		#endregion
		#region IndexOf
		public int IndexOf(ChartSheet chartSheet) {
			// The cast throws for a ChartSheet that is not a NativeChartSheet; a wrapper not in
			// the list gives -1.
			return innerList.IndexOf((NativeChartSheet)chartSheet);
		}
		#endregion
		#region Contains
		public bool Contains(ChartSheet chartSheet) {
			return innerList.Contains((NativeChartSheet)chartSheet);
		}
		public bool Contains(string name) {
			// Looks the name up in the model rather than in the wrapper list.
			return ModelWorkbook.Chartsheets.Contains(name);
		}
		#endregion
		#region ActiveChartSheet
		public ChartSheet ActiveChartSheet {
			get {
				DevExpress.XtraSpreadsheet.Model.Chartsheet chartSheet = ModelWorkbook.ActiveChartsheet;
				// Returns null when the model has no active chartsheet; otherwise looks the
				// wrapper up by the active sheet's name.
				if (chartSheet == null)
					return null;
				return this[chartSheet.Name];
			}
			set {
				workbook.CheckValid();
				Guard.ArgumentNotNull(value, "value");
				NativeChartSheet chartSheet = (NativeChartSheet)value;
				// Rejects a sheet from another workbook and a sheet no longer in this list, both
				// with the same message.
				if (this.workbook != chartSheet.Workbook)
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorChartSheetToBeDeletedNotFound);
				int index = innerList.IndexOf(chartSheet);
				if (index < 0) 
					SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorChartSheetToBeDeletedNotFound);
				ModelWorkbook.ActiveChartsheet = chartSheet.ModelChartsheet;
			}
		}
		#endregion
		/// <summary>
		/// Valid range is 0 to the model chartsheet count minus one.
		/// </summary>
		void CheckChartSheetIndexArgument(int index) {
			if (index < 0 || index >= ModelWorkbook.Chartsheets.Count)
				SpreadsheetExceptions.ThrowArgumentOutOfRangeException(XtraSpreadsheetStringId.Msg_ErrorChartSheetIndexOutside, "index");
		}
		#region API
		protected internal ChartSheet AddChartSheet(string name, ChartType chartType, Range range) {
			workbook.CheckValid();
			// The new model sheet is appended, so its chartsheet index is Count-1 after Add. It
			// becomes the active chartsheet before its wrapper is returned.
			DevExpress.XtraSpreadsheet.Model.Chartsheet modelCreatedSheet = range == null ? CreateChartSheet(name, chartType) : CreateChartSheet(name, chartType, range);
			ModelWorkbook.Chartsheets.Add(modelCreatedSheet);
			int index = ModelWorkbook.Chartsheets.Count - 1;
			ModelWorkbook.ActiveChartsheet = modelCreatedSheet;
			return this[index];
		}
		DevExpress.XtraSpreadsheet.Model.Chartsheet CreateChartSheet(string name, ChartType chartType) {
			// The workbook history is swapped for a SpreadsheetEmptyHistory while the sheet and
			// chart are built. It is restored in finally, after EndUpdate, even when the command
			// fails or throws.
			DocumentHistory currentHistory = ModelWorkbook.ReplaceHistory(new SpreadsheetEmptyHistory(ModelWorkbook));
			ModelWorkbook.BeginUpdate();
			try {
				DevExpress.XtraSpreadsheet.Model.Chartsheet modelCreatedSheet = String.IsNullOrEmpty(name) ? new DevExpress.XtraSpreadsheet.Model.Chartsheet(ModelWorkbook) : new DevExpress.XtraSpreadsheet.Model.Chartsheet(ModelWorkbook, name);
				CreateEmptyChartCommand command = new CreateEmptyChartCommand(modelCreatedSheet, ApiErrorHandler.Instance, (DevExpress.XtraSpreadsheet.Model.ChartType)chartType);
				// Returns null when the empty-chart command reports failure.
				if (!command.Execute())
					return null;
				modelCreatedSheet.SetInnerDrawingObject(command.Chart);
				// New chartsheets always start with ZoomToFit on and their inner chart selected.
				modelCreatedSheet.Properties.ChartsheetView.ZoomToFit = true;
				modelCreatedSheet.SelectInnerDrawingObject();
				return modelCreatedSheet;
			}
			finally {
				ModelWorkbook.EndUpdate();
				ModelWorkbook.ReplaceHistory(currentHistory);
			}
		}
		DevExpress.XtraSpreadsheet.Model.Chartsheet CreateChartSheet(string name, ChartType chartType, Range range) {
			// A null range throws here, although the callers route null ranges to the other
			// overload.
			Guard.ArgumentNotNull(range, "range");
			DocumentHistory currentHistory = ModelWorkbook.ReplaceHistory(new SpreadsheetEmptyHistory(ModelWorkbook));
			ModelWorkbook.BeginUpdate();
			try {
				DevExpress.XtraSpreadsheet.Model.Chartsheet modelCreatedSheet = String.IsNullOrEmpty(name) ? new DevExpress.XtraSpreadsheet.Model.Chartsheet(ModelWorkbook) : new DevExpress.XtraSpreadsheet.Model.Chartsheet(ModelWorkbook, name);
				// The range is made absolute and then mapped to a model CellRange of its own
				// worksheet, which must be a NativeWorksheet for the cast.
				Range range2 = range.GetRangeWithAbsoluteReference();
				CellRange sourceRange = ((NativeWorksheet)range.Worksheet).GetModelSingleRange(range2);
				CreateChartCommand command = new CreateChartCommand(modelCreatedSheet, ApiErrorHandler.Instance, (DevExpress.XtraSpreadsheet.Model.ChartType)chartType, sourceRange);
				if (!command.Execute())
					return null;
				modelCreatedSheet.SetInnerDrawingObject(command.Chart);
				modelCreatedSheet.Properties.ChartsheetView.ZoomToFit = true;
				modelCreatedSheet.SelectInnerDrawingObject();
				return modelCreatedSheet;
			}
			finally {
				ModelWorkbook.EndUpdate();
				ModelWorkbook.ReplaceHistory(currentHistory);
			}
		}
		protected internal ChartSheet InsertChartSheet(int index, string name, ChartType chartType, Range range) {
			workbook.CheckValid();
			// Index may equal the chartsheet count, meaning append; anything outside 0..Count
			// throws.
			int chartSheetCount = ModelWorkbook.Chartsheets.Count;
			if (index < 0 || index > chartSheetCount)
				SpreadsheetExceptions.ThrowArgumentOutOfRangeException( XtraSpreadsheetStringId.Msg_ErrorIncorrectIndexToInsert, "index");
			// The active sheet is captured before the insert shifts combined-order positions, so
			// its new position can be found and restored afterwards.
			InternalSheetBase activeSheet = ModelWorkbook.GetActiveSheetCore();
			int sheetOrderCollectionIndex;
			// The chartsheet index is mapped to a combined-order position. Append goes to the end
			// of all sheets; otherwise the new sheet goes just before the chartsheet now at that
			// index. Example: order [Sheet1, Chart1, Sheet2], Insert(0) puts it at 1, giving
			// [Sheet1, New, Chart1, Sheet2]; Insert(1) puts it at 3, the end.
			if (index == chartSheetCount) {
				sheetOrderCollectionIndex = ModelWorkbook.SheetOrderCollection.Count;
			}
			else {
				sheetOrderCollectionIndex = ModelWorkbook.SheetOrderCollection.IndexOf(ModelWorkbook.Chartsheets[index]);
			}
			DevExpress.XtraSpreadsheet.Model.Chartsheet sheet = range == null ? CreateChartSheet(name, chartType) : CreateChartSheet(name, chartType, range);
			// A non-empty name is checked with CheckValidName on the created sheet before it
			// enters the sheet order.
			if (!String.IsNullOrEmpty(name))
				sheet.CheckValidName(name);
			ModelWorkbook.SheetOrderCollection.Insert(sheetOrderCollectionIndex, sheet);
			int newActiveSheetIndex = ModelWorkbook.SheetOrderCollection.IndexOf(activeSheet);
			// The active index is reset without events, and a single active-sheet-changed
			// notification is then raised with the new and old active names.
			ModelWorkbook.SetActiveSheetIndexWithoutEvents(newActiveSheetIndex);
			ModelWorkbook.RaiseInnerActiveSheetChanged(ModelWorkbook.GetActiveSheetCore().Name, activeSheet.Name);
			ModelWorkbook.ActiveChartsheet = sheet;
			// Returns the wrapper now at the requested chartsheet index, which is the new sheet.
			return this[index];
		}
		#endregion
		/// <summary>
		/// Lets every wrapper drop its companion objects before the list is emptied.
		/// </summary>
		protected internal void Invalidate() {
			InvalidateItems();
			InnerList.Clear();
		}
		protected internal void InvalidateItems() {
			foreach (ChartSheet sheet in this) {
				NativeChartSheet nativeChartsheet = (NativeChartSheet)sheet;
				nativeChartsheet.Invalidate();
			}
		}
		#region Event handlers
		/// <summary>
		/// Appends a wrapper without touching the model or the combined sheet list.
		/// </summary>
		public void AddCore(NativeChartSheet nativeChartSheet) {
			innerList.Add(nativeChartSheet);
		}
		public void InternalAPI_AfterChartSheetInserted(object sender, ChartsheetCollectionChangedEventArgs args) {
			// args.Index is the new sheet's index in the model Chartsheets. The wrapper goes to
			// the same index here and to the sheet's combined-order position in NativeSheets.
			DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartSheet = ModelWorkbook.Chartsheets[args.Index];
			NativeChartSheet nativeChartSheet = new NativeChartSheet(NativeWorkbook, modelChartSheet);
			InnerList.Insert(args.Index, nativeChartSheet);
			this.NativeWorkbook.NativeSheets.InsertCore(ModelWorkbook.SheetOrderCollection.IndexOf(modelChartSheet), nativeChartSheet);
		}
		public void InternalAPI_BeforeChartSheetRemoving(object sender, ChartsheetCollectionChangedEventArgs args) {
			// The wrapper is marked invalid before removal, so references held by callers fail
			// their validity checks.
			NativeChartSheet toRemove = innerList[args.Index];
			toRemove.IsValid = false;
			innerList.RemoveAt(args.Index);
			this.NativeWorkbook.NativeSheets.RemoveCore(toRemove);
		}
		public void InternalAPI_AfterChartSheetMoved(object sender, ChartsheetMovedEventArgs args) {
			// The wrapper moves from OldIndex to NewIndex here. It is then removed from
			// NativeSheets and reinserted at its new combined-order position.
			NativeChartSheet sheet = innerList[args.OldIndex];
			innerList.RemoveAt(args.OldIndex);
			innerList.Insert(args.NewIndex, sheet);
			DevExpress.XtraSpreadsheet.Model.Chartsheet modelChartSheet = sheet.ModelChartsheet;
			this.NativeWorkbook.NativeSheets.RemoveCore(sheet);
			this.NativeWorkbook.NativeSheets.InsertCore(ModelWorkbook.SheetOrderCollection.IndexOf(modelChartSheet), sheet);
		}
		#endregion
	}
	#endregion
}
