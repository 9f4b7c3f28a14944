/*
 * Pastes drawings held on the clipboard in the Office drawing clip format into the active
 * worksheet. PasteClipboardDrawing reads that format as a stream and imports it into a separate
 * document model. It then hands the first drawing on only when that drawing is a locked canvas.
 * InsertClipboardDrawingOperation visits the canvas's drawings in z-order and anchors each copy
 * relative to the top-left cell of the active selection. Only pictures are inserted; every other
 * drawing kind reaches an empty visitor method and is ignored.
 */
using System.IO;

using DevExpress.Office.Drawing;
using DevExpress.Office.History;
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Import.OpenXml;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Model {
	#region PasteClipboardDrawing	
	public class PasteClipboardDrawing : PasteContentWorksheetCommand {
		public const string MsoDrawingClipFormat = "Art::GVML ClipFormat";

		public PasteClipboardDrawing(InternalSheetBase sheet, IErrorHandler errorHandler, IPasteSelectionParameters parameters)
			: base(sheet, errorHandler, parameters) {
		}
		public override bool ShouldGetContentFromStream { get { return true; } }
		public override DocumentFormat Format { get { return DocumentFormat.Undefined; } }

		protected internal override bool IsDataAvailable() {
			return PasteSource.ContainsData(MsoDrawingClipFormat);
		}
		protected internal override Stream GetContentStream() {
			return PasteSource.GetData(MsoDrawingClipFormat, false) as Stream;
		}
		protected internal override void PopulateDocumentModelFromContentStream(DocumentModel result, Stream stream) {
			// The importer needs a sheet to hold the imported drawings, so one is created when the
			// result model is empty.
			if (result.Sheets.Count == 0)
				result.Sheets.Add(result.CreateWorksheet());
			ClipboardDrawingImporter importer = new ClipboardDrawingImporter(result);
			importer.Import(stream);
		}
		protected override void PasteContent(DocumentModel source) {
			// Nothing is pasted when the import produced no sheet, no drawings, or a first drawing
			// that is not a locked canvas.
			if (source == null || source.Sheets.Count == 0)
				return;
			Worksheet sourceWorksheet = source.Sheets.First;
			if (sourceWorksheet.DrawingObjects.Count == 0)
				return;
			IDrawingObject firstDrawing = sourceWorksheet.DrawingObjects.First;
			if (firstDrawing.DrawingType != DrawingObjectType.LockedCanvas)
				return;
			LockedCanvas drawingObjects = (LockedCanvas)firstDrawing;			
			InsertClipboardDrawingOperation operation = new InsertClipboardDrawingOperation(Worksheet, drawingObjects);
			operation.Execute();
		}
	}
	#endregion

	#region InsertClipboardDrawingOperation	
	public class InsertClipboardDrawingOperation : SpreadsheetModelCommand, IDrawingObjectVisitor {
		readonly IDrawingObjectsContainer sourceContainer;
		readonly CellRange targetRange;
		readonly AnchorPoint topLeftPoint;

		public InsertClipboardDrawingOperation(Worksheet targetSheet, IDrawingObjectsContainer sourceContainer)
			: base(targetSheet) {
			this.sourceContainer = sourceContainer;
			this.targetRange = Worksheet.Selection.ActiveRange;
			this.topLeftPoint = CalculateTopLeftAnchorPoint();
		}
		/// <summary>
		/// Measures the accumulated height and width from row and column 0 to the selection's
		/// top-left cell. It then turns them into an anchor by moving that distance from a default
		/// anchor point.
		/// </summary>
		private AnchorPoint CalculateTopLeftAnchorPoint() {
			CellPosition topLeft = targetRange.TopLeft;
			IAccumulatedOffset currentSheetOffset = Worksheet.AccumulatedOffset;
			float offsetY = currentSheetOffset.CellKeyToHeight(0, topLeft.Row);
			float offsetX = currentSheetOffset.CellKeyToWidth(0, topLeft.Column);
			return AnchorData.CalculateAnchorPoint(Worksheet, new AnchorPoint(), offsetY, offsetX);
		}

		protected internal override void ExecuteCore() {
			foreach (IDrawingObject drawing in sourceContainer.DrawingObjectsByZOrderCollections) {
				drawing.Visit(this);
			}
		}

		/// <summary>
		/// From is found by moving from the selection anchor by the source's offset, and To by
		/// moving from From by the source's extent (Cy, Cx). This keeps each drawing's position and
		/// size as laid out inside the canvas.
		/// </summary>
		private void SetupDrawingObjectPlacement(IDrawingObject source, IDrawingObject target) {
			Transform2D drawingPosition = source.DrawingObject.Transform2D;
			AnchorPoint fromPoint = AnchorData.CalculateAnchorPoint(Worksheet, topLeftPoint, drawingPosition.OffsetY, drawingPosition.OffsetX);
			AnchorPoint toPoint = AnchorData.CalculateAnchorPoint(Worksheet, fromPoint, drawingPosition.Cy, drawingPosition.Cx);
			target.From = fromPoint;
			target.To = toPoint;
		}
		void IDrawingObjectVisitor.Visit(Picture picture) {
			if (!DocumentModel.DocumentCapabilities.PicturesAllowed)
				return;
			Picture imageCopy = new Picture((InternalSheetBase)Worksheet);
			imageCopy.CopyFrom(picture);
			// The history item inserts the copy when executed. Placement and selection come
			// afterwards, and selection uses the copy's index in the drawing collection.
			PictureInsertedHistoryItem item = new PictureInsertedHistoryItem(Worksheet);
			item.Picture = imageCopy;
			DocumentModel.History.Add(item);
			item.Execute();
			SetupDrawingObjectPlacement(picture, imageCopy);
			Worksheet.Selection.SetSelectedDrawingIndex(imageCopy.IndexInCollection);
			int pictureUniqueId = imageCopy.DrawingObject.Properties.Id;
			string pictureName = imageCopy.DrawingObject.Properties.Name;
			// Each pasted picture raises the pasted event with its id and name.
			DocumentModel.RaiseClipboardDataPasted(DocumentModel.ActiveSheet.Selection.ActiveRange, pictureUniqueId, pictureName);
		}
		void IDrawingObjectVisitor.Visit(Chart chart) {
		}
		void IDrawingObjectVisitor.Visit(ModelShape shape) {
		}
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) {
		}
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) {
		}
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) {
		}
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) {
		}
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) {
		}
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) {
		}
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) {
		}
	}
	#endregion

}
