/*
 * Defines undoable history items for the document's list of data component infos. One item appends
 * an info and removes it again on undo. The other switches which list entry is the data source,
 * where -1 means the application's own data source.
 */
using DevExpress.Office;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using RunEditingOptions = DevExpress.Office.History.RunEditingOptions;

namespace DevExpress.XtraSpreadsheet {
	public class DataComponentInfoAddHistoryItem : SpreadsheetHistoryItem {
		readonly DataComponentInfo info;
		int index;
		DataComponentInfoList Infos { get { return DocumentModel.DataComponentInfos; }}
		public DataComponentInfoAddHistoryItem(IDocumentModelPart documentModelPart, DataComponentInfo info)
			: base(documentModelPart) {
			this.info = info;
		}
		public override void Execute() {
			Infos.InnerAdd(info);
			// The position is taken as Count - 1 right after the add, so undo removes the entry by
			// that index.
			index = Infos.Count - 1;
		}
		protected override void UndoCore() {
			Infos.InnerRemove(index);
		}
		protected override void RedoCore() {
			Infos.InnerAdd(info);
		}
		public override object GetTargetObject() {
			return null;
		}
	}
	public class SelectDataSourceHistoryItem : SpreadsheetHistoryItem {
		int NewIndex { get; set; }
		int OldIndex { get; set; }
		DataComponentInfoList Infos { get { return DocumentModel.DataComponentInfos; } }
		public SelectDataSourceHistoryItem(IDocumentModelPart documentModelPart, int newIndex)
			: base(documentModelPart) {
			NewIndex = newIndex;
			// The current selection is captured at construction, so the item must be created
			// before the selection changes.
			OldIndex = Infos.DefaultIndex;
		}
		protected override void UndoCore() {
			PerformSetDataSource(OldIndex);
		}
		protected override void RedoCore() {
			PerformSetDataSource(NewIndex);
		}
		void PerformSetDataSource(int index) {
			// An index of -1 stands for no stored info, so undoing back to it restores the
			// application's data source instead of calling SetAsDataSource.
			if (index == -1) {
				Infos.ReturnToApplicationDataSource();
				return;
			}
			Infos.SetAsDataSource(index);
		}
		public override object GetTargetObject() {
			return null;
		}
	}
}
