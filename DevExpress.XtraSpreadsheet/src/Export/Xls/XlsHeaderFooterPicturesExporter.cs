/*
 * Writes a sheet's header/footer pictures as one OfficeArt drawing block in the XLS stream.
 * WriteContent builds the container, fills in its shape count and last shape id, adds one shape
 * per picture, and then serializes the block through a chunk writer. Shape ids start just above
 * the sheet's topmost shape id, so FillDrawingDataHF and FillShapeGroupHF compute the same base
 * and must stay in agreement. Each picture's blip index is looked up in the exporter's
 * HFPicturesTable by its root image. ShouldWriteHFPicture lets callers skip sheets that have no
 * pictures.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Import.Xls;
using DevExpress.XtraExport.Xls;
using DevExpress.Office.Utils;
using System.IO;
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.Office.Drawing;
using DevExpress.Office.Historical;

namespace DevExpress.XtraSpreadsheet.Export.Xls {
	#region XlsHeaderFooterPictureExporter
	internal class XlsHeaderFooterPicturesExporter {
		readonly InternalSheetBase sheet;
		readonly XlsSubstreamExporter exporter;
		public XlsHeaderFooterPicturesExporter(InternalSheetBase sheet, XlsSubstreamExporter exporter) {
			this.sheet = sheet;
			this.exporter = exporter;
		}
		InternalSheetBase Sheet { 
			get { return sheet; } 
		}
		public void WriteContent() {
			OfficeArtDrawingObjectsContainer drawingObjects = new OfficeArtDrawingObjectsContainer(Sheet.SheetId);
			FillDrawingDataHF(drawingObjects);
			FillShapeGroupHF(drawingObjects.ShapeGroup);
			WriteHFPicture(drawingObjects);
		}
		void FillDrawingDataHF(OfficeArtDrawingObjectsContainer drawingObjects) {
			int itemsCount = Sheet.Properties.HeaderFooter.Pictures.Count;
			// The last id is the topmost id plus the picture count. For example, sheet 1 of 3 has
			// topmost id 1024, so two pictures give a last id of 1026, matching the ids 1025 and
			// 1026 assigned below.
			drawingObjects.DrawingData.LastShapeIdentifier = this.Sheet.GetTopmostShapeId(Sheet.Workbook.SheetOrderCollection.Count) + itemsCount;
			// The shape count includes the group's topmost shape, hence the extra one.
			drawingObjects.DrawingData.NumberOfShapes = itemsCount + 1;
		}
		void FillShapeGroupHF(OfficeArtShapeGroupContainer shapeGroup) {
			int topmostShapeId = this.Sheet.GetTopmostShapeId(Sheet.Workbook.SheetOrderCollection.Count);
			shapeGroup.TopmostShape.ShapeRecord.ShapeIdentifier = topmostShapeId;
			int shapeIdCounter = 0;
			foreach (HFPicture picture in Sheet.Properties.HeaderFooter.Pictures) {
				// Pictures get consecutive ids starting at topmostShapeId + 1, in collection
				// order.
				OfficeArtShapeContainer shape = CreateShapeHF(picture, topmostShapeId + shapeIdCounter + 1);
				shapeGroup.Items.Add(shape);
				shapeIdCounter++;
			}
		}
		OfficeArtShapeContainer CreateShapeHF(HFPicture picture, int id) {
			OfficeArtShapeContainer shapeHF = new OfficeArtShapeContainer();
			OfficeArtShapeRecord shapeRecordHF = new OfficeArtShapeRecord(75);
			shapeRecordHF.ShapeIdentifier = id;
			shapeRecordHF.HaveAnchor = true;
			shapeRecordHF.HaveShapeType = true;
			shapeHF.Items.Add(shapeRecordHF);
			shapeHF.Items.Add(CreateArtPropertiesHF(picture));
			OfficeArtClientAnchorHeaderFooter anchor = new OfficeArtClientAnchorHeaderFooter();
			DocumentModelUnitConverter unitConverter = Sheet.Workbook.UnitConverter;
			// Model units are converted to pixels at the document DPI, and the result is rounded
			// away from zero, so 12.5 px becomes 13.
			float width = unitConverter.ModelUnitsToPixelsF(picture.Width, DocumentModel.DpiX);
			float height = unitConverter.ModelUnitsToPixelsF(picture.Height, DocumentModel.DpiY);
			anchor.Width = (int)Math.Round(width, MidpointRounding.AwayFromZero);
			anchor.Height = (int)Math.Round(height, MidpointRounding.AwayFromZero);
			shapeHF.Items.Add(anchor);
			return shapeHF;
		}
		OfficeArtProperties CreateArtPropertiesHF(HFPicture picture) {
			OfficeArtProperties artPropertiesHF = new OfficeArtProperties();
			List<IOfficeDrawingProperty> properties = artPropertiesHF.Properties;
			properties.Add((IOfficeDrawingProperty)CreateProtectionPropertiesHF(picture));
			float originalWidth = picture.OriginalWidth;
			float originalHeight = picture.OriginalHeight;
			// Crops are stored as fractions of the original size. For example, CropTop 50 on an
			// original height of 200 gives 0.25. A zero original dimension skips its crops to
			// avoid dividing by zero, and a zero crop is not written.
			if (originalHeight != 0) {
				if (picture.CropTop != 0)
					properties.Add(new DrawingCropFromTop() { Value = picture.CropTop / originalHeight });
				if (picture.CropBottom != 0)
					properties.Add(new DrawingCropFromBottom() { Value = picture.CropBottom / originalHeight });
			}
			if (originalWidth != 0) {
				if (picture.CropLeft != 0)
					properties.Add(new DrawingCropFromLeft() { Value = picture.CropLeft / originalWidth});
				if (picture.CropRight != 0)
					properties.Add(new DrawingCropFromRight() { Value = picture.CropRight / originalWidth });
			}
			if(picture.Image != null)
				properties.Add(new DrawingBlipIdentifier() { Value = exporter.ExportStyleSheet.HFPicturesTable[picture.Image.RootImage].Index + 1 } );
			// The name strings are written with a trailing null character.
			properties.Add(new DrawingBlipName() { Data = String.Format("{0}\0", picture.Title) });
			HFPictureInfo defaultHFPictureInfo = Sheet.Workbook.Cache.HFPictureInfoCache.DefaultItem;
			// Contrast and brightness are written only when they differ from the cache's default
			// picture info, so default values are left out of the file.
			if (picture.Contrast != defaultHFPictureInfo.Contrast)
				properties.Add(new DrawingBlipContrast() { Value = HFValueConverter.ConvertContrastToFraction(picture.Contrast) });
			if (picture.Brightness != defaultHFPictureInfo.Brightness)
				properties.Add(new DrawingBlipBrightness() { Value = HFValueConverter.ConvertBrightnessToFraction(picture.Brightness) });
			// Grayscale and bilevel are written together whenever either is set. Both Use flags
			// are on, so the one that is false is written explicitly as false.
			if (picture.Grayscale || picture.Bilevel)
				properties.Add((IOfficeDrawingProperty)CreateBlipPropertiesHF(picture));
			properties.Add((IOfficeDrawingProperty)CreateShapePropertiesHF(picture));
			string pictureType = String.Format("{0}\0", OpenXmlExporter.HeaderFooterTypeTable[picture.Type]);
			properties.Add(new DrawingShapeName() { Data = pictureType });
			return artPropertiesHF;
		}
		DrawingBooleanProtectionProperties CreateProtectionPropertiesHF(HFPicture picture) {
			DrawingBooleanProtectionProperties protectionProperties = new DrawingBooleanProtectionProperties();
			protectionProperties.UseLockSelect = false;
			protectionProperties.UseLockPosition = false;
			protectionProperties.UseLockGroup = false;
			// Rotation is always locked, while the aspect-ratio lock follows the picture's own
			// setting.
			protectionProperties.UseLockRotation = true;
			protectionProperties.UseLockAspectRatio = true;
			protectionProperties.LockRotation = true;
			protectionProperties.LockAspectRatio = picture.LockAspectRatio;
			return protectionProperties;
		}
		DrawingBlipBooleanProperties CreateBlipPropertiesHF(HFPicture picture) {
			DrawingBlipBooleanProperties blipProperties = new DrawingBlipBooleanProperties();
			blipProperties.UsePictureGray = true;
			blipProperties.UsePictureBiLevel = true;
			blipProperties.PictureGray = picture.Grayscale;
			blipProperties.PictureBiLevel = picture.Bilevel;
			return blipProperties;
		}
		DrawingShapeBooleanProperties CreateShapePropertiesHF(HFPicture picture) {
			DrawingShapeBooleanProperties shapeProperties = new DrawingShapeBooleanProperties();
			shapeProperties.UseBackground = false;
			shapeProperties.UsePreferRelativeResize = true;
			shapeProperties.IsBackground = false;
			shapeProperties.PreferRelativeResize = picture.RelativeResize;
			return shapeProperties;
		}
		void WriteHFPicture(OfficeArtDrawingObjectsContainer drawingObjects) {
			XlsCommandHFPicture HFPicture = new XlsCommandHFPicture();
			HFPicture.IsDrawingObjects = true;
			XlsCommandHFPicture continueHFPicture = new XlsCommandHFPicture();
			continueHFPicture.IsDrawingObjects = true;
			continueHFPicture.IsContinueRecord = true;
			// The drawing data goes out through the first HFPicture command, and the second
			// command, marked as a continue record, carries the chunks that follow.
			using (XlsChunkWriter chunk = new XlsChunkWriter(exporter.StreamWriter, HFPicture, continueHFPicture)) {
				drawingObjects.Write(chunk);
			}
		}
		internal static bool ShouldWriteHFPicture(InternalSheetBase sheet) {
			return sheet.Properties.HeaderFooter.Pictures.Count > 0;
		}
	}
	#endregion
}
