/*
 * Wraps three kinds of model conditional formatting rules (text, special and time-period) in their
 * public interfaces. Each class casts the model rule held by the base to its own model type. It
 * then converts its condition between the public and model enums by numeric value, so the paired
 * enums must keep matching values. The text rule inherits the invariant-culture value handling of
 * its value-based base, while the special and time-period rules expose only a condition.
 */
using DevExpress.Spreadsheet;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region NativeTextConditionalFormatting
	/// <summary>
	/// Text rules store their text as the rule value, so Text is read and written in the invariant
	/// culture.
	/// </summary>
	internal class NativeTextConditionalFormatting : ValueBasedNativeConditionalFormatting, TextConditionalFormatting {
		public NativeTextConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// Requires the model rule passed to the constructor to be a
		/// TextFormulaConditionalFormatting; any other type makes this cast throw on first use.
		/// </summary>
		TextFormulaConditionalFormatting ModelCondition { get { return (TextFormulaConditionalFormatting)ModelConditionBase; } }
		#region NativeTextConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingTextCondition Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingTextCondition)ModelCondition.Condition; }
			// The cast carries any number through unchanged; any range check belongs to the model
			// setter.
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTextCondition)value; }
		}
		public string Text {
			get { return ValueInvariant; }
			// The base setter parses the text through the factory, so a bad value is reported
			// through the API error handler.
			set { ValueInvariant = value; }
		}
		#endregion
	}
	#endregion
	#region NativeSpecialConditionalFormatting
	/// <summary>
	/// Special rules have only a condition and no value, so this class derives from
	/// NativeConditionalFormatting directly.
	/// </summary>
	internal class NativeSpecialConditionalFormatting : NativeConditionalFormatting, SpecialConditionalFormatting {
		public NativeSpecialConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// Protected, unlike the other casts in this file, so derived classes can reach the model
		/// special rule.
		/// </summary>
		protected SpecialFormulaConditionalFormatting ModelCondition { get { return (SpecialFormulaConditionalFormatting)ModelConditionBase; } }
		#region NativeSpecialConditionalFormatting Members
		public DevExpress.Spreadsheet.ConditionalFormattingSpecialCondition Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingSpecialCondition)ModelCondition.Condition; }
			set { ModelCondition.Condition = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingSpecialCondition)value; }
		}
		#endregion
	}
	#endregion
	#region NativeTimePeriodConditionalFormatting
	internal class NativeTimePeriodConditionalFormatting : NativeConditionalFormatting, TimePeriodConditionalFormatting {
		public NativeTimePeriodConditionalFormatting(NativeWorksheet worksheet, FormulaConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// The model rule given to the constructor must be a TimePeriodFormulaConditionalFormatting
		/// for this cast to succeed.
		/// </summary>
		TimePeriodFormulaConditionalFormatting ModelCondition { get { return (TimePeriodFormulaConditionalFormatting)ModelConditionBase; } }
		#region TimePeriodConditionalFormatting Members
		/// <summary>
		/// The public Condition maps to the model TimePeriod property, not to a Condition property.
		/// </summary>
		public DevExpress.Spreadsheet.ConditionalFormattingTimePeriod Condition {
			get { return (DevExpress.Spreadsheet.ConditionalFormattingTimePeriod)ModelCondition.TimePeriod; }
			set { ModelCondition.TimePeriod = (DevExpress.XtraSpreadsheet.Model.ConditionalFormattingTimePeriod)value; }
		}
		#endregion
	}
	#endregion
}
