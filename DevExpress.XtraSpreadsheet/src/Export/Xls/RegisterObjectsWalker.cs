/*
 * Counts the objects each sheet adds to the XLS drawing output and registers the images they use,
 * walking sheets in workbook order. For a worksheet it adds two counts to ObjectsCount: the
 * drawing objects counted by RegisterSheetDrawingObjectWalker and the comments counted by
 * XlsCommentsHelper. It then adds comment fill images to the drawing table and records
 * header/footer pictures. A chartsheet with a chart adds its drawing-object count and records its
 * header/footer pictures.
 */
namespace DevExpress.XtraSpreadsheet.Export.Xls {
	using System;
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Model;
	using DevExpress.XtraSpreadsheet.Internal;
	using DevExpress.Office.Utils;
	internal class RegisterObjectsWalker : ISheetVisitor {
		readonly ExportXlsStyleSheet styleSheet;
		readonly RegisterSheetDrawingObjectWalker sheetWalker;
		public RegisterObjectsWalker(ExportXlsStyleSheet styleSheet) {
			this.styleSheet = styleSheet;
			sheetWalker = new RegisterSheetDrawingObjectWalker(styleSheet);
		}
		#region Properties
		DocumentModel Workbook { get { return styleSheet.Workbook; } }
		Dictionary<OfficeImage, DrawingTableInfo> HFPicturesTable { get { return styleSheet.HFPicturesTable; } }
		#endregion
		public void Register() {
			foreach (InternalSheetBase sheet in Workbook.SheetOrderCollection) {
				sheet.Visit(this);
			}
		}
		#region ISheetVisitor Members
		void ISheetVisitor.Visit(Worksheet worksheet) {
			styleSheet.ObjectsCount += sheetWalker.RegisterObjects(worksheet);
			styleSheet.ObjectsCount += XlsCommentsHelper.CountInXlsCellRange(worksheet.Comments);
			RegisterCommentImages(worksheet.Comments);
			RegisterHFPictures(worksheet.HeaderFooter.Pictures);
		}
		void ISheetVisitor.Visit(Chartsheet chartsheet) {
			// A chartsheet without a chart adds nothing, and its header/footer pictures are not
			// recorded either.
			if (chartsheet.InnerChart == null)
				return;
			styleSheet.ObjectsCount += sheetWalker.RegisterObjects(chartsheet);
			RegisterHFPictures(chartsheet.Properties.HeaderFooter.Pictures);
		}
		#endregion
		void RegisterCommentImages(CommentCollection comments) {
			foreach (Comment comment in comments) {
				// Only comments whose shape has a fill with an embedded image contribute an image.
				if (!comment.Shape.HasFillProperties || comment.Shape.Fill.EmbeddedImage == null)
					continue;
				OfficeImage image = comment.Shape.Fill.EmbeddedImage.RootImage;
				styleSheet.AddImageToDrawingTable(image);
			}
		}
		void RegisterHFPictures(HFPictureCollection pictures) {
			foreach (HFPicture picture in pictures) {
				if (picture.Image == null)
					continue;
				OfficeImage key = picture.Image.RootImage;
				// Pictures are keyed by root image. A first occurrence gets the next index (0 for
				// the first) and a reference count of 1, and a later occurrence raises the count.
				// HFPicturesCount counts every picture, repeats included.
				if (!HFPicturesTable.ContainsKey(key)) {
					HFPicturesTable.Add(key, new DrawingTableInfo(HFPicturesTable.Count, 1));
				} else {
					DrawingTableInfo info = HFPicturesTable[key];
					info.RefCount++;
				}
				styleSheet.HFPicturesCount++;
			}
		}
	}
}
