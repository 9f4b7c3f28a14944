/*
 * Exposes an average-based conditional formatting rule through the public API by forwarding
 * Condition and StdDev to the model rule held by the base class. Enum values cross between the
 * public and model enum types by a plain cast.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeAverageConditionalFormatting
	internal class NativeAverageConditionalFormatting : NativeConditionalFormatting, AverageConditionalFormatting {
		public NativeAverageConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// The cast requires that the model condition given to the constructor is an
		/// AverageFormulaConditionalFormatting; any other FormulaConditionalFormatting subtype
		/// throws InvalidCastException on first access.
		/// </summary>
		AverageFormulaConditionalFormatting ModelCondition { get { return (AverageFormulaConditionalFormatting)ModelConditionBase; } }
		#region AverageConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingAverageCondition Condition {
			// Casting between the two enum types maps members by their underlying numeric value,
			// so both enums must keep matching values.
			get { return (DevExpress.Spreadsheet.ConditionalFormattingAverageCondition)ModelCondition.Condition; }
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingAverageCondition)value; }
		}
		public int StdDev {
			get { return ModelCondition.StdDev; }
			set { ModelCondition.StdDev = value; }
		}
		#endregion
	}
	#endregion
}
