/*
 * Turns the shapes of a header/footer drawing group into HFPicture objects on the current sheet.
 * HandleShapeGroup walks the direct children of a shape group, and each shape container with an
 * image is recached in the workbook, merged with drawing group properties, typed by its shape name
 * and filled from its OfficeArt properties before being added to the sheet's header/footer
 * pictures. GetDrawingGroup makes the shared base logic use contentBuilder.DrawingGroupHF.
 */
using System.Collections.Generic;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Export.OpenXml;

namespace DevExpress.XtraSpreadsheet.Import.Xls {
	public class XlsHFPicturesBuilder : XlsDrawingObjectsBuilderBase {
		public static void HandleShapeGroup(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			XlsHFPicturesBuilder builder = new XlsHFPicturesBuilder();
			builder.HandleShapeGroupCore(contentBuilder, part);
		}
		protected override OfficeArtDrawingGroupContainer GetDrawingGroup(XlsContentBuilder contentBuilder) {
			return contentBuilder.DrawingGroupHF;
		}
		void HandleShapeGroupCore(XlsContentBuilder contentBuilder, OfficeDrawingPartBase part) {
			OfficeArtShapeGroupContainer shapeGroup = part as OfficeArtShapeGroupContainer;
			if (shapeGroup != null) {
				List<OfficeDrawingPartBase> items = shapeGroup.Items;
				// Only direct items that are shape containers are handled; everything else in the
				// group is skipped.
				for (int i = 0; i < items.Count; i++) {
					OfficeArtShapeContainer shape = items[i] as OfficeArtShapeContainer;
					if (shape != null)
						HandleShape(contentBuilder, shape);
				}
			}
		}
		void HandleShape(XlsContentBuilder contentBuilder, OfficeArtShapeContainer shape) {
			// A worksheet takes priority over a chartsheet; with neither, the shape is ignored.
			InternalSheetBase sheet = contentBuilder.CurrentSheet ?? contentBuilder.CurrentChartsheet;
			if (sheet == null)
				return;
			OfficeImage image = GetImage(contentBuilder, shape);
			if (image != null) {
				// The picture is built from the image returned by the workbook's image cache, not
				// the one read from the file.
				image = sheet.Workbook.ImageCache.AddImage(image.EncapsulatedOfficeNativeImage); 
				MergeDrawingGroupProperties(contentBuilder, shape);
				HFPicture picture = new HFPicture(sheet, image, GetType(shape.ShapeName, contentBuilder));
				SetupHeaderFooterPicture(picture, shape);
				sheet.Properties.HeaderFooter.Pictures.AddCore(picture);
			}
		}
		void SetupHeaderFooterPicture(HFPicture picture, OfficeArtShapeContainer shape) {
			OfficeArtProperties artProperties = shape.ArtProperties;
			// Property changes are batched, and the finally block ends the batch even if a
			// conversion throws.
			picture.BeginUpdate();
			try {
				picture.Title = artProperties.BlipName;
				OfficeArtClientAnchorHeaderFooter anchor = shape.ClientAnchor as OfficeArtClientAnchorHeaderFooter;
				if (anchor != null) {
					DocumentModelUnitConverter converter = picture.DocumentModel.UnitConverter;
					picture.Width = converter.PixelsToModelUnits(anchor.Width);
					picture.Height = converter.PixelsToModelUnits(anchor.Height);
				}
				DrawingBlipBooleanProperties blipBoolProperties = artProperties.GetBlipBooleanProperties();
				if (blipBoolProperties != null) {
					// Each flag is copied only when its Use bit is set, so unset flags keep the
					// picture's defaults.
					if (blipBoolProperties.UsePictureBiLevel)
						picture.Bilevel = blipBoolProperties.PictureBiLevel;
					if (blipBoolProperties.UsePictureGray)
						picture.Grayscale = blipBoolProperties.PictureGray;
				}
				DrawingBooleanProtectionProperties protectionProperties = artProperties.GetProtectionProperties();
				if (protectionProperties != null) {
					if (protectionProperties.UseLockAspectRatio)
						picture.LockAspectRatio = protectionProperties.LockAspectRatio;
				}
				DrawingShapeBooleanProperties shapeBooleanProperties = artProperties.GetShapeBooleanProperties();
				if (shapeBooleanProperties != null) {
					if (shapeBooleanProperties.UsePreferRelativeResize)
						picture.RelativeResize = shapeBooleanProperties.PreferRelativeResize;
				}
				picture.Contrast = HFValueConverter.ConvertContrastToPercentage("f", artProperties.Contrast);
				picture.Brightness = HFValueConverter.ConvertBrightnessToPercentage("f", artProperties.Brightness);
				float originalWidth = picture.OriginalWidth;
				float originalHeight = picture.OriginalHeight;
				// Left and right crops scale against the original width, top and bottom against
				// the original height.
				picture.CropLeft = HFValueConverter.ConvertCropToModelUnits(artProperties.CropFromLeft, originalWidth);
				picture.CropRight = HFValueConverter.ConvertCropToModelUnits(artProperties.CropFromRight, originalWidth);
				picture.CropTop = HFValueConverter.ConvertCropToModelUnits(artProperties.CropFromTop, originalHeight);
				picture.CropBottom = HFValueConverter.ConvertCropToModelUnits(artProperties.CropFromBottom, originalHeight);
			} finally {
				picture.EndUpdate();
			}
		}
		HeaderFooterType GetType(string name, XlsContentBuilder contentBuilder) {
			Dictionary<HeaderFooterType, string> headerFooterTypeTable = OpenXmlExporter.HeaderFooterTypeTable;
			// Reverse lookup: the shape name must equal one of the export table's values, and the
			// matching key is the type.
			foreach (HeaderFooterType hfType in headerFooterTypeTable.Keys)
				if(headerFooterTypeTable[hfType] == name)
					return hfType;
			// An unknown name reports the file as invalid; the return below is reached only if
			// that call returns.
			contentBuilder.ThrowInvalidFile("Invalid header footer picture type!");
			return HeaderFooterType.OddCenterHeader;
		}
	}
}
