/*
 * Backs the highlight-cells rule dialog for a condition fixed at construction: equal to, less than
 * or greater than. One value string, Value, is typed by the user and is exposed unvalidated as the
 * only operand through ICFUnvalidatedCellValues. The condition chooses both the command id, from a
 * static table, and the concrete command class.
 */
namespace DevExpress.XtraSpreadsheet.Forms {
	using System.Collections.Generic;
	using DevExpress.XtraSpreadsheet.Commands;
	public class ConditionalFormattingHighlightCellsRuleViewModel : ConditionalFormattingViewModelBase, IConditionalFormattingHighlightCellsRuleViewModel, ICFUnvalidatedCellValues {
		#region Data
		/// <summary>
		/// Covers only EqualTo, LessThan and GreaterThan, and is shared by all instances.
		/// </summary>
		static Dictionary<ConditionalFormattingHighlightCellsCondition, SpreadsheetCommandId> commandIdTable = CreateCommandIdTable();
		readonly ConditionalFormattingHighlightCellsCondition condition;
		string expression = string.Empty;
		#endregion
		static Dictionary<ConditionalFormattingHighlightCellsCondition, SpreadsheetCommandId> CreateCommandIdTable() {
			Dictionary<ConditionalFormattingHighlightCellsCondition, SpreadsheetCommandId> result = new Dictionary<ConditionalFormattingHighlightCellsCondition, SpreadsheetCommandId>();
			result.Add(ConditionalFormattingHighlightCellsCondition.EqualTo, SpreadsheetCommandId.ConditionalFormattingEqualToRuleCommand);
			result.Add(ConditionalFormattingHighlightCellsCondition.LessThan, SpreadsheetCommandId.ConditionalFormattingLessThanRuleCommand);
			result.Add(ConditionalFormattingHighlightCellsCondition.GreaterThan, SpreadsheetCommandId.ConditionalFormattingGreaterThanRuleCommand);
			return result;
		}
		public ConditionalFormattingHighlightCellsRuleViewModel(ISpreadsheetControl control, ConditionalFormattingHighlightCellsCondition condition)
			: base(control) {
			// Readonly, so one instance always drives the same rule type.
			this.condition = condition;
		}
		#region IConditionalFormattingHighlightCellsRuleViewModel Members
		public string Value {
			get { return expression; }
			set {
				if (Value == value)
					return;
				expression = value;
				OnPropertyChanged("Value");
			}
		}
		#endregion
		#region ICFUnvalidatedCellValues Members
		/// <summary>
		/// These rules take a single operand, so there is never a second value and Second is always
		/// empty.
		/// </summary>
		bool ICFUnvalidatedCellValues.HasSecond { get { return false; } }
		string ICFUnvalidatedCellValues.First { get { return Value; } }
		string ICFUnvalidatedCellValues.Second { get { return string.Empty; } }
		#endregion
		protected override SpreadsheetCommandId GetCommandId() {
			// A condition missing from the table throws KeyNotFoundException here.
			return commandIdTable[condition];
		}
		protected override IConditionalFormattingCommand CreateCommandCore() {
			switch(condition) {
				case ConditionalFormattingHighlightCellsCondition.LessThan:
					return new ConditionalFormattingLessThanRuleCommand(Control);
				case ConditionalFormattingHighlightCellsCondition.GreaterThan:
					return new ConditionalFormattingGreaterThanRuleCommand(Control);
				// Any condition other than LessThan or GreaterThan gets the equal-to command.
				default:
					return new ConditionalFormattingEqualToRuleCommand(Control);
			}
		}
	}
}
