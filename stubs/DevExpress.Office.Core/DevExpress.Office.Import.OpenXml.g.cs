// Stand-in for namespace DevExpress.Office.Import.OpenXml (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Import.OpenXml {
	public partial class GroupShapePropertiesDestination : DevExpress.Office.Destination {
		public GroupShapePropertiesDestination() { }
		public GroupShapePropertiesDestination(object p0, object p1) { }
	}
	public partial class VmlDrawingImportHelper {
		public VmlDrawingImportHelper() { }
		public static dynamic GetModelUnitValue(string p0, DevExpress.Office.DocumentModelUnitConverter p1) { return default; }
		public static void PrepareCoordOrigin(object p0, DevExpress.Office.Drawing.VmlCoordUnit p1) { }
		public static void PrepareCoordSize(object p0, DevExpress.Office.Drawing.VmlCoordUnit p1) { }
		public static void PrepareShapeStyleProperties(DevExpress.Office.Import.OpenXml.VmlShapeStyleProperties p0, object p1) { }
		public static void SetupDrawingFill(DevExpress.Office.Drawing.ShapeProperties p0, object p1, object p2) { }
		public static void SetupOutlineProperties(DevExpress.Office.Drawing.ShapeProperties p0, object p1, object p2, object p3, bool p4) { }
		public static void SetupShapeTransform(DevExpress.Office.Drawing.Transform2D p0, DevExpress.Office.Import.OpenXml.VmlShapeStyleProperties p1) { }
	}
	public partial class VmlShapeStyleProperties {
		public VmlShapeStyleProperties() { }
		public virtual string GetProperty(string p0) { return default; }
	}
}
