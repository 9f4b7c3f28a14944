/*
 * Chooses the fill of a shape being imported, either from binary OfficeArt property records or
 * from a VML shape, and stores it in ShapeProperties.Fill. The two OfficeArt entry points apply
 * their own early-exit rules, then share SetupShapePropertiesCore, which passes the workbook
 * palette and the drawing group's blip store to BinaryDrawingImportHelper.CreateDrawingFill. The
 * VML path maps a disabled or explicitly unfilled shape to Automatic or None before handing the
 * fill element and colour to VmlDrawingImportHelper.
 */
using DevExpress.Office.Drawing;
using DevExpress.Office.Import.Binary;
using DevExpress.Office.Import.OpenXml;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public static class ModelShapeImportFillHelper {
		#region Fil colors
		public static void SetupShapeProperties(XlsContentBuilder contentBuilder, ShapeProperties properties, OfficeArtProperties artProperties, OfficeArtTertiaryProperties tertiaryArtProperties) {
			if (artProperties == null)
				return;
			// The fill is skipped, leaving Fill as it was, only when Filled is not set to true and
			// a fill boolean block is present; with no such block a fill is still built.
			if (!artProperties.UseFilled || !artProperties.Filled) {
				if(artProperties.GetDrawingFillBooleanProperties() != null)
					return;
			}
			OfficeArtBlipStoreContainer blipContainer = contentBuilder.DrawingGroup == null ? null : contentBuilder.DrawingGroup.BlipContainer; 
			SetupShapePropertiesCore(properties, contentBuilder.DocumentModel.StyleSheet.Palette, blipContainer, artProperties, tertiaryArtProperties);
		}
		public static void SetupFormControlFillProperties(XlsContentBuilder contentBuilder, ShapeProperties properties, OfficeArtProperties artProperties, OfficeArtTertiaryProperties tertiaryArtProperties) {
			if (artProperties == null)
				return;
			DrawingGeometryBooleanProperties geometryBooleanProperties = artProperties.GetPropertyByType(typeof(DrawingGeometryBooleanProperties)) as DrawingGeometryBooleanProperties;
			// Form controls without an enabled geometry fill flag get the automatic fill instead
			// of keeping their current one.
			if (geometryBooleanProperties == null || !geometryBooleanProperties.UseFill || !geometryBooleanProperties.Fill) {
				properties.Fill = DrawingFill.Automatic;
				return;
			}
			if (!artProperties.UseFilled || !artProperties.Filled) {
				if (artProperties.GetDrawingFillBooleanProperties() != null) {
					properties.Fill = DrawingFill.None;
					return;
				}
			}
			OfficeArtBlipStoreContainer blipContainer = contentBuilder.DrawingGroup == null ? null : contentBuilder.DrawingGroup.BlipContainer; 
			SetupShapePropertiesCore(properties, contentBuilder.DocumentModel.StyleSheet.Palette, blipContainer, artProperties, tertiaryArtProperties);
		}
		static void SetupShapePropertiesCore(ShapeProperties properties, Office.Model.Palette palette, OfficeArtBlipStoreContainer blipContainer,
			OfficeArtPropertiesBase artProperties, OfficeArtTertiaryProperties tertiaryArtProperties) {
			IDrawingFill drawingFill = BinaryDrawingImportHelper.CreateDrawingFill(properties.DocumentModel, palette, blipContainer, artProperties, tertiaryArtProperties);
			// A null result keeps the fill already on the shape.
			if (drawingFill != null)
				properties.Fill = drawingFill;
		}
		public static void SetupDrawingFillFromVmlProperties(ShapeProperties shapeProperties, VmlShape vmlShape) {
			if (!vmlShape.Path.FillOk) {
				shapeProperties.Fill = DrawingFill.Automatic;
				return;
			}
			// An explicit false on either the shape or its fill element turns the fill off.
			if ((vmlShape.Filled.HasValue && vmlShape.Filled.Value == false) ||
				(vmlShape.HasFillProperties && vmlShape.Fill.Filled.HasValue && vmlShape.Fill.Filled.Value == false)
				) {
				shapeProperties.Fill = DrawingFill.None;
				return;
			}
			VmlDrawingImportHelper.SetupDrawingFill(shapeProperties, vmlShape.Fill, vmlShape.FillColor);
		}
		#endregion
	}
}
