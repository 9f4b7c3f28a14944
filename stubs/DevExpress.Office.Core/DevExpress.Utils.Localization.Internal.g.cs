// Stand-in for namespace DevExpress.Utils.Localization.Internal (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Utils.Localization.Internal {
	public partial class DefaultActiveLocalizerProvider<T> {
		public DefaultActiveLocalizerProvider() { }
		public DefaultActiveLocalizerProvider(object p0) { }
	}
}
