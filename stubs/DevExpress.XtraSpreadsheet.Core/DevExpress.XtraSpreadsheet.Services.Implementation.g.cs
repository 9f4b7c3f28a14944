// Stand-in for namespace DevExpress.XtraSpreadsheet.Services.Implementation (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Services.Implementation {
	public enum CalculationState {
		Calculated,
		HasDirtyCells,
		MayContainDirtyVolatileCells,
	}
	public partial class CellPrecedentsRTree {
		public CellPrecedentsRTree() { }
		public virtual DevExpress.XtraSpreadsheet.Model.IChainPrecedent GetSinglePrecedents(object p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> Search(DevExpress.XtraSpreadsheet.Model.CellRange p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> Search(DevExpress.XtraSpreadsheet.Model.CellKey p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> Search(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> SearchForRanges(DevExpress.XtraSpreadsheet.Model.ISheetPosition p0) { return default; }
		public virtual System.Collections.Generic.Dictionary<DevExpress.XtraSpreadsheet.Model.CellKey, DevExpress.XtraSpreadsheet.Model.IChainPrecedent> CellSinglePrecedents { get; set; }
		public virtual DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.RTree2D<DevExpress.XtraSpreadsheet.Model.IChainPrecedent> InnerTree { get; set; }
	}
	public partial class CellsChain {
		public CellsChain() { }
		public virtual void Add(DevExpress.XtraSpreadsheet.Model.ICell p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.XtraSpreadsheet.Model.ICell> GetEnumerator() { return default; }
		public virtual void Reset() { }
	}
	public enum NotificationChecks {
		All,
		SkipProtectedSheetCheck,
		SkipFilteredRowsCheck,
		SkipMergedCellsCheck,
		CheckEditPermissions,
	}
}
