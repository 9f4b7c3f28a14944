// Stand-in for namespace DevExpress.SyvoRia.Services.Implementation (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.SyvoRia.Services.Implementation {
	public enum CalculationState {
		Calculated,
		HasDirtyCells,
		MayContainDirtyVolatileCells,
	}
	public partial class CellPrecedentsRTree {
		public CellPrecedentsRTree() { }
		public virtual DevExpress.SyvoRia.Model.IChainPrecedent GetSinglePrecedents(object p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.SyvoRia.Model.IChainPrecedent> Search(DevExpress.SyvoRia.Model.CellRange p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.SyvoRia.Model.IChainPrecedent> Search(DevExpress.SyvoRia.Model.CellKey p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.SyvoRia.Model.IChainPrecedent> Search(DevExpress.SyvoRia.Model.ISheetPosition p0) { return default; }
		public virtual System.Collections.Generic.IList<DevExpress.SyvoRia.Model.IChainPrecedent> SearchForRanges(DevExpress.SyvoRia.Model.ISheetPosition p0) { return default; }
		public virtual System.Collections.Generic.Dictionary<DevExpress.SyvoRia.Model.CellKey, DevExpress.SyvoRia.Model.IChainPrecedent> CellSinglePrecedents { get; set; }
		public virtual DevExpress.SyvoRia.DocumentFormats.Sdm.RTree2D<DevExpress.SyvoRia.Model.IChainPrecedent> InnerTree { get; set; }
	}
	public partial class CellsChain {
		public CellsChain() { }
		public virtual void Add(DevExpress.SyvoRia.Model.ICell p0) { }
		public System.Collections.Generic.IEnumerator<DevExpress.SyvoRia.Model.ICell> GetEnumerator() { return default; }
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
