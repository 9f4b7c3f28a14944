// Stand-in for namespace DevExpress.Office.Import.Binary (DevExpress library code that was not shipped and can't be had).
// Only the types and members DevExpress.XtraSpreadsheet calls, as plain declarations with trivial bodies; grown from DevExpress.XtraSpreadsheet's call sites.
namespace DevExpress.Office.Import.Binary {
	public partial class BinaryDrawingImportHelper {
		public BinaryDrawingImportHelper() { }
		public static DevExpress.Office.Drawing.IDrawingFill CreateDrawingFill(object p0, DevExpress.Office.Model.Palette p1, DevExpress.Office.Utils.OfficeArtBlipStoreContainer p2, DevExpress.Office.Utils.OfficeArtPropertiesBase p3, DevExpress.Office.Utils.OfficeArtTertiaryProperties p4) { return default; }
		public static string GetHyperlinkTargetUri(object p0) { return default; }
		public static dynamic GetShapeType(object p0, object p1) { return default; }
		public static dynamic GetShapeType(int p0, object p1) { return default; }
		public static dynamic GetWordArtPreset(int p0) { return default; }
		public static bool IsWordArtShape(object p0) { return default; }
		public static bool IsWordArtShape(int p0) { return default; }
		public static void SetupBlackAndWhiteMode(DevExpress.Office.Drawing.ShapeProperties p0, object p1) { }
		public static void SetupBlackAndWhiteMode(object p0, object p1) { }
		public static void SetupChildAnchor(DevExpress.Office.Drawing.Transform2D p0, DevExpress.Office.Utils.OfficeArtChildAnchor p1) { }
		public static void SetupConnectionShapeProperties(DevExpress.Office.Drawing.ShapeProperties p0, object p1) { }
		public static void SetupDrawingProtectionProperties(DevExpress.Office.Drawing.IDrawingLocks p0, DevExpress.Office.Utils.OfficeArtPropertiesBase p1) { }
		public static void SetupGroupCoordinateSystem(DevExpress.Office.Drawing.Transform2D p0, DevExpress.Office.Utils.OfficeArtShapeGroupCoordinateSystem p1) { }
		public static void SetupOuterShadowProperties(DevExpress.Office.Drawing.ShapeProperties p0, object p1, object p2, DevExpress.Office.Utils.OfficeArtTertiaryProperties p3) { }
		public static void SetupOutlineProperties(object p0, object p1, DevExpress.Office.Model.Palette p2, object p3, bool p4) { }
		public static void SetupShapeProtectionProperties(DevExpress.Office.Drawing.IDrawingLocks p0, object p1) { }
		public static void SetupTransformProperties(object p0, object p1, DevExpress.Office.Utils.OfficeArtShapeRecord p2) { }
		public static void SetupWordArtAdjustValues(object p0, DevExpress.Office.Utils.DrawingPresetTextWarp p1, float p2, float p3, object p4) { }
	}
}
