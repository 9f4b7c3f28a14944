// Stand-in for namespace DevExpress.XtraPrinting.Export.Web (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraPrinting.Export.Web {
	public partial class DXWebUnit {
		public DXWebUnit() { }
		public DXWebUnit(double p0, object p1) { }
		public static dynamic Pixel(object p0) { return default; }
		public static dynamic Pixel(int p0) { return default; }
	}
	public partial interface IScriptContainer {
		void RegisterCommonCssStyle(string p0, string p1);
		string RegisterCssClass(string p0);
	}
}
