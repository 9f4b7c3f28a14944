/*
 * Defines a menu command whose caption is the localized rename-table caption with a colon
 * appended. Its enabled state requires an active sheet, no selected comment and no active in-place
 * editor, and it is further limited by the control's editing restrictions. Executing it does
 * nothing.
 */
using System;
using DevExpress.Office.Localization;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Forms;

namespace DevExpress.XtraSpreadsheet.Commands {
	public class TableToolsTableNameCommand : SpreadsheetMenuItemSimpleCommand {
		public TableToolsTableNameCommand(ISpreadsheetControl control)
			: base(control) {
		}
		/// <summary>
		/// Appends a colon to the base caption: a base caption of "Name" becomes "Name:".
		/// </summary>
		public override string MenuCaption { get { return String.Format("{0}:", base.MenuCaption); } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_TableToolsRenameTableCommand; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_None; } }
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.TableToolsTableName; } }
		protected override void UpdateUIStateCore(ICommandUIState state) {
			ApplyCommandRestrictionOnEditableControl(state, DocumentCapability.Default, GetEnabled());
		}
		private bool GetEnabled() {
			// ActiveSheet is tested first, so Selection is never read when there is no active
			// sheet.
			return ActiveSheet != null && !ActiveSheet.Selection.IsCommentSelected && !InnerControl.IsAnyInplaceEditorActive;
		}
		protected internal override void ExecuteCore() {
		}
	}
}
