/*
 * Two public wrappers over the same model ExpressionFormulaConditionalFormatting. One compares
 * cells against a value and lets callers set its condition; the other applies a formula and
 * exposes its condition read-only. Both read and write the rule's text through ValueInvariant, so
 * the text is in invariant culture whatever the workbook culture is.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeExpressionConditionalFormatting
	internal class NativeExpressionConditionalFormatting : ValueBasedNativeConditionalFormatting, ExpressionConditionalFormatting {
		public NativeExpressionConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		ExpressionFormulaConditionalFormatting ModelCondition { get { return (ExpressionFormulaConditionalFormatting)ModelConditionBase; } }
		#region ExpressionConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingExpressionCondition Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingExpressionCondition)ModelCondition.Condition; }
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingExpressionCondition)value; }
		}
		public string Value {
			// The value text is passed through unchanged, with no leading "=" added.
			get { return ValueInvariant; }
			set { ValueInvariant = value; }
		}
		#endregion
	}
	#endregion
	#region NativeFormulaExpressionConditionalFormatting
	internal class NativeFormulaExpressionConditionalFormatting : ValueBasedNativeConditionalFormatting, FormulaExpressionConditionalFormatting {
		public NativeFormulaExpressionConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		ExpressionFormulaConditionalFormatting ModelCondition { get { return (ExpressionFormulaConditionalFormatting)ModelConditionBase; } }
		#region FormulaExpressionConditionalFormatting Members
		public string Expression { 
			get { return ValueInvariant; } 
			set {
				// A leading "=" is added when missing. For example, "A1>5" becomes "=A1>5",
				// "=A1>5" is kept, and null or "" pass through unchanged.
				if (!string.IsNullOrEmpty(value) && value[0] != '=')
					value = "=" + value;
				ValueInvariant = value;				
			}
		}
		/// <summary>
		/// The condition is read-only here; only the expression text can be set.
		/// </summary>
		public DevExpress.Spreadsheet.ConditionalFormattingExpressionCondition Condition { get { return (DevExpress.Spreadsheet.ConditionalFormattingExpressionCondition)ModelCondition.Condition; } }
		#endregion
	}
	#endregion
}
