/*
 * Abstract base for mail-merge commands. It supplies helpers that write a value into a defined
 * name, either in the active sheet or in the workbook. If the name already exists, its reference
 * is replaced; otherwise a new name is created with the value.
 */
using System;
using System.Linq;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;

namespace DevExpress.XtraSpreadsheet.Commands {
	public abstract class MailMergeCommand : SpreadsheetMenuItemSimpleCommand {
		protected MailMergeCommand(ISpreadsheetControl control) : base(control) { }

		/// <summary>
		/// When the name is new, it is created with the parsed value and then given the same value
		/// again as text, built with the model's DataContext. The `as` cast returns null if the
		/// name is not a DefinedName.
		/// </summary>
		protected DefinedName SetSheetDefinedNameValue(string definedName, ParsedExpression value) {
			DefinedNameCollection definedNames = this.ActiveSheet.DefinedNames;
			DefinedNameBase name = definedNames.Contains(definedName) ? definedNames[definedName] : this.ActiveSheet.CreateDefinedName(definedName, value);
			name.SetReference(value.BuildExpressionString(this.DocumentModel.DataContext));
			return name as DefinedName;
		}
		protected DefinedName SetSheetDefinedNameValue(string definedName, string value) {
			DefinedNameCollection definedNames = ActiveSheet.DefinedNames;
			if (definedNames.Contains(definedName)) {
				// The existing name is updated in place and then looked up again for the return
				// value.
				definedNames[definedName].SetReference(value);
				return definedNames[definedName] as DefinedName;
			} else {
				return ActiveSheet.CreateDefinedName(definedName, value);
			}
		}
		/// <summary>
		/// This is the workbook-scope version of the string overload; MailMergeModeCommand uses it
		/// to store MAILMERGEMODE.
		/// </summary>
		protected DefinedName SetBookDefinedNameValue(string definedName, string value) {
			DefinedNameCollection definedNames = DocumentModel.DefinedNames;
			if (definedNames.Contains(definedName)) {
				definedNames[definedName].SetReference(value);
				return definedNames[definedName] as DefinedName;
			} else {
				return DocumentModel.CreateDefinedName(definedName, value);
			}
		}
	}
}
