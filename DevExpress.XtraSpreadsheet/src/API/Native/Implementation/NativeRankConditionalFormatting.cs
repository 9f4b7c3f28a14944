/*
 * Wraps a model rank rule for the public API, forwarding Condition by enum cast and Rank
 * unchanged.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeRankConditionalFormatting
	internal class NativeRankConditionalFormatting : NativeConditionalFormatting, RankConditionalFormatting {
		public NativeRankConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		RankFormulaConditionalFormatting ModelCondition { get { return (RankFormulaConditionalFormatting)ModelConditionBase; } }
		#region RankConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingRankCondition Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingRankCondition)ModelCondition.Condition; }
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRankCondition)value; }
		}
		public int Rank {
			get { return ModelCondition.Rank; }
			// Rank goes to the model unchanged, with no range check here.
			set { ModelCondition.Rank = value; }
		}
		#endregion
	}
	#endregion
}
