/*
 * Adds a mail-merge data source chosen through a form. Executing the command shows the
 * add-data-source form only when the control allows forms, and passes ApplyChanges as the callback
 * that receives the chosen object. ApplyChanges wraps that object in a DataComponentInfo, appends
 * it to the document model's DataComponentInfos, and then runs MailMergeSelectDataSourceCommand.
 * All of this happens inside one BeginUpdateFromUI/EndUpdateFromUI pair.
 */
using System;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.XtraSpreadsheet.Menu;
using DevExpress.XtraSpreadsheet.Commands.Internal;
using DevExpress.XtraSpreadsheet.Model.History;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.Office.History;
using DevExpress.Utils.Commands;
using DevExpress.XtraSpreadsheet.Services;
namespace DevExpress.XtraSpreadsheet.Commands
{
	public class MailMergeAddDataSourceCommand : SpreadsheetMenuItemSimpleCommand { 
		public MailMergeAddDataSourceCommand(ISpreadsheetControl control)
			: base(control) {
		}
		public override SpreadsheetCommandId Id { get { return SpreadsheetCommandId.MailMergeAddDataSource; } }
		public override XtraSpreadsheetStringId DescriptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeAddDataSourceCommandDescription; } }
		public override XtraSpreadsheetStringId MenuCaptionStringId { get { return XtraSpreadsheetStringId.MenuCmd_MailMergeAddDataSourceCommand; } }
		public override string ImageName { get { return "AddDataSource"; } }
		protected internal override void ExecuteCore() {
			// When forms are not allowed, the command does nothing and ApplyChanges is never
			// reached through this path.
			if(InnerControl.AllowShowingForms) {			   
				Control.ShowAddDataSourceForm(ApplyChanges);
			}
		}
		protected override void UpdateUIStateCore(ICommandUIState state) {
			state.Enabled = DocumentServer.IsEditable;
		}
		public void ApplyChanges(Object dataSource) {
			DocumentModel.BeginUpdateFromUI();
			try {
				// The `as` cast passes null when the callback's object does not implement
				// IDataComponent.
				DataComponentInfo newDataSource = DataComponentInfo.CreateFromIDataComponent(dataSource as DevExpress.DataAccess.IDataComponent, DocumentModel);
				DocumentModel.DataComponentInfos.Add(newDataSource);
				// The selection command runs only after the new entry has been added to
				// DataComponentInfos.
				var cmd = new MailMergeSelectDataSourceCommand(Control);
				cmd.Execute();
			} finally {
				// Runs even if creating, adding or selecting throws, so every BeginUpdateFromUI
				// above is matched.
				DocumentModel.EndUpdateFromUI();
			}
		}
	}
}
