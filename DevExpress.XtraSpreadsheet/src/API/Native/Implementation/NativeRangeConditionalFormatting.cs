/*
 * Wraps a model range rule for the public API. Condition is converted by enum cast, while LowBound
 * and HighBound map to the rule's first and second value text in invariant culture.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeRangeConditionalFormatting
	internal class NativeRangeConditionalFormatting : RangeValueBasedNativeConditionalFormatting, RangeConditionalFormatting {
		public NativeRangeConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		RangeFormulaConditionalFormatting ModelCondition { get { return (RangeFormulaConditionalFormatting)ModelConditionBase; } }
		#region RangeConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingRangeCondition Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingRangeCondition)ModelCondition.Condition; }
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingRangeCondition)value; }
		}
		public string LowBound {
			// LowBound is the first value and HighBound the second; no ordering between them is
			// enforced here.
			get { return ValueInvariant; }
			set { ValueInvariant = value; }
		}
		public string HighBound {
			get { return Value2Invariant; }
			set { Value2Invariant = value; }
		}
		#endregion
	}
	#endregion
}
