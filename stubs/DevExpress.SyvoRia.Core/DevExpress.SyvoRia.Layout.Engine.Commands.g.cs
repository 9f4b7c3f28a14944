// Stand-in for namespace DevExpress.SyvoRia.Layout.Engine.Commands (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Layout.Engine.Commands {
	public partial class CellPositionEnumerator {
		public CellPositionEnumerator() { }
		public virtual bool MoveNext() { return default; }
		public virtual DevExpress.SyvoRia.Model.CellPosition Current { get; set; }
	}
	public partial class InplaceEditorCommitStrategy {
		public InplaceEditorCommitStrategy() { }
		public InplaceEditorCommitStrategy(DevExpress.SyvoRia.Internal.ICellInplaceEditorCommitControllerOwner p0, DevExpress.SyvoRia.Model.Worksheet p1, DevExpress.SyvoRia.Model.CellPosition p2) { }
		protected virtual bool CommitCore(string p0) { return default; }
		protected virtual bool IgnoreEmptyValue(string p0) { return default; }
		public virtual bool ShouldCommitCellFormula(string p0, object p1) { return default; }
		protected virtual bool ShouldCommitCellValue(string p0, DevExpress.SyvoRia.Model.ICell p1) { return default; }
		public virtual bool ShouldCommitCellValue(string p0, object p1) { return default; }
		public virtual bool AttemptToChangeLockedCells { get; set; }
		public virtual DevExpress.SyvoRia.Model.CellPosition CellPosition { get; set; }
		public virtual dynamic CircularReferenceFound { get; set; }
		public virtual dynamic ColumnBestFitMode { get; set; }
		public virtual dynamic CommitMode { get; set; }
		public virtual DevExpress.SyvoRia.Model.DocumentModel DocumentModel { get; set; }
		protected virtual bool IsFormula { get; set; }
		public virtual DevExpress.SyvoRia.Model.Worksheet Sheet { get; set; }
	}
}
