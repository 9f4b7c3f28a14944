using System;
using System.Windows.Forms;
using DevExpress.Office.Services;
using DevExpress.SyvoRia.Export;
using DevExpress.SyvoRia.Services;
using DevExpress.SyvoRia.Services.Implementation;
using DevExpress.SyvoRia.Import;

namespace DevExpress.SyvoRia.Model {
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
				serviceProvider.GetService(typeof(DevExpress.SyvoRia.IClipboardProvider)) as DevExpress.SyvoRia.IClipboardProvider;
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
				serviceProvider.GetService(typeof(DevExpress.SyvoRia.IClipboardProvider)) as DevExpress.SyvoRia.IClipboardProvider;
			clipboard.Clear();
			clipboard.SetDataObject(data, true);
		}
		public void Clear() {
			IClipboardProvider clipboard =
				serviceProvider.GetService(typeof(DevExpress.SyvoRia.IClipboardProvider)) as DevExpress.SyvoRia.IClipboardProvider;
			clipboard.Clear();
		}
		public void LeaveCopiedDataInClipboard() {
		}
	}
#endif
}
