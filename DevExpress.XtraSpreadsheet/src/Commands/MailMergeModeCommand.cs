/*
 * Base for the mail-merge mode commands. Executing one writes its ModeValue into the workbook name
 * MAILMERGEMODE inside a UI update pair, then raises a UI update and redraws the owner so that
 * check marks and the view refresh. To compute the check state, it evaluates the name to text,
 * re-wraps it in quotes and compares it with ModeValue.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Utils;

namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class MailMergeModeCommand : MailMergeCommand {
		protected MailMergeModeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// This must be a quoted string literal such as "\"Worksheets\"", because it is stored as
		/// the name's reference.
		/// </summary>
		protected abstract string ModeValue { get; }
		protected internal override void ExecuteCore() {
			DocumentModel.BeginUpdateFromUI();
			try {
				SetBookDefinedNameValue("MAILMERGEMODE", ModeValue);
				// The UI update is raised after the name is set, so each mode item re-evaluates
				// its Checked state against the new value.
				Control.InnerControl.RaiseUpdateUI();
				Control.InnerControl.Owner.Redraw();
			}
			finally {
				DocumentModel.EndUpdateFromUI();
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			DefinedNameCollection definedNames = this.DocumentModel.DefinedNames;
			if (definedNames.Contains("MAILMERGEMODE")) {
				DefinedNameBase name = this.DocumentModel.DefinedNames["MAILMERGEMODE"];
				VariantValue nameValue = name.EvaluateToSimpleValue(this.DocumentModel.DataContext);
				nameValue = nameValue.ToText(DocumentModel.DataContext);
				// If the value is not text after conversion, Checked is left as it was.
				if (nameValue.IsText) {
					// Example: if the name evaluates to Documents, the left side becomes
					// "\"Documents\"", which matches only MailMergeDocumentsModeCommand's
					// ModeValue.
					state.Checked = String.Format("\"{0}\"", nameValue.GetTextValue(this.DocumentModel.SharedStringTable)) == ModeValue;
				}
			} else {
				// With no MAILMERGEMODE name, the base leaves every mode unchecked;
				// MailMergeOneSheetModeCommand overrides this.
				state.Checked = false;
			}
			state.Enabled = DocumentServer.IsEditable;
		}
	}
}
