// Stand-in for namespace DevExpress.Office.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members 007 calls, as plain declarations with trivial bodies; grown from 007's call sites.
namespace DevExpress.Office.Utils {
	public partial class UniqueItemsCache<T> {
		public UniqueItemsCache() { }
		public UniqueItemsCache(DevExpress.Office.IDocumentModelUnitConverter p0, DevExpress.Office.IDocumentModel p1) { }
		public virtual int AppendItem(DevExpress.SyvoRia.Model.NumberFormat p0) { return default; }
		protected virtual DevExpress.SyvoRia.Model.NumberFormat CreateDefaultItem(DevExpress.Office.IDocumentModelUnitConverter p0) { return default; }
		protected virtual void InitItems(DevExpress.Office.IDocumentModelUnitConverter p0) { }
		public virtual int Count { get; set; }
		public virtual dynamic workbook { get; set; }
	}
}
