/*
 * Copies the drawings selected on the active sheet to the clipboard in two formats. CopyDrawings
 * clears the model's copied cell range and raises the shapes-copying event. It then empties the
 * clipboard and fills one data object with picture bitmaps and with MsoDrawing data from
 * CopyDrawingsAsMsoDrawingCommand. Finally it hands that data object to the clipboard provider.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Office.Drawing;
using DevExpress.Office.Layout;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region CutCopySelectionCommandBase (abstract class)
	public abstract class CutCopySelectionCommandBase : SpreadsheetMenuItemSimpleCommand {
		protected CutCopySelectionCommandBase(ISpreadsheetControl control) : base(control) { }
		protected bool CopyDrawings() {
			DocumentModel.ClearCopiedRange();
			// A true result from the event ends the copy with false before the clipboard is
			// cleared, so the clipboard's content stays as it was, although the copied range is
			// already cleared.
			if (DocumentModel.RaiseShapesCopying())
				return false;
			IClipboardProvider clipboardProvider = DocumentModel.GetService<IClipboardProvider>();
			clipboardProvider.Clear();
			System.Windows.Forms.IDataObject data = new System.Windows.Forms.DataObject();
			CopyDrawingsAsBitmap(data);
			CopyDrawingsAsMsoDrawing(data);
			clipboardProvider.SetDataObject(data, true);
			return true;
		}
		void CopyDrawingsAsBitmap(System.Windows.Forms.IDataObject dataObject) {
			Worksheet sheet = DocumentModel.ActiveSheet;
			SheetViewSelection selection = sheet.Selection;
			IList<int> selectedIndexes = selection.SelectedDrawingIndexes;
			int count = selectedIndexes.Count;
			for (int i = 0; i < count; i++) {
				int index = selectedIndexes[i];
				IDrawingObject drawing = selection.CurrentContainer.GetDrawingObject(index);
				// Only pictures give a bitmap; other drawing types reach the clipboard only
				// through the MsoDrawing format. Every picture writes the same Bitmap format, so
				// when several are selected, the last one's image is what remains there.
				if (drawing.DrawingType != SpreadsheetPictureType.Picture)
					continue;
				Picture picture = drawing as Picture;
				dataObject.SetData(OfficeDataFormats.Bitmap, picture.Image.NativeImage);
			}
		}
		void CopyDrawingsAsMsoDrawing(System.Windows.Forms.IDataObject dataObject) {
			CopyDrawingsAsMsoDrawingCommand command = new CopyDrawingsAsMsoDrawingCommand(DocumentModel.ActiveSheet, dataObject);
			command.Execute();
		}
	}
	#endregion
}
