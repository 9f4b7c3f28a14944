/*
 * Shows a form listing the visible sheets so the user can pick one to activate, then applies the
 * choice. CreateViewModel fills the list in visible-sheet order and preselects the active sheet.
 * ApplyChanges maps the chosen name back to its position in the sheet order and makes that sheet
 * active, all inside a UI update bracket.
 */
using System.Collections.Generic;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Model.History;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class SheetActivationCommand : SpreadsheetMenuItemSimpleCommand {
		public SheetActivationCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.SheetActivation; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		protected internal override void ExecuteCore() {
			// When forms are not allowed, nothing is shown and no sheet changes.
			if (!InnerControl.AllowShowingForms)
				return;
			Control.ShowSheetActivationForm(CreateViewModel());
		}
		internal SheetActivationViewModel CreateViewModel() {
			SheetActivationViewModel result = new SheetActivationViewModel(Control);
			// If the active sheet is not among the visible names, SheetIndex keeps the view
			// model's default.
			bool found = false;
			string activeSheetName = this.DocumentModel.GetActiveSheetCore().Name;
			List<string> sheetNames = DocumentModel.GetVisibleSheetNames();
			for (int i = 0; i < sheetNames.Count; i++) {
				string sheetName = sheetNames[i];
				result.SheetsList.Add(sheetName);
				// The found flag keeps the first matching name, so a later equal name cannot move
				// the preselection.
				if (!found && sheetName == activeSheetName) {
					result.SheetIndex = i;
					found = true;
				}
			}
			return result;
		}
		protected internal virtual void ApplyChanges(SheetActivationViewModel viewModel) {
			DocumentModel.BeginUpdateFromUI();
			try {
				// List positions skip hidden sheets, so the chosen name is looked up to get the
				// real sheet index. For example, with sheets A, hidden B and C, picking C is list
				// index 1 but sheet index 2.
				int sheetIndex = DocumentModel.SheetOrderCollection.GetSheetIndexByName(viewModel.SheetsList[viewModel.SheetIndex]);
				DocumentModel.ActiveSheetIndex = sheetIndex;
				// Runs after the active sheet changes, inside the same update bracket.
				DocumentModel.ValidateFirstDisplayedTabIndex();
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			// Only the default editable-control restriction applies; the AllowShowingForms check
			// happens at execution time.
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default);
		}
	}
}
