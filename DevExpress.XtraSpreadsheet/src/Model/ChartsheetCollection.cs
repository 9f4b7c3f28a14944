/*
 * Keeps a workbook's chart sheets and keeps the workbook's sheet order collection in step when
 * sheets are added, inserted or removed. Listeners are notified after an insert, a move or a
 * removal, and before a removal. Removal refuses to drop the workbook's last sheet or its last
 * visible sheet. RemoveAt batches its work in one workbook update and then clears the undo
 * history.
 */
#region Using Directives

using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Utils;
using System;
#endregion
namespace DevExpress.XtraSpreadsheet.Model {
	public class ChartsheetCollection : WorksheetCollectionBase<Chartsheet> {
		ChartsheetCollectionChangedEventHandler onAfterChartSheetInserted;
		ChartsheetCollectionChangedEventHandler onAfterSheetRemoved;
		ChartsheetCollectionChangedEventHandler onBeforeSheetRemoving;
		ChartsheetMovedEventHandler onAfterSheetMoved;
		public ChartsheetCollection(DocumentModel workbook)
			: base(workbook) {
			AllowChartsheetsBeActive = true;
		}
		public new DocumentModel Workbook { get { return (DocumentModel)base.Workbook; } }
		public bool AllowChartsheetsBeActive { get; set; }
		/// <summary>
		/// The name is generated before base.Add. The sheet is appended to the workbook's sheet
		/// order, and the event gets the index that base.Add returned.
		/// </summary>
		public override int Add(Chartsheet chartsheet) {
			chartsheet.GenerateSheetName();
			int index = base.Add(chartsheet);
			Workbook.SheetOrderCollection.Add(chartsheet);
			RaiseAfterChartSheetInserted(chartsheet, index);
			return index;
		}
		/// <summary>
		/// Unlike Add, this tells the sheet order collection to apply the insert instead of
		/// appending. It then rechecks the first displayed tab index.
		/// </summary>
		public override void Insert(int index, Chartsheet chartsheet) {
			chartsheet.GenerateSheetName();
			base.Insert(index, chartsheet);
			Workbook.SheetOrderCollection.ApplyInserting();
			RaiseAfterChartSheetInserted(chartsheet, index);
			Workbook.ValidateFirstDisplayedTabIndex();
		}
		public override void RemoveAt(int index) {
			if (Workbook.GetSheetsCount() < 2)
				SpreadsheetExceptions.ThrowInvalidOperationException(XtraSpreadsheetStringId.Msg_ErrorDeleteSingularWorksheet);
			Workbook.BeginUpdate();
			try {
				// The sheet is captured before it is removed. BeforeSheetRemoving then sees it
				// still at its index, and AfterSheetRemoved gets it before it is cleared and
				// disposed.
				Chartsheet chart = base[index];
				RaiseBeforeSheetRemoving(chart, index);
				Workbook.SheetOrderCollection.RemoveBySheetId(chart.SheetId);
				base.RemoveAt(index);
				RaiseAfterSheetRemoved(chart, index);
				chart.Tag = null;
				chart.ClearDrawingObjectsCollection();
				chart.Dispose();
				Workbook.ValidateFirstDisplayedTabIndex();
				// ModifiedChanged is raised only when the pending deferred changes carry that
				// flag.
				if (Workbook.DeferredChanges != null && (Workbook.DeferredChanges.ChangeActions & DocumentModelChangeActions.RaiseModifiedChanged) != 0)
					Workbook.RaiseModifiedChanged();
			}
			finally {
				Workbook.EndUpdate();
			}
			// This runs after EndUpdate and outside the try, so the undo history is cleared only
			// when the removal completes without an exception.
			Workbook.History.Clear();
		}
		/// <summary>
		/// Returns false when the sheet is not in this collection. The move uses the base RemoveAt
		/// and Insert, so no insert or remove events fire and the sheet order collection is not
		/// touched here. newIndex applies after the removal. For example, moving the sheet at 0 to
		/// 2 in [A,B,C] gives [B,C,A].
		/// </summary>
		public bool Move(int newIndex, Chartsheet chartsheet) {
			int index = IndexOf(chartsheet);
			if (index < 0)
				return false;
			base.RemoveAt(index);
			base.Insert(newIndex, chartsheet);
			RaiseAfterChartsheetMoved(chartsheet, index, newIndex);
			Workbook.ValidateFirstDisplayedTabIndex();
			return true;
		}
		/// <summary>
		/// A hidden sheet can always be removed. A visible sheet counts as one visible sheet lost.
		/// </summary>
		public IModelErrorInfo CanRemove(Chartsheet chartsheet) {
			if (chartsheet.VisibleState == SheetVisibleState.Visible)
				return CanRemove(1);
			return null;
		}
		public IModelErrorInfo CanRemove(int sheetsCount) {
			// Reports an error when removing sheetsCount sheets would leave no visible sheet. With
			// 2 visible sheets, removing 1 gives 1 >= 2, which is false, so it is allowed. With 1
			// visible sheet, it is an error.
			if (sheetsCount >= Workbook.GetVisibleSheets().Count)
				return new ModelErrorInfo(ModelErrorType.SingularWorksheetCanNotBeDeleted);
			return null;
		}
		public override void Clear() {
			// Walks from the last index down so that each removal leaves the lower indexes valid.
			// Each sheet goes through Remove, so the visible-sheet check applies to it.
			for (int i = Count - 1; i >= 0; i--)
				ClearChartSheetCore(i);
		}
		/// <summary>
		/// Empties the list directly, without checks, events, sheet-order updates or disposal.
		/// </summary>
		public void ClearCore() {
			base.Clear();
		}
		void ClearChartSheetCore(int index) {
			Chartsheet chart = base[index];
			Remove(chart);
			chart.ClearDrawingObjectsCollection();
			chart.Dispose();
		}
		public override bool Remove(Chartsheet chartSheet) {
			IModelErrorInfo error = CanRemove(chartSheet);
			if (error != null)
				throw new InvalidOperationException("ChartSheet can not be deleted.");
			return RemoveCore(chartSheet);
		}
		/// <summary>
		/// Each Raise method below builds its event args only when a handler is attached.
		/// </summary>
		protected internal event ChartsheetCollectionChangedEventHandler AfterChartSheetInserted { add { onAfterChartSheetInserted += value; } remove { onAfterChartSheetInserted -= value; } }
		protected internal void RaiseAfterChartSheetInserted(Chartsheet chartsheet, int index) {
			if (onAfterChartSheetInserted != null) {
				ChartsheetCollectionChangedEventArgs args = new ChartsheetCollectionChangedEventArgs(chartsheet, index);
				onAfterChartSheetInserted(this, args);
			}
		}
		protected internal event ChartsheetCollectionChangedEventHandler AfterSheetRemoved { add { onAfterSheetRemoved += value; } remove { onAfterSheetRemoved -= value; } }
		protected internal void RaiseAfterSheetRemoved(Chartsheet chartsheet, int index) {
			if (onAfterSheetRemoved != null) {
				ChartsheetCollectionChangedEventArgs args = new ChartsheetCollectionChangedEventArgs(chartsheet, index);
				onAfterSheetRemoved(this, args);
			}
		}
		protected internal event ChartsheetCollectionChangedEventHandler BeforeSheetRemoving { add { onBeforeSheetRemoving += value; } remove { onBeforeSheetRemoving -= value; } }
		protected internal void RaiseBeforeSheetRemoving(Chartsheet chartsheet, int index) {
			if (onBeforeSheetRemoving != null) {
				ChartsheetCollectionChangedEventArgs args = new ChartsheetCollectionChangedEventArgs(chartsheet, index);
				onBeforeSheetRemoving(this, args);
			}
		}
		protected internal event ChartsheetMovedEventHandler AfterSheetMoved { add { onAfterSheetMoved += value; } remove { onAfterSheetMoved -= value; } }
		protected internal void RaiseAfterChartsheetMoved(Chartsheet chartsheet, int oldIndex, int newIndex) {
			if (onAfterSheetMoved != null) {
				ChartsheetMovedEventArgs args = new ChartsheetMovedEventArgs(chartsheet, oldIndex, newIndex);
				onAfterSheetMoved(this, args);
			}
		}
	}
}
