// Stand-in for namespace DevExpress.Office.DocumentFormat.Binary.Sdm (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.DocumentFormat.Binary.Sdm {
	public partial class OfficeShadeColor {
		public OfficeShadeColor() { }
		public static dynamic FromStream(System.IO.BinaryReader p0) { return default; }
	}
}
