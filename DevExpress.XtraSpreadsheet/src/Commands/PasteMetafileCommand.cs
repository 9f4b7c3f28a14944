/*
 * Pastes an enhanced metafile from the clipboard as an image, reusing PasteImageCommand and
 * overriding only the image source, the availability check and the menu text ids.
 */
using System.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.Office.Utils;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	#region PasteMetafileCommand
	public class PasteMetafileCommand : PasteImageCommand {
		public PasteMetafileCommand(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		#region Properties
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteEnhancedMetafile; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_PasteEnhancedMetafileDescription; } }
		#endregion
		protected internal override Image AquireImage() {
			// The image is read from the clipboard through MetafileHelper rather than from
			// PasteSource.
			return MetafileHelper.GetEnhMetafileFromClipboard();
		}
		protected internal override bool IsDataAvailable() {
			// Availability depends only on PasteSource offering the EnhancedMetafile format.
			return PasteSource.ContainsData(OfficeDataFormats.EnhancedMetafile);
		}
	}
	#endregion
}
