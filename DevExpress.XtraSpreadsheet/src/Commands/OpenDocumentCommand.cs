/*
 * Two commands that replace the current workbook: one creates an empty document, the other loads a
 * document and reports that it shows a modal dialog. Both first ask whether the existing document
 * may be closed and do nothing if it may not. They then set the suppress flag around the create or
 * load call so that the close check is not repeated inside it. A finally block restores the saved
 * flag value even if that call throws.
 */
using System.Windows.Forms;
using DevExpress.Office.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.API.Native;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.Commands {
	public class CreateEmptyDocumentCommand : SpreadsheetMenuItemSimpleCommand {
		public CreateEmptyDocumentCommand(ISpreadsheetControl control) : base(control) { }
		[System.ComponentModel.Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileNew; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeMenuCaptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_FileNew; } }
		public override DevExpress.Office.Localization.OfficeStringId OfficeDescriptionStringId { get { return DevExpress.Office.Localization.OfficeStringId.MenuCmd_FileNewDescription; } }
		protected override bool UseOfficeTextsAndImage { get { return true; } }
		public override string ImageName { get { return "New"; } }
		/// <summary>
		/// Must run on the UI thread. Here the close check and the flag go through DocumentServer,
		/// while OpenDocumentCommand uses InnerControl for both.
		/// </summary>
		protected internal override void ExecuteCore() {
			CheckExecutedAtUIThread();
			if (DocumentServer.CanCloseExistingDocument()) {
				bool suppressCloseDocument = DocumentServer.SuppressCanCloseExistingDocument;
				DocumentServer.SuppressCanCloseExistingDocument = true;
				try {
					InnerControl.CreateNewDocument();
				} finally {
					// Restoring the saved value rather than false keeps any suppression set by an
					// outer caller in place.
					DocumentServer.SuppressCanCloseExistingDocument = suppressCloseDocument;
				}
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			CheckExecutedAtUIThread();
			// Create-new is governed by the CreateNew behavior option and is allowed only while no
			// in-place editor is active.
			ApplyCommandRestrictionOnEditableControl(state, Options.InnerBehavior.CreateNew, !InnerControl.IsAnyInplaceEditorActive);
		}
	}
	public class OpenDocumentCommand : OpenDocumentCommandBase {
		public OpenDocumentCommand(ISpreadsheetControl control) : base(control) { }
		[System.ComponentModel.Description("")]
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.FileOpen; } }
		public override bool ShowsModalDialog { get { return true; } }
		protected override bool ShouldBeExecutedOnKeyUpInSilverlightEnvironment { get { return true; } }
		/// <summary>
		/// The state argument is not used here; the same save, set and restore of the suppress flag
		/// guards the load as in CreateEmptyDocumentCommand.
		/// </summary>
		protected internal override void ExecuteCore(ICommandUIState state) {
			if (InnerControl.CanCloseExistingDocument()) {
				bool suppressCloseDocument = InnerControl.SuppressCanCloseExistingDocument;
				InnerControl.SuppressCanCloseExistingDocument = true;
				try {
					InnerControl.LoadDocument();
				}
				finally {
					InnerControl.SuppressCanCloseExistingDocument = suppressCloseDocument;
				}
			}
		}
	}
}
