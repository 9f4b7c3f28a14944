// Stand-in for namespace DevExpress.Data.Utils (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Data.Utils {
	public partial class DefaultBoolean {
		public DefaultBoolean() { }
		public static dynamic Default { get; set; }
	}
}
