/*
 * Reads paste data from the clipboard. ClipboardProvider passes clear, query and set calls on to
 * OfficeClipboard. SpreadsheetPasteSource reads through whatever IClipboardProvider it was given.
 * SpreadsheetEmptyPasteSource adds nothing to EmptyPasteSource beyond the ISpreadsheetPasteSource
 * marker.
 */
#region Using Directives
using System.Windows.Forms;
using DevExpress.Office.Commands.Internal;
#endregion
namespace DevExpress.XtraSpreadsheet {
	#region ClipboardProvider
	public class ClipboardProvider : IClipboardProvider {
		public void Clear() {
			Office.Utils.OfficeClipboard.Clear();
		}
		public bool ContainsData(string format) {
			return Office.Utils.OfficeClipboard.ContainsData(format);
		}
		public IDataObject GetDataObject() {
			return Office.Utils.OfficeClipboard.GetDataObject();
		}
		public void SetDataObject(object data, bool copy) {
			Office.Utils.OfficeClipboard.SetDataObject(data, copy);
		}
	}
	#endregion
	#region SpreadsheetPasteSource
	public class SpreadsheetPasteSource : ClipboardPasteSource, ISpreadsheetPasteSource {
		IClipboardProvider clipboardProvider;
		public SpreadsheetPasteSource(IClipboardProvider clipboardProvider)
			: base() {
			this.clipboardProvider = clipboardProvider;
		}
		public override object GetData(string format, bool autoConvert) {
			// A new data object is fetched on every call, so the result reflects what is on the
			// clipboard now; a null object gives null instead of an exception.
			IDataObject dataObject = clipboardProvider.GetDataObject();
			if (dataObject == null)
				return null;
			return dataObject.GetData(format, autoConvert);
		}
		public override bool ContainsData(string format, bool autoConvert) {
			IDataObject dataObject = clipboardProvider.GetDataObject();
			if (dataObject == null)
				return false;
			// With autoConvert true, data that can be converted to the format also counts as
			// present.
			return dataObject.GetDataPresent(format, autoConvert);
		}
	}
	#endregion
	#region SpreadsheetEmptyPasteSource
	public class SpreadsheetEmptyPasteSource : EmptyPasteSource, ISpreadsheetPasteSource { }
	#endregion
}
