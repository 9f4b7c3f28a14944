// Stand-in for namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.DocumentFormats.Sdm.Import {
	public partial class AutoFilterColumnCollection {
		public AutoFilterColumnCollection() { }
		public virtual void AddCore(DevExpress.XtraSpreadsheet.Model.AutoFilterColumn p0) { }
		public virtual void ClearCore() { }
	}
	partial class HistoryItemFactory {
		public virtual void InitializeProducers() { }
		public virtual dynamic model { get; set; }
		public virtual dynamic reader { get; set; }
	}
	public partial interface ICloneable<T> {
	}
	public partial interface ISupportsBinaryReadWrite {
		void Read(System.IO.BinaryReader p0);
	}
	public partial interface ISupportsSizeOf {
	}
	public partial class UniqueItemsCache<T> {
		public UniqueItemsCache() { }
		public virtual void AddItem(object p0) { }
	}
}
