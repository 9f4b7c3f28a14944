/*
 * Holds a chart's error bars as an undoable collection. It forwards range insertion, range removal
 * and sheet removal notifications to every item. Copies are built as new ErrorBars under this
 * collection's parent and then filled from the source.
 */
namespace DevExpress.XtraSpreadsheet.Model {
	using DevExpress.Office;
	using DevExpress.Office.History;
	#region ErrorBarsCollection
	public class ErrorBarsCollection : ChartUndoableCollectionSupportsCopyFrom<ErrorBars> {
		public ErrorBarsCollection(IChart parent)
			: base(parent) {
		}
		protected override ErrorBars CreateNewItem(ErrorBars source) {
			ErrorBars result = new ErrorBars(Parent);
			result.CopyFrom(source);
			return result;
		}
		public void OnRangeInserting(InsertRangeNotificationContext context) {
			foreach (ErrorBars item in this)
				item.OnRangeInserting(context);
		}
		public void OnRangeRemoving(RemoveRangeNotificationContext context) {
			foreach (ErrorBars item in this)
				item.OnRangeRemoving(context);
		}
		public void OnSheetRemoving(SheetRemovedFormulaWalker visitor) {
			foreach (ErrorBars item in this)
				item.OnSheetRemoving(visitor);
		}
		/// <summary>
		/// Resolves the item from the integer id read from the history. The result is null if that
		/// object is not an ErrorBars.
		/// </summary>
		public override ErrorBars DeserializeItem(IHistoryReader reader) {
			return reader.GetObject(reader.ReadInt32()) as ErrorBars;
		}
	}
	#endregion
}
