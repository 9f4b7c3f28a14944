// Stand-in for namespace DevExpress.XtraSpreadsheet.Export.Xls (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	public partial class BinaryDrawingExportHelper {
		public BinaryDrawingExportHelper() { }
		public static void CreateAdjustValues(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtProperties p1) { }
		public static void CreateCustomGeometryProperties(DevExpress.XtraSpreadsheet.Model.ModelShapeBase p0, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtProperties p1) { }
		public static void CreateShadowProperties(DevExpress.Office.Drawing.DrawingEffectCollection p0, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtShapeContainer p1) { }
		public static void CreateWordArtAdjustValues(DevExpress.XtraSpreadsheet.Model.ModelShape p0, object p1, object p2, DevExpress.XtraSpreadsheet.Import.Xls.OfficeArtProperties p3) { }
		public static void RegisterPatternFillBlip(DevExpress.Office.Drawing.ShapeProperties p0, object p1) { }
	}
}
