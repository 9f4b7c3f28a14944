// Stand-in for namespace DevExpress.Office.Export.Binary (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Export.Binary {
	public partial class ModelShapeExportFillHelper {
		public ModelShapeExportFillHelper() { }
		public static dynamic VmlPatternImages { get; set; }
	}
}
