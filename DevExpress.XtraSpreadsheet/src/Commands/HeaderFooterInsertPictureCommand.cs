/*
 * Attaches an image to a header/footer section. ExecuteCore reads the section text from Builder
 * and checks PictureOwner for a picture already stored under Type. Depending on whether the text
 * holds a picture tag, it asks before replacing, imports a new image through a file dialog, or
 * only flags that a tag is needed. The result is reported through ShouldAddPictureTag; the section
 * text is not edited here.
 */
using System;
using System.IO;

using DevExpress.Office.History;
using DevExpress.Office.Services;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraPrinting;
using DevExpress.XtraSpreadsheet;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Internal;
using ErrorHandler = DevExpress.Office.Commands.ErrorHandler;
using ConditionalAttribute = System.Diagnostics.ConditionalAttribute;
using Debug = System.Diagnostics.Debug;
using DevExpress.Office.Internal;
using DevExpress.Office.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class HeaderFooterInsertPictureCommand : SpreadsheetMenuItemSimpleCommand {
		public HeaderFooterInsertPictureCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.HeaderFooterInsertPicture; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_HeaderFooterInsertPicture; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_HeaderFooterInsertPictureDescription; } }
		public IHFPictureOwner PictureOwner { get; set; }
		public HeaderFooterType Type { get; set; }
		public HeaderFooterBuilder Builder { get; set; }
		/// <summary>
		/// Set to true in two cases: a picture exists but the text has no tag for it, or a new
		/// picture was inserted into a section that had none.
		/// </summary>
		public bool ShouldAddPictureTag { get; private set; }
		protected internal override void ExecuteCore() {
			HeaderFooterSection section = HFPicture.GetSection(Type);
			string text = Builder.GetText(section);
			if (PictureOwner.ContainsKey(Type)) {
				// Picture and tag are both present, so a new image is loaded only after the user
				// confirms the replacement.
				if (HFTagConverter.HasAnalogPictureTag(text) || HFTagConverter.HasOriginalPictureTag(text)) {
					if (ShouldReplacePicture())
						InsertPicture();
				}
				else
					ShouldAddPictureTag = true;
			}
			else
				if (InsertPicture())
					ShouldAddPictureTag = true;
		}

		/// <summary>
		/// Returns false and leaves PictureOwner unchanged when no image is produced; returns true
		/// after adding the image under Type.
		/// </summary>
		bool InsertPicture() {
			OfficeImage image = ShowOpenFileDialog();
			if (image != null) {
				this.PictureOwner.Add(image, Type);
				return true;
			}
			return false;
		}

		public OfficeImage ShowOpenFileDialog() {
			PictureFormatsManagerService provider = new PictureFormatsManagerService();
			SpreadsheetImageImportHelper importHelper = new SpreadsheetImageImportHelper(DocumentModel);
			// Control is cast to IWin32Window to own the dialog, so the cast throws if the control
			// does not implement it.
			var source = importHelper.InvokeImportDialog((System.Windows.Forms.IWin32Window)Control, provider);
			// A null source ends the method with no image.
			if (source == null)
				return null;
			IImporterOptions options = source.Importer.SetupLoading();
			OfficeImage result;
			// The stream is disposed once loading finishes, and the chosen file name is kept on
			// the image's Uri.
			using (Stream stream = source.GetStream()) {
				result = source.Importer.LoadDocument(DocumentModel, stream, options);
				result.Uri = source.FileName;
			}
			return result;
		}

		bool ShouldReplacePicture() {
			// The flag passed is whether Type's numeric value is even: a value of 2 gives true,
			// and 3 gives false.
			return Control.ShowInsertHFPictureDialog((int)Type % 2 == 0);
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
		}
	}
}
