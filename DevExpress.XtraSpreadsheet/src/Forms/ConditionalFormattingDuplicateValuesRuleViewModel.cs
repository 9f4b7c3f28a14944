/*
 * Backs the duplicate/unique values rule dialog by mapping localized captions to a
 * duplicate-values condition. The user picks a caption into ConditionValue, and Condition turns
 * that caption back into the enum through a shared static table. The base class uses the command
 * id and command factory given here.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Commands;
	using DevExpress.XtraSpreadsheet.Localization;
	using DevExpress.XtraSpreadsheet.Services.Implementation;
	public class ConditionalFormattingDuplicateValuesRuleViewModel : ConditionalFormattingViewModelBase {
		string conditionValue;
		/// <summary>
		/// The table is built once when the type is initialized, so the captions keep the
		/// localization active at that moment.
		/// </summary>
		static Dictionary<string, ConditionalFormattingDuplicateValuesCondition> duplicateValuesStringTable = CreateDuplicateValuesStringTable();
		static Dictionary<string, ConditionalFormattingDuplicateValuesCondition> CreateDuplicateValuesStringTable() {
			Dictionary<string, ConditionalFormattingDuplicateValuesCondition> result = new Dictionary<string, ConditionalFormattingDuplicateValuesCondition>();
			// The keys are display captions, so Conditions lists exactly these two strings in the
			// order they were added.
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ConditionalFormatting_Duplicate), ConditionalFormattingDuplicateValuesCondition.Duplicate);
			result.Add(XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ConditionalFormatting_Unique), ConditionalFormattingDuplicateValuesCondition.Unique);
			return result;
		}
		public ConditionalFormattingDuplicateValuesRuleViewModel(ISpreadsheetControl control) : base(control) {
			// Starts on the Duplicate caption, so Condition resolves to Duplicate until the user
			// changes it.
			conditionValue = XtraSpreadsheetLocalizer.GetString(XtraSpreadsheetStringId.Caption_ConditionalFormatting_Duplicate);
		}
		public IEnumerable<string> Conditions { get { return duplicateValuesStringTable.Keys; } }
		/// <summary>
		/// This is a dictionary lookup, so a ConditionValue that is not one of the captions throws
		/// KeyNotFoundException instead of falling back.
		/// </summary>
		public ConditionalFormattingDuplicateValuesCondition Condition { get { return duplicateValuesStringTable[conditionValue]; } }
		public string ConditionValue {
			get { return conditionValue; }
			set {
				if (conditionValue == value)
					return;
				conditionValue = value;
				OnPropertyChanged("ConditionValue");
			}
		}
		protected override SpreadsheetCommandId GetCommandId() {
			return SpreadsheetCommandId.ConditionalFormattingDuplicateValuesRuleCommand;
		}
		protected override IConditionalFormattingCommand CreateCommandCore() {
			return new ConditionalFormattingDuplicateValuesRuleCommand(Control);
		}
	}
}
