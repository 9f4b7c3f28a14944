// Stand-in for namespace DevExpress.Office.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Internal {
	public partial interface IOfficeScrollbar {
	}
	public partial interface IPlatformSpecificScrollBarAdapter {
	}
	public partial class OfficeScrollControllerBase {
		public OfficeScrollControllerBase() { }
		public virtual void Initialize() { }
		public virtual void UpdateScrollBar() { }
		public virtual dynamic ScrollBar { get; set; }
	}
	public partial class ScrollBarAdapter {
		public ScrollBarAdapter() { }
		public ScrollBarAdapter(DevExpress.Office.Internal.IOfficeScrollbar p0, DevExpress.Office.Internal.IPlatformSpecificScrollBarAdapter p1) { }
		protected virtual bool DeferredScrollBarUpdate { get; set; }
		protected virtual bool Synchronized { get; set; }
	}
}
