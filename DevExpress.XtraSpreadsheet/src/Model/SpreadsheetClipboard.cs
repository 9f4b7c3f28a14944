using System;
using System.Windows.Forms;
using DevExpress.Office.Services;
using DevExpress.XtraSpreadsheet.Export;
using DevExpress.XtraSpreadsheet.Services;
using DevExpress.XtraSpreadsheet.Services.Implementation;
using DevExpress.XtraSpreadsheet.Import;

namespace DevExpress.XtraSpreadsheet.Model {
#if !DXPORTABLE
	public class SpreadsheetClipboard : IClipboard {
		System.IServiceProvider serviceProvider;
		public event EventHandler ChangedOutside {
			add { }
			remove { }
		}
		public SpreadsheetClipboard(System.IServiceProvider serviceProvider) {
			this.serviceProvider = serviceProvider;
		}
		public bool IsDataAvailable(string format) {
			IClipboardProvider clipboard =
				serviceProvider.GetService(typeof(DevExpress.XtraSpreadsheet.IClipboardProvider)) as DevExpress.XtraSpreadsheet.IClipboardProvider;
			return clipboard.ContainsData(format);
		}
		public void SetData(ICopiedRangeDataForClipboard dataProvider, CopiedRangeProvider copiedRangeProvider) {
			IDataObject data = new DataObject();
			string[] formats = dataProvider.DataFormatsForCopy;
			foreach (string format in formats) {
				object clipboardData = dataProvider.GetData(format, copiedRangeProvider);
				if (clipboardData != null)
					data.SetData(format, clipboardData);
			}
			IClipboardProvider clipboard =
				serviceProvider.GetService(typeof(DevExpress.XtraSpreadsheet.IClipboardProvider)) as DevExpress.XtraSpreadsheet.IClipboardProvider;
			clipboard.Clear();
			clipboard.SetDataObject(data, true);
		}
		public void Clear() {
			IClipboardProvider clipboard =
				serviceProvider.GetService(typeof(DevExpress.XtraSpreadsheet.IClipboardProvider)) as DevExpress.XtraSpreadsheet.IClipboardProvider;
			clipboard.Clear();
		}
		public void LeaveCopiedDataInClipboard() {
		}
	}
#endif
}
