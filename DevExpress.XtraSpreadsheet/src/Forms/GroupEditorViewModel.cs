/*
 * Holds the mail-merge group settings edited in a form, together with their data member, and
 * applies them through a set-group command. ApplyChanges first asks the control for the command
 * registered under MailMergeSetGroup. If the control returns no command of that type, it falls
 * back to a new SetGroupCommand. The control must implement ICommandAwareControl, or the cast
 * throws.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraSpreadsheet.Commands;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;
using DevExpress.Utils.Commands;
namespace DevExpress.XtraSpreadsheet.Forms {
	public class GroupEditorViewModel : ViewModelBase {
		List<EditGroupInfo> groupInfo;
		string dataMember;
		ISpreadsheetControl control;
		public GroupEditorViewModel(ISpreadsheetControl control, List<EditGroupInfo> groupInfo, string dataMember) {
			this.control = control;
			Guard.ArgumentNotNull(groupInfo, "groupInfo");
			this.groupInfo = groupInfo;
			this.dataMember = dataMember;
		}
		public List<EditGroupInfo> GroupInfo {
			get { return groupInfo; }
			set {
				// Reference comparison: assigning a new list raises the GroupInfo change, but
				// editing the same list in place does not.
				if (groupInfo == value)
					return;
				groupInfo = value;
				OnPropertyChanged("GroupInfo");
			}
		}
		public string DataMember {
			get { return dataMember; }
		}
		public void ApplyChanges() {
			SetGroupCommand groupCommand = ((ICommandAwareControl<SpreadsheetCommandId>)control).CreateCommand(SpreadsheetCommandId.MailMergeSetGroup) as SetGroupCommand;
			if (groupCommand == null)
				groupCommand = new SetGroupCommand(control);
			groupCommand.ApplyChanges(groupInfo);
		}
	}
}
