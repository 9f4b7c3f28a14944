using System.Drawing;
using DevExpress.Spreadsheet;
using DevExpress.Office.Utils;
using DevExpress.SyvoRia.Localization;
using DevExpress.SyvoRia.Model;
namespace DevExpress.SyvoRia.Commands {
	#region PasteMetafileCommand
	/// <summary>
	/// Pastes an enhanced metafile from the clipboard as a picture.
	/// </summary>
	public class PasteMetafileCommand : PasteImageCommand {
		public PasteMetafileCommand(ISpreadsheetControl control, IPasteSelectionParameters parameters)
			: base(control, parameters) {
		}
		#region Properties
		public override SyvoRiaStringId MenuCaptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteEnhancedMetafile; } }
		public override SyvoRiaStringId DescriptionStringId { get { return SyvoRiaStringId.MenuCmd_PasteEnhancedMetafileDescription; } }
		#endregion
		protected internal override Image AquireImage() {
			return MetafileHelper.GetEnhMetafileFromClipboard();
		}
		/// <summary>
		/// Checks only that the format is present, and AquireImage reads the metafile itself.
		/// </summary>
		protected internal override bool IsDataAvailable() {
			return PasteSource.ContainsData(OfficeDataFormats.EnhancedMetafile);
		}
	}
	#endregion
}
