// Stand-in for namespace DevExpress.XtraEditors.Filtering (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraEditors.Filtering {
	public partial class DXTypeExtensions {
		public DXTypeExtensions() { }
		public static dynamic GetTypeCode(System.Type p0) { return default; }
	}
	public partial class EnumExtensions {
		public EnumExtensions() { }
		public static dynamic GetValues(System.Type p0) { return default; }
	}
	public partial interface IFilterParameter {
	}
}
