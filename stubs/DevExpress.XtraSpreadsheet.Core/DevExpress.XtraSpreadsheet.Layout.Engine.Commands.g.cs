// Stand-in for namespace DevExpress.XtraSpreadsheet.Layout.Engine.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Layout.Engine.Commands {
	public partial class CellPositionEnumerator {
		public CellPositionEnumerator() { }
		public virtual bool MoveNext() { return default; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition Current { get; set; }
	}
	public partial class InplaceEditorCommitStrategy {
		public InplaceEditorCommitStrategy() { }
		public InplaceEditorCommitStrategy(DevExpress.XtraSpreadsheet.Internal.ICellInplaceEditorCommitControllerOwner p0, DevExpress.XtraSpreadsheet.Model.Worksheet p1, DevExpress.XtraSpreadsheet.Model.CellPosition p2) { }
		protected virtual bool CommitCore(string p0) { return default; }
		protected virtual bool IgnoreEmptyValue(string p0) { return default; }
		public virtual bool ShouldCommitCellFormula(string p0, object p1) { return default; }
		protected virtual bool ShouldCommitCellValue(string p0, DevExpress.XtraSpreadsheet.Model.ICell p1) { return default; }
		public virtual bool ShouldCommitCellValue(string p0, object p1) { return default; }
		public virtual bool AttemptToChangeLockedCells { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.CellPosition CellPosition { get; set; }
		public virtual dynamic CircularReferenceFound { get; set; }
		public virtual dynamic ColumnBestFitMode { get; set; }
		public virtual dynamic CommitMode { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.DocumentModel DocumentModel { get; set; }
		protected virtual bool IsFormula { get; set; }
		public virtual DevExpress.XtraSpreadsheet.Model.Worksheet Sheet { get; set; }
	}
}
