/*
 * Writes shadow properties for a shape only when the shape already has an art properties table;
 * otherwise it does nothing.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Export.Binary;
using DevExpress.XtraSpreadsheet.Import.Xls;
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region ShadowPropertiesExportHelper
	internal static class ShadowPropertiesExportHelper {
		public static void CreateShadowProperties(DrawingEffectCollection drawingEffects, OfficeArtShapeContainer shape) {
			OfficeArtProperties artProperties = shape.ArtProperties;
			if (artProperties == null)
				return;
			BinaryDrawingExportHelper.CreateShadowProperties(drawingEffects, shape);
		}
	}
	#endregion
}
