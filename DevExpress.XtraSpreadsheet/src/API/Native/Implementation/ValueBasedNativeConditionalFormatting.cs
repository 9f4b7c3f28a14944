/*
 * Base classes giving conditional-formatting wrappers culture-independent access to a rule's value
 * text. Each accessor pushes the invariant culture onto the sheet's WorkbookDataContext, reads or
 * writes the model value, and pops the culture in finally. The range subclass adds the same
 * handling for a second value. Writes go through FormulaConditionalFormattingFactory with
 * ApiErrorHandler.Instance.
 */
using System.Globalization;
using DevExpress.XtraSpreadsheet.Model;
namespace DevExpress.XtraSpreadsheet.API.Native.Implementation {
	#region ValueBasedNativeConditionalFormatting (abstract class)
	internal abstract class ValueBasedNativeConditionalFormatting : NativeConditionalFormatting {
		protected ValueBasedNativeConditionalFormatting(NativeWorksheet worksheet, DevExpress.XtraSpreadsheet.Model.ConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		/// <summary>
		/// The context is fetched from the model rule's sheet on each access.
		/// </summary>
		protected WorkbookDataContext DataContext { get { return ModelConditionBase.Sheet.DataContext; } }
		protected string ValueInvariant {
			get {
				WorkbookDataContext context = DataContext;
				// The push comes before try and the pop sits in finally, so the previous culture
				// returns even if parsing throws. Because of this, "1.5" means one and a half even
				// in a workbook whose culture uses a decimal comma.
				context.PushCulture(CultureInfo.InvariantCulture);
				try {
					// The cast requires that the model rule is a
					// ValueBasedFormulaConditionalFormatting.
					return ((ValueBasedFormulaConditionalFormatting)ModelConditionBase).Value;
				}
				finally {
					context.PopCulture();
				}
			}
			set {
				WorkbookDataContext context = DataContext;
				context.PushCulture(CultureInfo.InvariantCulture);
				try {
					// Parsing and assignment are done by the factory, which reports errors through
					// ApiErrorHandler.Instance.
					FormulaConditionalFormattingFactory.SetValue((ValueBasedFormulaConditionalFormatting)ModelConditionBase, value, ApiErrorHandler.Instance);
				}
				finally {
					context.PopCulture();
				}
			}
		}
	}
	#endregion
	#region RangeValueBasedNativeConditionalFormatting (abstract class)
	internal abstract class RangeValueBasedNativeConditionalFormatting : ValueBasedNativeConditionalFormatting {
		protected RangeValueBasedNativeConditionalFormatting(NativeWorksheet worksheet, DevExpress.XtraSpreadsheet.Model.ConditionalFormatting modelCondition)
			: base(worksheet, modelCondition) {
		}
		protected string Value2Invariant {
			get {
				WorkbookDataContext context = DataContext;
				context.PushCulture(CultureInfo.InvariantCulture);
				try {
					// The cast requires that the model rule is a
					// RangeValueBasedFormulaConditionalFormatting.
					return ((RangeValueBasedFormulaConditionalFormatting)ModelConditionBase).Value2;
				}
				finally {
					context.PopCulture();
				}
			}
			set {
				WorkbookDataContext context = DataContext;
				context.PushCulture(CultureInfo.InvariantCulture);
				try {
					// The second value follows the same push, set and pop sequence as the first.
					FormulaConditionalFormattingFactory.SetValue2((RangeValueBasedFormulaConditionalFormatting)ModelConditionBase, value, ApiErrorHandler.Instance);
				}
				finally {
					context.PopCulture();
				}
			}
		}
	}
	#endregion
}
