/*
 * Provides two specializations of the shared rule view model for creating a rule. Both report a
 * new rule and take the new-rule title from the localizer; they differ only in whether the form
 * counts as opened from the manager.
 */
using System.Text;
using DevExpress.XtraSpreadsheet.Localization;

namespace DevExpress.XtraSpreadsheet.Forms {
	public class NewConditionalFormattingRuleViewModel : ConditionalFormattingRuleViewModelBase {
		public NewConditionalFormattingRuleViewModel(ISpreadsheetControl control)
			: base(control) {
		}
		public override string FormTitle {
			get {
				return XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.NewConditionalFormattingRuleForm_FormTitle);
			}
		}
		public override bool IsNewRuleViewModel {
			get {
				return true;
			}
		}
		protected override bool CreatedFromManager {
			get {
				return false;
			}
		}
	}
	/// <summary>
	/// Inherits the new-rule title and flag, changing only the manager flag to true.
	/// </summary>
	public class NewConditionalFormattingRuleManagerViewModel : NewConditionalFormattingRuleViewModel {
		public NewConditionalFormattingRuleManagerViewModel(ISpreadsheetControl control)
			: base(control) {
		}
		protected override bool CreatedFromManager {
			get {
				return true;
			}
		}
	}
}
