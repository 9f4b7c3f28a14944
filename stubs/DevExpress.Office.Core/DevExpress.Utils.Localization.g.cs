// Stand-in for namespace DevExpress.Utils.Localization (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Localization {
	public partial class XtraResXLocalizer<T> {
		public XtraResXLocalizer() { }
		public XtraResXLocalizer(object p0) { }
		protected virtual System.Resources.ResourceManager CreateResourceManagerCore() { return default; }
		public static dynamic Active { get; set; }
		public virtual System.Resources.ResourceManager Manager { get; set; }
	}
}
