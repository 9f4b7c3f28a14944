/*
 * Specializes the shared rule view model for editing an existing rule. It takes the edit-form
 * title from the localizer, reports that the rule is not new, and reports that the form was opened
 * from the manager.
 */
using System.Text;
using DevExpress.XtraSpreadsheet.Localization;
using DevExpress.XtraSpreadsheet.Model;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class EditConditionalFormattingRuleViewModel : ConditionalFormattingRuleViewModelBase {
		public EditConditionalFormattingRuleViewModel(ISpreadsheetControl control)
			: base(control) {
		}
		public override string FormTitle {
			get {
				return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.EditConditionalFormattingRuleForm_FormTitle);
			}
		}
		public override bool IsNewRuleViewModel {
			get {
				return false;
			}
		}
		protected override bool CreatedFromManager {
			get {
				return true;
			}
		}
	}
}
