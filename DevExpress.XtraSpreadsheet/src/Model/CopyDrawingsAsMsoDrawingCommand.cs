/*
 * Puts the selected pictures of the active drawing container on a clipboard data object under the
 * "Art::GVML ClipFormat" name. ExecuteCore visits each selected drawing, and only the Picture
 * overload collects anything. When no pictures are collected, the data object is left untouched.
 * Otherwise ClipboardDrawingExporter writes them to a memory stream that becomes the data.
 */
using DevExpress.XtraSpreadsheet.Export.OpenXml;
using DevExpress.XtraSpreadsheet.Model.History;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace DevExpress.XtraSpreadsheet.Model {
	public class CopyDrawingsAsMsoDrawingCommand : SpreadsheetModelCommand, IDrawingObjectVisitor {
		readonly IDataObject dataObject;
		List<IDrawingObject> drawingsToClipboard;
		public CopyDrawingsAsMsoDrawingCommand(Worksheet worksheet, IDataObject dataObject)
			: base(worksheet) {
			this.dataObject = dataObject;
		}
		protected internal override void ExecuteCore() {
			// A new list is created on each execution, so running the command again does not carry
			// over earlier pictures.
			this.drawingsToClipboard = new List<IDrawingObject>();
			SheetViewSelection selection = Worksheet.Selection;
			foreach (int index in selection.SelectedDrawingIndexes) {
				IDrawingObject drawing = selection.CurrentContainer.GetDrawingObject(index);
				drawing.Visit(this);
			}
			if (this.drawingsToClipboard.Count == 0)
				return;
			ClipboardDrawingExporter exporter = new ClipboardDrawingExporter(DocumentModel, this.drawingsToClipboard);
			MemoryStream stream = exporter.ExportDrawings();
			dataObject.SetData("Art::GVML ClipFormat", stream);
		}
		void IDrawingObjectVisitor.Visit(Picture picture) {
			drawingsToClipboard.Add(picture);
		}
		/// <summary>
		/// The other drawing kinds add nothing, so a selection holding only charts, shapes or
		/// controls sets no clipboard data.
		/// </summary>
		void IDrawingObjectVisitor.Visit(Chart chart) { }
		void IDrawingObjectVisitor.Visit(ModelShape shape) { }
		void IDrawingObjectVisitor.Visit(GroupShape groupShape) { }
		void IDrawingObjectVisitor.Visit(ConnectionShape connectionShape) { }
		void IDrawingObjectVisitor.Visit(FormControlBase formControl) { }
		void IDrawingObjectVisitor.Visit(SmartArtDiagram smartArt) { }
		void IDrawingObjectVisitor.Visit(SlicerFloatingObject slicerFloatingObject) { }
		void IDrawingObjectVisitor.Visit(ChartEx chartEx) { }
		void IDrawingObjectVisitor.Visit(SimpleTextBox simpleTextBox) { }
	}
}
