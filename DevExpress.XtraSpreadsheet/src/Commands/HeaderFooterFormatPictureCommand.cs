/*
 * Edits a header/footer picture through a dialog. ExecuteCore wraps the Picture property in a
 * FormatPictureViewModel and shows the format-picture form. Only when the view model then reports
 * IsUpdateAllowed are size, crop, aspect, color, brightness and contrast copied back onto the
 * picture, in one batched model update. Picture must be assigned before the command runs, since
 * both the view model and ApplyChanges read it.
 */
using DevExpress.Office.History;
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
using ErrorHandler = DevExpress.Office.Commands.ErrorHandler;
using ConditionalAttribute = System.Diagnostics.ConditionalAttribute;
using Debug = System.Diagnostics.Debug;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class HeaderFooterFormatPictureCommand : SpreadsheetMenuItemSimpleCommand {
		public HeaderFooterFormatPictureCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.HeaderFooterFormatPicture; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_HeaderFooterFormatPicture; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_HeaderFooterFormatPictureDescription; } }
		public IFormatPictureViewInfo Picture { get; set; }
		protected internal override void ExecuteCore() {
			var viewModel = new FormatPictureViewModel(Control, Picture);
			Control.ShowFormatPictureForm(viewModel);
			// If the dialog does not allow the update, the picture is left untouched.
			if (viewModel.IsUpdateAllowed)
				ApplyChanges(viewModel);
		}
		void ApplyChanges(FormatPictureViewModel viewModel) {
			// All property writes share one BeginUpdate/EndUpdate pair, and the finally block
			// makes EndUpdate run even if a crop call throws, keeping the pair balanced.
			DocumentModel.BeginUpdate();
			try {
				Picture.Width = viewModel.Width;
				Picture.Height = viewModel.Height;
				// Crops go through Apply methods that take the command's ErrorHandler rather than
				// plain setters.
				Picture.ApplyLeftCrop(viewModel.CropLeft, ErrorHandler);
				Picture.ApplyRightCrop(viewModel.CropRight, ErrorHandler);
				Picture.ApplyTopCrop(viewModel.CropTop, ErrorHandler);
				Picture.ApplyBottomCrop(viewModel.CropBottom, ErrorHandler);
				Picture.LockAspectRatio = viewModel.LockAspectRatio;
				Picture.RelativeResize = viewModel.RelativeResize;
				Picture.ColorType = viewModel.ColorType;
				// The view model holds percentages, so a value of 50 becomes 0.5f here; Contrast
				// is scaled the same way.
				Picture.Brightness = viewModel.Brightness / 100f;
				Picture.Contrast = viewModel.Contrast / 100f;
			} finally {
				DocumentModel.EndUpdate();
			}
		}
		/// <summary>
		/// Nothing is changed on the state here.
		/// </summary>
		protected override void UpdateUIStateCore(ICommandUIState state) {
		}
	}
}
