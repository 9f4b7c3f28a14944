// Stand-in for namespace DevExpress.Utils.Controls (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Controls {
	public partial class BaseOptions {
		public BaseOptions() { }
		public virtual event DevExpress.XtraSpreadsheet.Model.BaseOptionChangedEventHandler ChangedCore;
		public virtual event DevExpress.XtraSpreadsheet.Model.BaseOptionChangedEventHandler Changed;
		protected virtual void OnChanged(DevExpress.XtraSpreadsheet.Model.BaseOptionChangedEventArgs p0) { }
		public virtual void Assign(DevExpress.Utils.Controls.BaseOptions p0) { }
		public virtual void BeginUpdate() { }
		public virtual void EndUpdate() { }
		public virtual void Reset() { }
	}
}
